using System;
using System.Collections.Generic;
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

		private static void AddColumn(UltraWebGrid grid)
		{
			grid.Columns.Add(new TemplatedColumn { Key = "Buy", CellTemplate = BuyButton });
		}

		/// <summary>
		/// The example page's grid with a templated column first, declared (added at Init on every
		/// request) or added on the first request only.
		/// </summary>
		private static UltraWebGrid Grid(bool declared)
		{
			UltraWebGrid grid = TestGrid.OnPage(g => { if (!declared && !g.Page.IsPostBack) AddColumn(g); });
			if (declared)
				grid.Page.Init += (s, e) => AddColumn(grid);
			return grid;
		}

		[Fact]
		public void PostedTemplateButtonRaisesItemCommandNamingItsRow()
		{
			string first = TestGrid.Request(Grid(true).Page, "");
			string[] names = Regex.Matches(first, "name=\"([^\"]*buy)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
			Assert.Equal(2, names.Distinct().Count());

			UltraWebGrid grid = Grid(true);
			var commands = new List<string>();
			grid.ItemCommand += (s, e) => commands.Add(e.CommandName + " " + ((CellItem)((Control)e.CommandSource).NamingContainer).Cell.Row.Cells[2].Value);
			TestGrid.Request(grid.Page, TestGrid.StateOf(first) + "&" + names[1] + "=Buy");

			Assert.Equal(new[] { "Buy Pear" }, commands);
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
			Assert.Equal(2, Regex.Matches(again, "<input type=\"submit\" name=\"[^\"]*buy\"").Count);
		}
	}
}
