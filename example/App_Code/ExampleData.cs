/*
 * Builds an in-memory DataSet of fruit and their orders, linked by a relation, and binds it to the
 * grid with paging on.
 */
using System.Data;
using Infragistics.WebUI.UltraWebGrid;

/// <summary>The example page's data: fruit, each with its orders, shown two fruit a page.</summary>
public static class ExampleData
{
	public static void Bind(UltraWebGrid grid)
	{
		var data = new DataSet("Shop");
		DataTable fruit = data.Tables.Add("Fruit");
		fruit.Columns.Add("Id", typeof(int));
		fruit.Columns.Add("Name", typeof(string));
		fruit.Columns.Add("Price", typeof(decimal));
		fruit.Rows.Add(1, "Apple", 0.5m);
		fruit.Rows.Add(2, "Pear", 0.75m);
		fruit.Rows.Add(3, "Plum", 0.2m);
		DataTable orders = data.Tables.Add("Orders");
		orders.Columns.Add("OrderId", typeof(int));
		orders.Columns.Add("FruitId", typeof(int));
		orders.Columns.Add("Quantity", typeof(int));
		orders.Rows.Add(10, 1, 4);
		orders.Rows.Add(11, 1, 2);
		orders.Rows.Add(12, 3, 7);
		// The binding follows this first child relation to an Orders band: Apple gets orders 10
		// and 11, Plum gets 12, and Pear gets none.
		data.Relations.Add("FruitOrders", fruit.Columns["Id"], orders.Columns["FruitId"]);

		grid.DataSource = data;
		grid.DataMember = "Fruit";
		grid.DisplayLayout.Pager.AllowPaging = true;
		// Three fruit at two a page gives (3+2-1)/2 = 2 pages, and the second holds Plum alone.
		grid.DisplayLayout.Pager.PageSize = 2;
	}
}
