namespace Welririx.CDR.Project
{
	using System;
	using System.Web.UI.HtmlControls;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.UI;
	using Welririx.UI.Web.Controls;

	/// <summary>
	/// User control behind the violation search popup; the applet reads ckEffectiveOnly from it by
	/// decorated name.
	/// </summary>
	public class ProjCodeViolationTypePopup : System.Web.UI.UserControl
	{
		#region Protected Members
		protected CheckBox ckEffectiveOnly;
		protected EditBox ebCodeViol;
		protected EditBox ebCVGroup;
		protected GridColumn gcCodeViol;
		protected GridColumn gcCVGrp;
		protected GridColumn gcEffDate;
		protected GridColumn gcExpDate;
		protected SearchGridLayout SearchGridLayout1;
		protected GridColumn gcDescription;
		protected Grid gdSearch;
		#endregion
		
		#region Events Handling
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
		}
		#endregion
		#region Initialization Methods

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the 
			// ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first so that Page_Load is subscribed before the base
			// OnInit runs.
			base.OnInit(e);
		}

		#region Designer generated code
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#endregion
	}
}
