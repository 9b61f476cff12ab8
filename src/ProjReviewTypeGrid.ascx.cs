namespace Welririx.CDR.Project {
    using System;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Welririx.Core;
    using Welririx.Core.Data;
    using Welririx.UI;
    using Welririx.UI.Web.Controls;
    
    /// <summary>
    /// Grid shell for review types; grReviewTypes is filled in from the markup, and this class only
    /// wires Page_Load.
    /// </summary>
    public class ProjReviewTypeGrid : System.Web.UI.UserControl {
        protected Grid grReviewTypes;
        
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
            // The Load handler must be wired before the base OnInit returns, or Page_Load would
            // not run.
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
