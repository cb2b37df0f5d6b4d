<%@ Page Language="C#" %>
<script runat="server">
	protected void Page_Load(object sender, EventArgs e)
	{
		// The grid binds the source it is given when it loads.
		ExampleData.Bind(Grid1);
	}
</script>
<!DOCTYPE html>
<html>
<head><title>Grid example</title></head>
<body>
	<form id="form1" runat="server">
		<igtbl:UltraWebGrid ID="Grid1" runat="server" />
	</form>
</body>
</html>
