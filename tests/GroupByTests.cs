/*
 * Checks outlook group-by. Grid binds five staff rows, one of them with a null region, renames two
 * headers and switches the layout to the group-by view. After that, marking columns as group-by
 * columns regroups the rows. Grouping takes place on pre-render or when the layout saves its view
 * state, which SaveState triggers. Groups and Names flatten a rows collection so tests can check
 * group values, captions and the names under each group, including after the layout's state is
 * loaded into a fresh grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using System.Web.UI;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class GroupByTests
	{
		private static readonly object[][] Data =
		{
			new object[] { "North", "Ann", 1 },
			new object[] { "South", "Bob", 2 },
			new object[] { "North", "Cid", 2 },
			new object[] { null, "Dan", 1 },
			new object[] { "North", "Eve", 1 },
		};

		private static UltraWebGrid Grid()
		{
			var table = new DataTable("Staff");
			table.Columns.Add("Region", typeof(string));
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Shift", typeof(int));
			foreach (object[] values in Data)
				table.Rows.Add(values[0] ?? DBNull.Value, values[1], values[2]);
			var grid = RowsTests.InitedGrid();
			grid.DataSource = table;
			grid.DataBind();
			// Group captions use the header text, so Region's groups read "Area : value (count)".
			grid.Columns.FromKey("Region").HeaderText = "Area";
			grid.Columns.FromKey("Shift").HeaderText = "Shift";
			grid.DisplayLayout.ViewType = ViewType.OutlookGroupBy;
			return grid;
		}

		/// <summary>Groups as the layout does before it saves its view state.</summary>
		private static void SaveState(UltraWebGrid grid)
		{
			RowsTests.LayoutState(grid);
		}

		private static List<UltraGridRow> List(RowsCollection rows)
		{
			var list = new List<UltraGridRow>();
			foreach (UltraGridRow row in rows)
				list.Add(row);
			return list;
		}

		private static GroupByRow[] Groups(RowsCollection rows)
		{
			return List(rows).Cast<GroupByRow>().ToArray();
		}

		private static string[] Names(RowsCollection rows)
		{
			return List(rows).Select(r => (string)r.Cells[1].Value).ToArray();
		}

		[Fact]
		public void OneGroupedColumnRendersOneGroupRowPerValueWithItsCountAndRows()
		{
			var grid = Grid();
			var raised = new List<UltraGridRow>();
			grid.InitializeGroupByRow += (s, e) => raised.Add(e.Row);
			grid.Columns.FromKey("Region").IsGroupByColumn = true;

			// Pre-render groups the rows before the HTML render.
			TestGrid.Invoke(grid, "OnPreRender", EventArgs.Empty);
			var html = new StringWriter();
			grid.RenderControl(new HtmlTextWriter(html));

			string page = html.ToString(), name = grid.DisplayLayout.Name;
			// Three group rows, one for each region value, including null.
			Assert.Equal(3, Regex.Matches(page, "<tr id='" + name + "gr_\\d'").Count);
			Assert.Contains("Area : North (3)", page);
			Assert.True(page.IndexOf("Area : North (3)") < page.IndexOf("id='" + name + "r1_2'"));
			// North's caption precedes its third child row (id r1_2), which in turn precedes
			// South's caption, so each group's children render right after it.
			Assert.True(page.IndexOf("id='" + name + "r1_2'") < page.IndexOf("Area : South (1)"));
			GroupByRow[] groups = Groups(grid.Rows);
			Assert.Equal(new object[] { null, "North", "South" }, groups.Select(g => g.Value).ToArray());
			Assert.Equal("Area : North (3)", groups[1].Text);
			Assert.Equal("Area : South (1)", groups[2].Text);
			Assert.Equal(new[] { "Ann", "Cid", "Eve" }, Names(groups[1].Rows));
			Assert.Same(groups[1], groups[1].Rows[2].ParentRow);
			// A child's level joins the group index and the child index, so the third row of group
			// 1 is 1_2.
			Assert.Equal("1_2", groups[1].Rows[2].GetRowLevel());
			Assert.Same(grid.Columns.FromKey("Region"), groups[0].Column);
			Assert.Equal(groups, raised);

			grid.Browser = BrowserLevel.Xml;
			html = new StringWriter();
			grid.RenderControl(new HtmlTextWriter(html));
			Assert.Contains("<Group level=\"1\"", html.ToString());
			Assert.Contains("<Row level=\"1_2\"", html.ToString());
		}

		[Fact]
		public void TwoGroupedColumnsNestInTheOrderTheyWereGrouped()
		{
			var grid = Grid();
			grid.Columns.FromKey("Shift").IsGroupByColumn = true;
			// Shift is grouped first, so it forms the outer level and Region nests inside it.
			grid.Columns.FromKey("Region").IsGroupByColumn = true;

			SaveState(grid);

			var shiftOne = (GroupByRow)grid.Rows[0];
			Assert.Equal(1, shiftOne.Value);
			// Shift 1 holds Ann, Dan and Eve; inside it, Dan's null region sorts before North,
			// which holds Ann and Eve.
			Assert.Equal("Shift : 1 (3)", shiftOne.Text);
			Assert.Equal(new object[] { null, "North" }, Groups(shiftOne.Rows).Select(g => g.Value).ToArray());
			var north = (GroupByRow)shiftOne.Rows[1];
			Assert.Equal("Area : North (2)", north.Text);
			Assert.Equal(new[] { "Ann", "Eve" }, Names(north.Rows));
		}

		[Fact]
		public void UngroupingAndLeavingTheGroupByViewGiveTheFlatRowsBack()
		{
			var grid = Grid();
			grid.Columns.FromKey("Region").IsGroupByColumn = true;
			grid.Columns.FromKey("Shift").IsGroupByColumn = true;
			SaveState(grid);

			grid.Columns.FromKey("Region").IsGroupByColumn = false;
			SaveState(grid);
			// With Region ungrouped, only the Shift groups 1 and 2 remain.
			Assert.Equal(new object[] { 1, 2 }, Groups(grid.Rows).Select(g => g.Value).ToArray());

			grid.DisplayLayout.ViewType = ViewType.Flat;
			SaveState(grid);
			// Back in the flat view, rows return in source order with no parent, and each level is
			// the plain row index.
			Assert.Equal(new[] { "Ann", "Bob", "Cid", "Dan", "Eve" }, Names(grid.Rows));
			Assert.Null(grid.Rows[4].ParentRow);
			Assert.Equal("4", grid.Rows[4].GetRowLevel());
		}

		[Fact]
		public void GroupRowsComeBackFromViewStateAndUngroupThere()
		{
			var grid = Grid();
			grid.Columns.FromKey("Region").IsGroupByColumn = true;
			object state = RowsTests.LayoutState(grid);
			var copy = RowsTests.InitedGrid();
			((IStateManager)copy.DisplayLayout).LoadViewState(state);

			var north = (GroupByRow)copy.Rows[1];
			Assert.Same(copy.Columns.FromKey("Region"), north.Column);
			Assert.Equal("North", north.Value);
			Assert.Equal("Area : North (3)", north.Text);
			Assert.Equal(new[] { "Ann", "Cid", "Eve" }, Names(north.Rows));

			copy.Columns.FromKey("Region").IsGroupByColumn = false;
			SaveState(copy);
			Assert.Equal(5, copy.Rows.Count);
			// Ungrouping in the copy gives back all five rows, with no group rows left.
			Assert.DoesNotContain(List(copy.Rows), r => r is GroupByRow);
		}
	}
}
