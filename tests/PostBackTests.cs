/*
 * Drives the grid's post-back handling from the server side. A first request binds three rows and
 * saves the layout's view state. A second grid is built on a request whose query string holds the
 * grid's change list, loads that state, then loads the post data and raises the changed events. A
 * recording data source view logs every insert, update and delete the grid sends it, so tests can
 * check the events raised, the writes made and that a cancelled event stops both. Column moves and
 * sorts go through whole page requests via PostPage and are checked in the rendered HTML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class PostBackTests
	{
		/// <summary>A data source control whose view records the grid's writes.</summary>
		private class RecordingSource : DataSourceControl
		{
			/// <summary>
			/// The single view shared by every call, so the test can read its Writes list
			/// afterwards.
			/// </summary>
			internal readonly RecordingView View;
			public RecordingSource() { View = new RecordingView(this); }
			/// <summary>
			/// The view name is ignored; the one recording view is always returned.
			/// </summary>
			protected override DataSourceView GetView(string viewName) { return View; }
		}

		private class RecordingView : DataSourceView
		{
			/// <summary>
			/// One string per write. For example, an update of key Id 2 whose Name goes from b to z
			/// is logged as "update 2 z was b".
			/// </summary>
			internal readonly List<string> Writes = new List<string>();
			public RecordingView(IDataSource owner) : base(owner, string.Empty) { }
			/// <summary>
			/// All three capability flags report true, so the grid's writes are allowed through to
			/// the Execute methods.
			/// </summary>
			public override bool CanInsert { get { return true; } }
			public override bool CanUpdate { get { return true; } }
			public override bool CanDelete { get { return true; } }
			/// <summary>
			/// Select returns nothing; in Post the rows come from the loaded view state, not from
			/// this source.
			/// </summary>
			protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments) { return null; }
			protected override int ExecuteInsert(IDictionary values) { Writes.Add("insert " + values["Name"]); return 1; }
			protected override int ExecuteDelete(IDictionary keys, IDictionary oldValues) { Writes.Add("delete " + keys["Id"]); return 1; }
			protected override int ExecuteUpdate(IDictionary keys, IDictionary values, IDictionary oldValues) { Writes.Add("update " + keys["Id"] + " " + values["Name"] + " was " + oldValues["Name"]); return 1; }
		}

		/// <summary>
		/// Builds a grid on a page made for the query, adds the recording source beside it under id
		/// "src", initialises the grid and starts tracking layout view state. The DataKeyField Id
		/// is what fills the keys["Id"] the view logs.
		/// </summary>
		private static UltraWebGrid Grid(string query = "")
		{
			UltraWebGrid grid = TestGrid.Create();
			TestGrid.PageWith(grid, query).Controls[0].Controls.Add(new RecordingSource { ID = "src" });
			TestGrid.Invoke(grid, "OnInit", EventArgs.Empty);
			((IStateManager)grid.DisplayLayout).TrackViewState();
			grid.Bands[0].DataKeyField = "Id";
			return grid;
		}

		/// <summary>
		/// A first request binds three rows (Id, Name) and keeps the layout's view state; the post
		/// builds the grid again on a request carrying the grid's value, loads that state and the
		/// value, and raises the changed events, as the page does.
		/// </summary>
		private static UltraWebGrid Post(string changes, Action<UltraWebGrid> wire = null, Action<UltraWebGrid> first = null)
		{
			UltraWebGrid bound = Grid();
			var table = new DataTable();
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Name", typeof(string));
			table.Rows.Add(1, "a");
			table.Rows.Add(2, "b");
			table.Rows.Add(3, "c");
			bound.DataSource = table;
			bound.DataBind();
			first?.Invoke(bound);
			// Only the layout's state is saved; the second grid rebuilds its bands and rows from
			// it.
			object state = ((IStateManager)bound.DisplayLayout).SaveViewState();

			// The change list is wrapped in a Changes element and URL-encoded twice to form the
			// grid's query value; a null change list posts no grid value at all.
			UltraWebGrid grid = Grid(changes == null ? "" : "grid=" + HttpUtility.UrlEncode(HttpUtility.UrlEncode("<Changes>" + changes + "</Changes>")));
			// Pointing DataSourceID at the recording source is what routes the grid's writes to
			// the log.
			grid.DataSourceID = "src";
			((IStateManager)grid.DisplayLayout).LoadViewState(state);
			// Handlers are attached after the state is loaded but before the post data, so they
			// see every event that the post data raises.
			wire?.Invoke(grid);
			var handler = (IPostBackDataHandler)grid;
			// LoadPostData reports whether anything changed, and only then are the changed events
			// raised, in the page's order.
			if (handler.LoadPostData(grid.UniqueID, HttpContext.Current.Request.QueryString))
				handler.RaisePostDataChangedEvent();
			return grid;
		}

		private static List<string> Writes(UltraWebGrid grid)
		{
			// Finds the recording source through the grid's naming container, where Grid placed
			// it.
			return ((RecordingSource)grid.NamingContainer.FindControl("src")).View.Writes;
		}

		[Fact]
		public void PostedCellEditChangesTheRowAndFiresUpdateCellAndUpdateRow()
		{
			var raised = new List<string>();
			// A cell is named row_column: '1_1' is the Name cell of the second row, bound as "b".
			UltraWebGrid grid = Post("<Update Cell='1_1'>z</Update>", g =>
			{
				g.UpdateCell += (s, e) => raised.Add("cell " + e.Cell.Value);
				g.UpdateRow += (s, e) => raised.Add("row " + e.Row.Cells[0].Value);
				g.UpdateGrid += (s, e) => raised.Add("grid");
			});

			Assert.Equal("z", grid.Rows[1].Cells[1].Value);
			// Cell, row and grid events fire in that order; the row event sees Id 2.
			Assert.Equal(new[] { "cell z", "row 2", "grid" }, raised);
			Assert.Equal(new[] { "update 2 z was b" }, Writes(grid));

			// Cancelling UpdateRow leaves the cell at its bound value and sends no update to the
			// view.
			grid = Post("<Update Cell='1_1'>z</Update>", g => g.UpdateRow += (s, e) => e.Cancel = true);

			Assert.Equal("b", grid.Rows[1].Cells[1].Value);
			Assert.Empty(Writes(grid));
		}

		[Fact]
		public void PostedAddedAndDeletedRowsReachTheirEventsAndTheDataSourceView()
		{
			var raised = new List<string>();
			// Row 0 (Id 1) is deleted, a row is added at index 3 and filled with "d", and the
			// second row's Name becomes "e".
			UltraWebGrid grid = Post("<Delete Row='0'/><Add Row='3'/><Update Cell='3_1'>d</Update><Update Cell='1_1'>e</Update>", g =>
			{
				g.AddRow += (s, e) => raised.Add("add " + e.Row.Cells[1].Value);
				g.DeleteRow += (s, e) => raised.Add("delete " + e.Row.Cells[0].Value);
			});

			// levels name the rows as rendered: the delete of row 0 goes last
			Assert.Equal(new[] { "add d", "delete 1" }, raised);
			// After the delete and the add, the rows read e, c, d.
			Assert.Equal(new object[] { "e", "c", "d" }, new[] { grid.Rows[0].Cells[1].Value, grid.Rows[1].Cells[1].Value, grid.Rows[2].Cells[1].Value });
			// The view receives the delete first, then the insert, then the update of Id 2 from b
			// to e.
			Assert.Equal(new[] { "delete 1", "insert d", "update 2 e was b" }, Writes(grid));

			grid = Post("<Add Row='3'/><Delete Row='0'/>", g =>
			{
				g.AddRow += (s, e) => e.Cancel = true;
				g.DeleteRow += (s, e) => e.Cancel = true;
			});

			// With both events cancelled, all three rows remain and nothing is written.
			Assert.Equal(3, grid.Rows.Count);
			Assert.Empty(Writes(grid));
		}

		[Fact]
		public void PostedActiveCellAndSelectionFireTheirEventsAndAreRestored()
		{
			var raised = new List<string>();
			// Row 0 (a) moves to position 2, cell 2_1 is activated and rows 0 and 2 are selected,
			// while the first request had already selected row 1.
			UltraWebGrid grid = Post("<Move Row='0'>2</Move><Activate Cell='2_1'/><Select Row='0'/><Select Row='2'/>", g =>
			{
				g.MoveRow += (s, e) => raised.Add("move " + e.Row.Cells[1].Value);
				g.ActiveCellChange += (s, e) => raised.Add("active " + e.Cell.Value);
				g.SelectedRowsChange += (s, e) => raised.Add("selected");
			}, first => first.DisplayLayout.SelectedRows.Add(first.Rows[1]));

			// levels name the rows as rendered (a, b, c): the move to b, c, a applies after them
			UltraGridLayout layout = grid.DisplayLayout;
			Assert.Equal(new[] { "move a", "active c", "selected" }, raised);
			// After the move the rows read b, c, a, so the active cell is now the Name cell of row
			// 1. The selection holds a and c at rows 2 and 1. The first request's selection of b
			// is replaced, not added to.
			Assert.Equal("a", grid.Rows[2].Cells[1].Value);
			Assert.Same(grid.Rows[1].Cells[1], layout.ActiveCell);
			Assert.Equal(new[] { grid.Rows[2], grid.Rows[1] }, new[] { layout.SelectedRows[0], layout.SelectedRows[1] });
			Assert.Equal(2, layout.SelectedRows.Count);

			// a cancelled change keeps the state of the first request
			grid = Post("<Activate Row='0'/><Select Row=''/>", g =>
			{
				g.ActiveRowChange += (s, e) => e.Cancel = true;
				g.SelectedRowsChange += (s, e) => e.Cancel = true;
			}, first => { first.DisplayLayout.ActiveCell = first.Rows[1].Cells[0]; first.DisplayLayout.SelectedRows.Add(first.Rows[1]); });

			Assert.Same(grid.Rows[1].Cells[0], grid.DisplayLayout.ActiveCell);
			Assert.Same(grid.Rows[1], grid.DisplayLayout.SelectedRows[0]);

			// nothing posted changes nothing, but the active row of the first request comes back
			raised.Clear();
			// With no grid value posted no event fires, yet the active row saved in view state is
			// restored.
			grid = Post(null, g => g.ActiveRowChange += (s, e) => raised.Add("active"), first => first.DisplayLayout.ActiveRow = first.Rows[2]);

			Assert.Same(grid.Rows[2], grid.DisplayLayout.ActiveRow);
			Assert.Empty(raised);
		}

		[Fact]
		public void PostedSelectionWithInitializeDataSourceResolvesAgainstTheHandlersRows()
		{
			// Runs a whole request through the page instead of Post, with rows supplied only by
			// the InitializeDataSource handler.
			UltraWebGrid grid = TestGrid.Create();
			Page page = TestGrid.PageWith(grid);
			var table = new DataTable();
			table.Columns.Add("Name", typeof(string));
			foreach (string name in new[] { "a", "b", "c" })
				table.Rows.Add(name);
			grid.InitializeDataSource += (s, e) => grid.DataSource = table;
			var selected = new List<object>();
			grid.SelectedRowsChange += (s, e) => selected.Add(grid.DisplayLayout.SelectedRows[0].Cells[0].Value);

			TestGrid.Request(page, "__EVENTTARGET=&grid=" + HttpUtility.UrlEncode(HttpUtility.UrlEncode("<Changes><Select Row='1'/></Changes>")));

			Assert.Equal(3, grid.Rows.Count);
			// The handler reads the selection after the rows were supplied, so Row '1' resolves to
			// "b" among the three rows.
			Assert.Equal(new object[] { "b" }, selected);
		}

		/// <summary>A post of the example page's grid carrying the changes, after its first request.</summary>
		private static string PostPage(string changes, Action<UltraWebGrid> setup, Action<UltraWebGrid> wire = null)
		{
			// The first request renders the page to get its state. A second page with the same
			// setup is then posted with that state and the changes, so the changes apply on top of
			// what was rendered.
			string first = TestGrid.Request(TestGrid.OnPage(setup).Page, "");
			UltraWebGrid grid = TestGrid.OnPage(setup);
			wire?.Invoke(grid);
			// The query joins the first response's state to the doubly encoded change list.
			return TestGrid.Request(grid.Page, TestGrid.StateOf(first) + "&grid=" + HttpUtility.UrlEncode(HttpUtility.UrlEncode("<Changes>" + changes + "</Changes>")));
		}

		private static string[] Headers(string html)
		{
			// Matches band 0 header cells whose id column number equals their columnNo attribute,
			// and returns their text in page order.
			return Regex.Matches(html, "c_0_(\\d+)' columnNo='\\1'[^>]*>(\\w+)").Cast<Match>().Select(m => m.Groups[2].Value).ToArray();
		}

		[Fact]
		public void ColumnMovedOnTheServerKeepsItsNewOrderUnlessCancelled()
		{
			Action<UltraWebGrid> onServer = g => g.DisplayLayout.AllowColumnMovingDefault = AllowColumnMoving.OnServer;
			// Column '0:2' is band 0, column 2 (Price), and the posted order Price;Id;Name puts it
			// first.
			string moved = PostPage("<Move Column='0:2'>Price;Id;Name</Move>", onServer);

			Assert.Equal(new[] { "Price", "Id", "Name" }, Headers(moved));
			// The first data cell now holds the price 0.5, so the cells moved along with the
			// header.
			Assert.Matches("rc0_0'[^>]*>0.5</td>", moved);
			// Posting the moved page's state again with no changes keeps the new order, so the
			// order was kept in state.
			Assert.Equal(new[] { "Price", "Id", "Name" }, Headers(TestGrid.Request(TestGrid.OnPage(onServer).Page, TestGrid.StateOf(moved))));
			// A cancelled ColumnMove keeps the original Id, Name, Price order.
			Assert.Equal(new[] { "Id", "Name", "Price" }, Headers(PostPage("<Move Column='0:2'>Price;Id;Name</Move>", onServer, g => g.ColumnMove += (s, e) => e.Cancel = true)));
		}

		[Fact]
		public void SortedColumnsHeaderCarriesTheSortImage()
		{
			string sorted = PostPage("<Sort Column='0:1'>2</Sort>", g => g.DisplayLayout.HeaderClickActionDefault = HeaderClickAction.SortSingle);

			// Only the sorted Name header gets the 12 by 12 sort image; the Id header gets none.
			Assert.Matches("columnNo='1'[^>]*>Name&nbsp;<img src='[^']+' border='0' width='12' height='12' imgType='sort' />", sorted);
			Assert.DoesNotMatch("columnNo='0'[^>]*>Id&nbsp;<img", sorted);
		}

		[Fact]
		public void GroupByDropGroupsTheColumnAndRaisesGroupColumn()
		{
			// Post(null) gives a bound grid with no posted changes.
			UltraWebGrid grid = Post(null);
			var raised = new List<string>();
			grid.GroupColumn += (s, e) => raised.Add("group " + e.Column.Key);
			grid.UnGroupColumn += (s, e) => raised.Add("ungroup " + e.Column.Key);
			var handler = (IPostBackEventHandler)grid;

			// The group argument groups column 1 (Name) and raises GroupColumn. The drop argument
			// leaves it grouped and raises nothing. The ungroup argument clears it and raises
			// UnGroupColumn.
			handler.RaisePostBackEvent("GroupByDrop:group:0:1:true:band:0");
			Assert.True(grid.Columns[1].IsGroupByColumn);
			handler.RaisePostBackEvent("GroupByDrop:drop:0:1");
			Assert.True(grid.Columns[1].IsGroupByColumn);
			handler.RaisePostBackEvent("GroupByDrop:ungroup:0:1");

			Assert.False(grid.Columns[1].IsGroupByColumn);
			Assert.Equal(new[] { "group Name", "ungroup Name" }, raised);
		}

		[Fact]
		public void RequiredFieldValidatorFailsForAnEmptiedCellAndPassesForAFilledOne()
		{
			// Runs once with the cell emptied and once with it filled.
			foreach (string value in new[] { "", "x" })
			{
				var validator = new RequiredFieldValidator { ID = "required", ControlToValidate = "grid" };
				// The cell is edited twice; its last posted value is the one validated.
				string earlier = value.Length > 0 ? "" : "y";
				// Other cells change between the two edits of cell 0_1, so the validator must take
				// the later edit of that cell rather than the last change overall.
				UltraWebGrid grid = Post("<Update Cell='0_1'>" + earlier + "</Update><Update Cell='1_0'></Update><Update Cell='0_1'>" + value + "</Update><Update Cell='2_1'>z</Update>", g =>
				{
					g.Parent.Controls.Add(validator);
					TestGrid.Invoke(validator, "OnInit", EventArgs.Empty);
					// The column lists the validator by id, which ties the validator to that
					// column's cells.
					g.Columns[1].Validators.Add(validator.ID);
					// A validator of another control that compares it with the grid reads the grid too.
					var compare = new CompareValidator { ID = "same", ControlToValidate = "box", ControlToCompare = "grid" };
					g.Parent.Controls.Add(new TextBox { ID = "box", Text = value });
					g.Parent.Controls.Add(compare);
					TestGrid.Invoke(compare, "OnInit", EventArgs.Empty);
				});

				// Validate runs every validator on the page, including the comparing one that
				// reads the grid's value.
				grid.Page.Validate();

				// The required-field validator passes only when the last posted value is
				// non-empty.
				Assert.Equal(value.Length > 0, validator.IsValid);
			}
		}
	}
}
