<%@ Page Language="C#" %>
<%@ Import Namespace="Infragistics.WebUI.UltraWebGrid" %>
<script runat="server">
	protected void Page_Load(object sender, EventArgs e)
	{
		var events = new ClientSideEvents();
		events.CellClickHandler = "onCellClick";
		Handler.Text = events.CellClickHandler;
	}
</script>
<!DOCTYPE html>
<html>
<head><title>Grid example</title></head>
<body>
	<form id="form1" runat="server">
		<p>Cell click handler: <asp:Label ID="Handler" runat="server" /></p>
	</form>
</body>
</html>
