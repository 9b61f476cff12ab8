<%@ Control Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Project.ProjCodeViolationTypePopup" %>
<w:SearchGridLayout id="SearchGridLayout1" runat="server">
	Code <w:EditBox id="ebCodeViol" runat="server" CommonID="CodeViolation.Code" />
	Group <w:EditBox id="ebCVGroup" runat="server" CommonID="CodeViolation.CodeViolationGroup.Code" />
	<w:CheckBox id="ckEffectiveOnly" runat="server" Text="Effective only" Checked="true" />
	<w:Grid id="gdSearch" runat="server">
		<w:GridColumn id="gcCodeViol" runat="server" CommonID="CodeViolation.Code" Title="Code" />
		<w:GridColumn id="gcDescription" runat="server" CommonID="CodeViolation.Description" Title="Description" />
		<w:GridColumn id="gcCVGrp" runat="server" CommonID="CodeViolation.CodeViolationGroup.Code" Title="Group" />
		<w:GridColumn id="gcEffDate" runat="server" CommonID="CodeViolation.EffectiveDate" Title="Effective" />
		<w:GridColumn id="gcExpDate" runat="server" CommonID="CodeViolation.ExpireDate" Title="Expires" />
	</w:Grid>
</w:SearchGridLayout>
