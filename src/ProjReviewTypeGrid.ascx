<%@ Control Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Project.ProjReviewTypeGrid" %>
<w:Grid id="grReviewTypes" runat="server" SelectOnLoad="true">
	<w:GridColumn runat="server" CommonID="ReviewType.Code" Title="Review Type" />
	<w:GridColumn runat="server" CommonID="ReviewType.Description" Title="Description" />
</w:Grid>
