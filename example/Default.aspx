<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="Infragistics.WebUI.UltraWebGrid" %>
<script runat="server">
	protected void Page_Load(object sender, EventArgs e)
	{
		var events = new ClientSideEvents();
		events.CellClickHandler = "onCellClick";
		Handler.Text = events.CellClickHandler;

		// The grid binds the source it is given when it loads.
		var fruit = new DataTable("Fruit");
		fruit.Columns.Add("Id", typeof(int));
		fruit.Columns.Add("Name", typeof(string));
		fruit.Columns.Add("Price", typeof(decimal));
		fruit.Rows.Add(1, "Apple", 0.5m);
		fruit.Rows.Add(2, "Pear", 0.75m);
		fruit.Rows.Add(3, "Plum", 0.2m);
		Grid1.DataSource = fruit;
	}
</script>
<!DOCTYPE html>
<html>
<head><title>Grid example</title></head>
<body>
	<form id="form1" runat="server">
		<p>Cell click handler: <asp:Label ID="Handler" runat="server" /></p>
		<igtbl:UltraWebGrid ID="Grid1" runat="server" />
	</form>
</body>
</html>
