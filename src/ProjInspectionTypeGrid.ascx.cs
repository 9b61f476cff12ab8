namespace Welririx.CDR.Project {
    using System;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Welririx.Core;
    using Welririx.Core.Data;
    using Welririx.UI;
    using Welririx.UI.Web.Controls;
    
    /// <summary>
    /// Grid shell for inspection types, with columns for application type, inspection type, dates
    /// and key; it has no code of its own beyond wiring Page_Load.
    /// </summary>
    public class ProjInspectionTypeGrid : System.Web.UI.UserControl {
        protected GridColumn gcApplicationType;
        protected GridColumn gcInspectionType;
        protected GridColumn gcEffDate;
        protected GridColumn gcExpDate;
        protected GridColumn gcKey;
        protected Grid grInspTypes;
        
        #region Events Handling

        private void Page_Load(object sender, System.EventArgs e) {
            // Put user code to initialize the page here
        }

        #endregion

        #region Initialization Methods

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the 
            // ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before the base OnInit so that Page_Load is attached in
            // time for the load stage.
            base.OnInit(e);
        }

        #region Designer generated code

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

        #endregion
    }
}
