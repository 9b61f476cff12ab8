// Stands in for the framework's web controls (Welririx.UI.Web, Welririx.UI.Web.Controls): thin
// ASP.NET controls that render as what they name.
namespace Welririx.UI.Web
{
	/// <summary>
	/// Base of the framework's pages.
	/// </summary>
	public class Page : System.Web.UI.Page
	{
	}
}

namespace Welririx.UI.Web.Controls
{
	using System;
	using System.Data;
	using System.Linq;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.Core.Data.Paging;

	/// <summary>A push button.</summary>
	public class Button : System.Web.UI.WebControls.Button
	{
	}

	/// <summary>A check box.</summary>
	public class CheckBox : System.Web.UI.WebControls.CheckBox
	{
	}

	/// <summary>A text box that carries the common ID of the field it searches.</summary>
	public class EditBox : TextBox
	{
		public string CommonID { get; set; }
	}

	/// <summary>A panel captioned by its GroupingText.</summary>
	public class GroupBox : Panel
	{
	}

	/// <summary>A rule between two groups.</summary>
	public class Splitter : WebControl
	{
		public Splitter() : base(HtmlTextWriterTag.Hr)
		{
		}
	}

	/// <summary>A bar of menu commands.</summary>
	public class NavigationBar : Panel
	{
	}

	/// <summary>A link in a navigation bar.</summary>
	public class MenuCommand : HyperLink
	{
	}

	/// <summary>A panel that holds a user control.</summary>
	public class UserControlContainer : Panel
	{
	}

	/// <summary>The layout of a search's fields and grid.</summary>
	public class SearchGridLayout : Panel
	{
	}

	/// <summary>A column of a grid: the common ID it shows and its title.</summary>
	public class GridColumn : Control
	{
		public string CommonID { get; set; }
		public string Title { get; set; }
	}

	/// <summary>
	/// A table of the rows selected under its columns' common IDs, ordered by them; with SelectOnLoad
	/// it selects them itself, else it shows what a search hands it.
	/// </summary>
	public class Grid : Control
	{
		public bool SelectOnLoad { get; set; }
		protected DataTable Data { get; private set; }

		public Result Select(DBOperativeCollection wheres)
		{
			CDBSchema schema = new CDBSchema();
			DBOperativeCollection columns = new DBOperativeCollection();
			SchemaLoader loader = ServerApplication.GetSchemaLoader(CurrentUser.GetProvider());
			foreach (GridColumn column in Controls.OfType<GridColumn>())
			{
				columns.Add(new IDOperativeByCommonID(null, column.CommonID));
				loader.AddToSchemaByCommonID(null, column.CommonID.Substring(0, column.CommonID.LastIndexOf('.')), ref schema);
			}
			DataSource source = new DataSource();
			source.Init(schema, CurrentUser.GetProvider());
			DataSetPager paged = null;
			Result res = source.Select_AsSingleTable(columns, wheres, columns, ref paged);
			Data = paged.Tables[0];
			return res;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (SelectOnLoad)
				Select(null);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<table id=\"" + ClientID + "\"><tr>");
			foreach (GridColumn column in Controls.OfType<GridColumn>())
				writer.Write("<th>" + HttpUtility.HtmlEncode(column.Title) + "</th>");
			writer.Write("</tr>");
			if (Data != null)
				foreach (DataRow row in Data.Rows)
					writer.Write("<tr><td>" + string.Join("</td><td>", row.ItemArray.Select(value => HttpUtility.HtmlEncode(value.ToString()))) + "</td></tr>");
			writer.Write("</table>");
		}
	}

	/// <summary>
	/// A grid drawn as a tree: each value of its first column holds the values of its second.
	/// </summary>
	public class Tree : Grid
	{
		protected override void Render(HtmlTextWriter writer)
		{
			string group = null;
			writer.Write("<ul id=\"" + ClientID + "\">");
			foreach (DataRow row in Data.Rows)
			{
				if (group != row[0].ToString())
					writer.Write((group == null ? "" : "</ul></li>") + "<li>" + HttpUtility.HtmlEncode(group = row[0].ToString()) + "<ul>");
				writer.Write("<li>" + HttpUtility.HtmlEncode(row[1].ToString()) + "</li>");
			}
			writer.Write((group == null ? "" : "</ul></li>") + "</ul>");
		}
	}
}
