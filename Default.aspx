<%-- The start page: stands in for the framework's pages that host this module's parts. --%>
<%@ Page Language="C#" %>
<%@ Register TagPrefix="p" TagName="InspectionTypeGrid" Src="~/src/ProjInspectionTypeGrid.ascx" %>
<%@ Register TagPrefix="p" TagName="ReviewTypeGrid" Src="~/src/ProjReviewTypeGrid.ascx" %>
<script runat="server">
	// Opens the code violation popup with the overload that the query string names.
	void Page_Init(object sender, EventArgs e)
	{
		Welririx.CDR.Project.ProjCodeViolationTypePopupApplet applet = new Welririx.CDR.Project.ProjCodeViolationTypePopupApplet();
		if (Request.QueryString["type"] != null)
			applet.InitView(true, Request.QueryString["type"], int.Parse(Request.QueryString["key"]));
		else if (Request.QueryString["onlyEffGroups"] == "true")
			applet.InitView(true, true);
		else if (Request.QueryString["modal"] == "false")
			applet.InitView(false);
		else
			applet.InitView();
	}
</script>
<html>
<head><title>CDR Project</title></head>
<body>
<form runat="server">
<a href="src/ProjCodeViolationManagerTree.aspx">Code violation tree</a>
<p:InspectionTypeGrid runat="server" />
<p:ReviewTypeGrid runat="server" />
</form>
</body>
</html>
