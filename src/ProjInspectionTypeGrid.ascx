<%@ Control Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Project.ProjInspectionTypeGrid" %>
<w:Grid id="grInspTypes" runat="server" SelectOnLoad="true">
	<w:GridColumn id="gcApplicationType" runat="server" CommonID="InspectionType.ApplicationType.Code" Title="Application Type" />
	<w:GridColumn id="gcInspectionType" runat="server" CommonID="InspectionType.Code" Title="Inspection Type" />
	<w:GridColumn id="gcEffDate" runat="server" CommonID="InspectionType.EffectiveDate" Title="Effective" />
	<w:GridColumn id="gcExpDate" runat="server" CommonID="InspectionType.ExpireDate" Title="Expires" />
	<w:GridColumn id="gcKey" runat="server" CommonID="InspectionType.InspectionTypeKey" Title="Key" />
</w:Grid>
