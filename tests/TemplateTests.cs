using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class TemplateTests
	{
		private static readonly ITemplate BuyButton = new CompiledTemplateBuilder(c => c.Controls.Add(new Button { ID = "buy", Text = "Buy", CommandName = "Buy" }));

		/// <summary>
		/// A page whose grid has a templated column, declared (added at Init on every request) or
		/// added on the first request only, and binds three fruit on the first request.
		/// </summary>
		private static UltraWebGrid Grid(bool declared)
		{
			UltraWebGrid grid = TestGrid.Create();
			Page page = TestGrid.PageWith(grid);
			Action addColumn = () => grid.Columns.Add(new TemplatedColumn { Key = "Buy", CellTemplate = BuyButton });
			if (declared)
				page.Init += (s, e) => addColumn();
			page.Load += (s, e) =>
			{
				if (page.IsPostBack)
					return;
				if (!declared)
					addColumn();
				var table = new DataTable();
				table.Columns.Add("Name", typeof(string));
				foreach (string name in new[] { "Kiwi", "Fig", "Date" })
					table.Rows.Add(name);
				grid.DataSource = table;
				grid.DataBind();
			};
			return grid;
		}

		[Fact]
		public void PostedTemplateButtonRaisesItemCommandNamingItsRow()
		{
			string first = TestGrid.Request(Grid(true).Page, "");
			string[] names = Regex.Matches(first, "name=\"([^\"]*buy)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
			Assert.Equal(3, names.Distinct().Count());

			UltraWebGrid grid = Grid(true);
			var commands = new List<string>();
			grid.ItemCommand += (s, e) => commands.Add(e.CommandName + " " + ((CellItem)((Control)e.CommandSource).NamingContainer).Cell.Row.Cells[1].Value);
			TestGrid.Request(grid.Page, TestGrid.StateOf(first) + "&" + names[1] + "=Buy");

			Assert.Equal(new[] { "Buy Fig" }, commands);
		}

		[Fact]
		public void TemplatedColumnAddedOnTheFirstRequestIsRestoredAsOneAndRaisesTemplatedColumnRestored()
		{
			string first = TestGrid.Request(Grid(false).Page, "");

			UltraWebGrid grid = Grid(false);
			var restored = new List<UltraGridColumn>();
			grid.TemplatedColumnRestored += (s, e) =>
			{
				restored.Add(e.Column);
				((TemplatedColumn)e.Column).CellTemplate = BuyButton;
			};
			string again = TestGrid.Request(grid.Page, TestGrid.StateOf(first));

			Assert.IsType<TemplatedColumn>(Assert.Single(restored));
			Assert.Same(grid.Columns.FromKey("Buy"), restored[0]);
			Assert.Equal(3, Regex.Matches(again, "<input type=\"submit\" name=\"[^\"]*buy\"").Count);
		}
	}
}
