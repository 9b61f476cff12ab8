<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.CDR.Project.ProjCodeViolationManagerTree" %>
<html>
<head><title>Code Violations</title></head>
<body>
<form runat="server">
<w:GroupBox id="LeftGroup" runat="server" GroupingText="Code Violation Groups">
	<w:NavigationBar id="nvCVTree" runat="server">
		<w:MenuCommand id="mcCreateCVGroup" runat="server" Text="Create Group" />
	</w:NavigationBar>
	<w:Tree id="trCodeViolationTree" runat="server" SelectOnLoad="true">
		<w:GridColumn runat="server" CommonID="CodeViolation.CodeViolationGroup.Code" />
		<w:GridColumn runat="server" CommonID="CodeViolation.Code" />
	</w:Tree>
</w:GroupBox>
<w:Splitter id="Splitter1" runat="server" />
<w:GroupBox id="RightGroup" runat="server" GroupingText="Code Violation">
	<w:UserControlContainer id="uccCodeViolation" runat="server" />
	<w:Button id="button1" runat="server" Text="Save" />
	<w:Button id="button2" runat="server" Text="Cancel" />
</w:GroupBox>
</form>
</body>
</html>
