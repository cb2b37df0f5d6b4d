/*
 * Tests of the grid's band and column model, built on xUnit. Every test starts from a grid made by
 * TestGrid and given OnInit. The tests check that unset values fall back from column to band to
 * layout, and that grouping reorders SortedColumns and fills the layout's group-by registry. They
 * also check that leaving OutlookGroupBy ungroups every column, and that band view state survives
 * a serialize and load round trip. The helpers use reflection to read non-public members, so
 * renaming those members breaks the tests at run time rather than at compile time.
 */
using System;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class BandColumnTests
	{
		/// <summary>
		/// OnInit is invoked by name. The tests rely on it to give the layout its first band, which
		/// the first test checks.
		/// </summary>
		private static UltraWebGrid InitGrid(string id = "grid")
		{
			var grid = TestGrid.Create(id);
			TestGrid.Invoke(grid, "OnInit", EventArgs.Empty);
			return grid;
		}

		private static UltraGridColumn AddColumn(UltraGridBand band, string key)
		{
			var column = new UltraGridColumn { Key = key };
			band.Columns.Add(column);
			return column;
		}

		/// <summary>
		/// Returns the registry's keys in enumeration order, so the assertions check order as well
		/// as membership.
		/// </summary>
		private static object[] GroupRegistry(UltraGridLayout layout)
		{
			var registry = (System.Collections.IDictionary)typeof(UltraGridLayout).GetProperty("GroupByColumnRegistry", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(layout);
			var keys = new object[registry.Count];
			registry.Keys.CopyTo(keys, 0);
			return keys;
		}

		/// <summary>
		/// Reads the band's private sort string, which the tests expect in a form like "A,B,S
		/// DESC".
		/// </summary>
		private static string SortOrder(UltraGridBand band)
		{
			return (string)typeof(UltraGridBand).GetField("sortOrder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(band);
		}

		private static bool NeedPerformGroupRows(UltraWebGrid grid)
		{
			return (bool)typeof(UltraWebGrid).GetProperty("NeedPerformGroupRows", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
		}

		[Fact]
		public void InitGivesTheLayoutOneBandWhoseColumnsPointBackToIt()
		{
			var grid = InitGrid();
			var layout = grid.DisplayLayout;

			Assert.Equal(1, layout.Bands.Count);
			UltraGridBand band = layout.Bands[0];
			Assert.Same(layout, band.Layout);
			Assert.Equal(0, band.Index);
			Assert.Same(band, band.Columns.Band);
			Assert.Null(layout.Bands[1]);
			Assert.Same(band, AddColumn(band, "A").Band);
			Assert.Same(band.Columns[0], band.Columns.FromKey("A"));
			Assert.Null(band.Columns[1]);
		}

		[Fact]
		public void UnsetValuesFallBackFromColumnToBandToLayout()
		{
			var grid = InitGrid();
			var layout = grid.DisplayLayout;
			UltraGridBand band = layout.Bands[0];
			UltraGridColumn column = AddColumn(band, "A");

			// Only the layout is set at this point, so every resolved value comes from it. The
			// band and column overrides below then take over in turn.
			layout.NullTextDefault = "layout";
			layout.ColWidthDefault = Unit.Pixel(70);
			layout.BorderCollapseDefault = BorderCollapse.Separate;
			layout.RowSelectorsDefault = RowSelectors.No;
			Assert.Equal("layout", column.NullTextResolved);
			Assert.Equal(Unit.Pixel(70), column.WidthResolved);
			Assert.Equal(BorderCollapse.Separate, band.BorderCollapseResolved);
			Assert.Equal(RowSelectors.No, band.RowSelectorsResolved);

			band.NullText = "band";
			band.DefaultColWidth = Unit.Pixel(80);
			band.BorderCollapse = BorderCollapse.Collapse;
			band.RowSelectors = RowSelectors.Yes;
			Assert.Equal("band", column.NullTextResolved);
			Assert.Equal(Unit.Pixel(80), column.WidthResolved);
			Assert.Equal(BorderCollapse.Collapse, band.BorderCollapseResolved);
			Assert.Equal(RowSelectors.Yes, band.RowSelectorsResolved);

			column.NullText = "column";
			column.Width = Unit.Pixel(90);
			// NotSet counts as unset, so the resolved value drops back to the layout's Separate
			// instead of keeping the band's Collapse.
			band.BorderCollapse = BorderCollapse.NotSet;
			Assert.Equal("column", column.NullTextResolved);
			Assert.Equal(Unit.Pixel(90), column.WidthResolved);
			Assert.Equal(BorderCollapse.Separate, band.BorderCollapseResolved);
		}

		[Fact]
		public void GroupingPutsColumnsFirstInOrderAndRegistersThemUngroupingUndoesIt()
		{
			var grid = InitGrid();
			var layout = grid.DisplayLayout;
			UltraGridBand band = layout.Bands[0];
			UltraGridColumn a = AddColumn(band, "A"), b = AddColumn(band, "B"), sorted = AddColumn(band, "S");
			// S is sorted before any column is grouped. Grouping A and then B puts them ahead of
			// S, giving A,B,S.
			band.SortedColumns.Add(sorted);
			sorted.SortIndicator = SortIndicator.Descending;

			a.IsGroupByColumn = true;
			b.IsGroupByColumn = true;

			Assert.Equal(new[] { a, b, sorted }, new[] { band.SortedColumns[0], band.SortedColumns[1], band.SortedColumns[2] });
			Assert.True(band.IsGrouped());
			Assert.Equal(new object[] { a, b }, GroupRegistry(layout));
			// DESC follows only S, the one column with a descending indicator.
			Assert.Equal("A,B,S DESC", SortOrder(band));
			Assert.True(NeedPerformGroupRows(grid));

			// Ungrouping removes A from SortedColumns entirely, and the count drops from 3 to 2.
			a.IsGroupByColumn = false;

			Assert.Equal(new[] { b, sorted }, new[] { band.SortedColumns[0], band.SortedColumns[1] });
			Assert.Equal(2, band.SortedColumns.Count);
			Assert.Equal(new object[] { b }, GroupRegistry(layout));
		}

		[Fact]
		public void LeavingOutlookGroupByUngroupsEveryColumn()
		{
			var grid = InitGrid();
			var layout = grid.DisplayLayout;
			UltraGridBand band = layout.Bands[0];
			UltraGridColumn a = AddColumn(band, "A"), b = AddColumn(band, "B"), sorted = AddColumn(band, "S");
			layout.ViewType = ViewType.OutlookGroupBy;
			band.SortedColumns.Add(sorted);
			// B is grouped before A here, the reverse of the previous test, and leaving the view
			// must clear both.
			b.IsGroupByColumn = true;
			a.IsGroupByColumn = true;

			// Switching to Flat clears IsGroupByColumn on both columns and drops them from
			// SortedColumns, leaving only S.
			layout.ViewType = ViewType.Flat;

			Assert.False(a.IsGroupByColumn || b.IsGroupByColumn);
			Assert.False(band.IsGrouped());
			Assert.Equal(1, band.SortedColumns.Count);
			Assert.Same(sorted, band.SortedColumns[0]);
		}
	

		[Fact]
		public void BandsViewStateRestoresBandsColumnsAndGroupingAddedAfterTracking()
		{
			var grid = InitGrid();
			var layout = grid.DisplayLayout;
			((IStateManager)layout.Bands).TrackViewState();
			UltraGridBand top = layout.Bands[0];
			top.Key = "Orders";
			UltraGridColumn a = AddColumn(top, "A"), b = AddColumn(top, "B");
			a.SortIndicator = SortIndicator.Descending;
			top.SortedColumns.Add(a);
			b.IsGroupByColumn = true;
			b.Header.Caption = "Bee";
			b.FooterText = "total";
			var child = new UltraGridBand { Key = "Lines" };
			layout.Bands.Add(child);
			AddColumn(child, "X").Width = Unit.Pixel(40);

			var formatter = new ObjectStateFormatter();
			// The formatter round trip checks that the saved state survives real serialization,
			// not just an in-memory handoff.
			object state = formatter.Deserialize(formatter.Serialize(((IStateManager)layout.Bands).SaveViewState()));
			var other = InitGrid("other");
			((IStateManager)other.DisplayLayout.Bands).LoadViewState(state);

			BandsCollection bands = other.DisplayLayout.Bands;
			Assert.Equal(2, bands.Count);
			Assert.Equal(new[] { "Orders", "Lines" }, new[] { bands[0].Key, bands[1].Key });
			Assert.Same(other.DisplayLayout, bands[1].Layout);
			UltraGridColumn b2 = bands[0].Columns.FromKey("B");
			// A was sorted before B was grouped, yet B comes first because grouped columns go
			// ahead of sorted ones. That gives "B,A DESC".
			Assert.Equal(new[] { b2, bands[0].Columns.FromKey("A") }, new[] { bands[0].SortedColumns[0], bands[0].SortedColumns[1] });
			Assert.True(b2.IsGroupByColumn);
			Assert.Equal(new object[] { b2 }, GroupRegistry(other.DisplayLayout));
			Assert.Equal("B,A DESC", SortOrder(bands[0]));
			// The caption set through Header is read back as HeaderText.
			Assert.Equal("Bee", b2.HeaderText);
			Assert.True(b2.HasFooter);
			Assert.Equal("total", b2.FooterText);
			Assert.Equal(Unit.Pixel(40), bands[1].Columns.FromKey("X").Width);
		}
	}
}
