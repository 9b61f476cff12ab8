namespace Welririx.CDR.Project
{
	using System;
	using System.Web;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.Core.Quicksearch;
	using Welririx.UI;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	
	/// <summary>
	/// Page shell for the code violation tree; it has no behaviour beyond wiring Page_Load, and its
	/// controls are filled in from the markup.
	/// </summary>
	public class ProjCodeViolationManagerTree : Page
	{
		#region Protected Members
		protected UserControlContainer uccCodeViolation;
		protected MenuCommand mcCreateCVGroup;
		protected NavigationBar nvCVTree;
		protected Button button1;
		protected Button button2;
		protected GroupBox LeftGroup;
		protected GroupBox RightGroup;
		protected Splitter Splitter1;
		protected Tree trCodeViolationTree;
		#endregion
		
		#region Events Handling
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
		}
		#endregion

		#region Initialization Methods
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the 
			// ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before the base OnInit so the Load handler is attached
			// before the page's load stage fires.
			base.OnInit(e);
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
