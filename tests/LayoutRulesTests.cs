/*
 * Checks rules that layout setters enforce on one another, where setting one property rewrites or
 * refuses others. Each test starts from a grid initialised through OnInit. The order of the
 * settings matters, because the result depends on the grid's Browser level when each setter runs.
 * The last test checks that Clone gives the copy its own rows and selection, and that Reset on the
 * copy leaves the source alone.
 */
using System;
using System.Data;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class LayoutRulesTests
	{
		/// <summary>
		/// Creates a grid and runs its OnInit by reflection so its layout and bands exist before
		/// the tests set them.
		/// </summary>
		private static UltraWebGrid InitializedGrid()
		{
			UltraWebGrid grid = TestGrid.Create();
			TestGrid.Invoke(grid, "OnInit", EventArgs.Empty);
			return grid;
		}

		[Fact]
		public void ReadOnlyLeavesXmlModeAndTurnsOffEditingYetStays()
		{
			UltraWebGrid grid = InitializedGrid();
			grid.Browser = BrowserLevel.Xml;
			UltraGridLayout layout = grid.DisplayLayout;
			layout.LoadOnDemand = LoadOnDemand.Xml;
			layout.ViewType = ViewType.OutlookGroupBy;
			layout.AllowUpdateDefault = AllowUpdate.Yes;
			layout.AddNewBox.Hidden = false;

			// Setting ReadOnly in one step resets the Xml browser level to Auto, clears
			// LoadOnDemand, turns OutlookGroupBy into Hierarchical, turns updating off and hides
			// the add-new box.
			layout.ReadOnly = ReadOnly.LevelOne;

			Assert.Equal(ReadOnly.LevelOne, layout.ReadOnly);
			Assert.Equal(BrowserLevel.Auto, grid.Browser);
			Assert.Equal(LoadOnDemand.NotSet, layout.LoadOnDemand);
			Assert.Equal(ViewType.Hierarchical, layout.ViewType);
			Assert.Equal(AllowUpdate.No, layout.AllowUpdateDefault);
			Assert.True(layout.AddNewBox.Hidden);
			// The read-only layout goes on refusing updates: setting Yes again still reads No.
			layout.AllowUpdateDefault = AllowUpdate.Yes;
			Assert.Equal(AllowUpdate.No, layout.AllowUpdateDefault);
		}

		[Fact]
		public void XmlOnlySettingsAreRefusedOutsideXmlAndDroppedWhenLeavingIt()
		{
			UltraWebGrid grid = InitializedGrid();
			UltraGridLayout layout = grid.DisplayLayout;
			// While Browser is not Xml, these Xml-only values are refused and the properties keep
			// NotSet and None.
			layout.LoadOnDemand = LoadOnDemand.Xml;
			layout.AllowColumnMovingDefault = AllowColumnMoving.OnClient;
			Assert.Equal(LoadOnDemand.NotSet, layout.LoadOnDemand);
			Assert.Equal(AllowColumnMoving.None, layout.AllowColumnMovingDefault);

			// Only once Browser is Xml are the same values taken.
			grid.Browser = BrowserLevel.Xml;
			layout.LoadOnDemand = LoadOnDemand.Xml;
			layout.AllowColumnMovingDefault = AllowColumnMoving.OnClient;
			grid.Bands[0].AllowColumnMoving = AllowColumnMoving.OnClient;
			// Leaving Xml clears LoadOnDemand and turns client-side column moving into OnServer,
			// both on the layout and on the band.
			grid.Browser = BrowserLevel.UpLevel;

			Assert.Equal(LoadOnDemand.NotSet, layout.LoadOnDemand);
			Assert.Equal(AllowColumnMoving.OnServer, layout.AllowColumnMovingDefault);
			Assert.Equal(AllowColumnMoving.OnServer, grid.Bands[0].AllowColumnMoving);
		}

		[Fact]
		public void FixedHeadersForceAFixedSeparateTableAndWholeCenturiesOnly()
		{
			UltraGridLayout layout = InitializedGrid().DisplayLayout;
			// Fixed headers force a fixed table layout and separate borders, and a later attempt
			// to set Auto is ignored.
			layout.UseFixedHeaders = true;
			Assert.Equal(TableLayout.Fixed, layout.TableLayout);
			Assert.Equal(BorderCollapse.Separate, layout.BorderCollapseDefault);
			layout.TableLayout = TableLayout.Auto;
			Assert.Equal(TableLayout.Fixed, layout.TableLayout);

			// 1900 is taken, while 1950 and -100 are refused, so 1900 remains.
			layout.DefaultCentury = 1900;
			layout.DefaultCentury = 1950;
			layout.DefaultCentury = -100;
			Assert.Equal(1900, layout.DefaultCentury);
		}

		[Fact]
		public void CloneCopiesBandsColumnsRowsAndSelectionAndResetClearsSettings()
		{
			UltraWebGrid grid = InitializedGrid();
			var table = new DataTable();
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Name", typeof(string));
			table.Rows.Add(1, "a");
			table.Rows.Add(2, "b");
			grid.DataSource = table;
			grid.DataBind();
			UltraGridLayout layout = grid.DisplayLayout;
			// A cell of the second row and the first row are selected so the copy's selection can
			// be checked against the copy's own rows.
			layout.SelectedCells.Add(grid.Rows[1].Cells[1]);
			layout.SelectedRows.Add(grid.Rows[0]);
			layout.RowStyleDefault.BackColor = System.Drawing.Color.Red;
			layout.RowExpAreaStyleDefault.BackColor = System.Drawing.Color.Gray;

			UltraGridLayout copy = layout.Clone();

			Assert.Equal("Name", copy.Bands[0].Columns[1].Key);
			Assert.Equal("b", copy.Rows[1].Cells[1].Value);
			// The copy holds new row objects, and its selected cell and row are those of the copy,
			// not of the source.
			Assert.NotSame(layout.Rows[1], copy.Rows[1]);
			Assert.Same(copy.Rows[1].Cells[1], copy.SelectedCells[0]);
			Assert.Same(copy.Rows[0], copy.SelectedRows[0]);
			Assert.Equal(System.Drawing.Color.Red, copy.RowStyleDefault.BackColor);
			Assert.Equal(System.Drawing.Color.Gray, copy.RowExpAreaStyleDefault.BackColor);

			// Reset empties the copy's row style, while the source layout's row style stays red.
			copy.Reset();
			Assert.True(copy.RowStyleDefault.BackColor.IsEmpty);
			Assert.Equal(System.Drawing.Color.Red, layout.RowStyleDefault.BackColor);
		}
	}
}
