// Stands in for the framework's Welririx.Search.SearchApplet: the popup that the framework's pages
// open over a page, holding a search user control, its Search and Close buttons and a message.
namespace Welririx.Search
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.UI.Web.Controls;

	/// <summary>
	/// A popup panel, titled DefaultTitle, over the page that handles the request; its state lives
	/// in the session per applet class.
	/// </summary>
	public abstract class SearchApplet : Panel
	{
		#region Members
		protected string DefaultTitle;
		protected string PagePath = "~/src";
		private Control view;
		private Label message = new Label();
		#endregion

		#region Views
		public abstract Result InitView();

		public Result InitView(bool modal, string path)
		{
			return InitView(modal, true, path);
		}

		/// <summary>
		/// Loads the user control at path into the panel, running the opening search first when
		/// search is set; modal does not change how this stand-in draws the panel.
		/// </summary>
		public Result InitView(bool modal, bool search, string path)
		{
			System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
			GroupingText = DefaultTitle;
			page.Form.Controls.Add(this);
			view = page.LoadControl(path);
			view.ID = "view";
			if (search)
				PerformSearch(null, false);
			Controls.Add(view);
			Controls.Add(message);
			AddButton("Search", delegate { Search(); });
			AddButton("Close", delegate { CleanUpStateSettings(); Visible = false; });
			return Result.Success;
		}

		private void AddButton(string text, EventHandler click)
		{
			System.Web.UI.WebControls.Button button = new System.Web.UI.WebControls.Button();
			button.ID = button.Text = text;
			button.Click += click;
			Controls.Add(button);
		}

		private void Search()
		{
			DBOperativeCollection wheres = new DBOperativeCollection();
			foreach (EditBox box in FindAll<EditBox>(view).Where(box => box.Text.Length > 0))
				wheres.Add(new IDOperativeByCommonID(null, box.CommonID, ComparisonOperator.Equal, box.Text));
			PerformSearch(wheres, false);
		}

		private static IEnumerable<T> FindAll<T>(Control control)
		{
			return control.Controls.Cast<Control>().SelectMany(child => FindAll<T>(child)).Concat(control.Controls.OfType<T>());
		}

		protected void OpenMessageBox(string text)
		{
			message.Text = text;
		}
		#endregion

		#region Search
		/// <summary>
		/// Selects the popup grid's columns under the wheres and hands the rows to the grid.
		/// </summary>
		protected virtual Result PerformSearch(DBOperativeCollection wheres, bool substitute)
		{
			return FindAll<Grid>(view).First().Select(wheres);
		}

		/// <summary>
		/// The unique name of a control of the popup, or null until the popup is in the page.
		/// </summary>
		protected string GetDecoratedName(string id)
		{
			return view.Parent == null ? null : view.FindControl(id).UniqueID;
		}

		/// <summary>
		/// The posted value of a control; a check box posts its name only when it is checked.
		/// </summary>
		protected object GetControlValue(string name)
		{
			return Page.Request.Form[name] != null;
		}
		#endregion

		#region State
		protected void SaveStateValue(string key, object value)
		{
			HttpContext.Current.Session[GetType().FullName + "." + key] = value;
		}

		protected object GetStateValue(string key)
		{
			return HttpContext.Current.Session[GetType().FullName + "." + key];
		}

		protected void ClearStateValue(string key)
		{
			HttpContext.Current.Session.Remove(GetType().FullName + "." + key);
		}

		protected virtual void CleanUpStateSettings()
		{
		}
		#endregion
	}
}
