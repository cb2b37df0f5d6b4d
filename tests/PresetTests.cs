/*
 * Checks saving and loading of whole layouts and of presets. SaveLayout's output is loaded into
 * another grid's layout, and its four flags leave styles, behaviours, columns or data out.
 * SavePreset writes either to a stream that LoadPreset reads back into another grid, or to a
 * writer whose text the test searches for what a preset keeps and leaves out.
 */
using System;
using System.Drawing;
using System.IO;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.Util.Serialization;
using Xunit;

namespace WebGrid.Tests
{
	public class PresetTests
	{
		/// <summary>
		/// The grid id becomes the layout name; the "other" grid below shows that LoadLayout keeps
		/// it.
		/// </summary>
		private static UltraWebGrid InitializedGrid(string id = "grid")
		{
			UltraWebGrid grid = TestGrid.Create(id);
			TestGrid.Invoke(grid, "OnInit", EventArgs.Empty);
			return grid;
		}

		/// <summary>A layout with a style, a setting, two bands with a column each, and a row with a child row.</summary>
		private static UltraGridLayout FullLayout()
		{
			UltraGridLayout lo = InitializedGrid().DisplayLayout;
			lo.RowStyleDefault.BackColor = Color.Red;
			lo.RowStyleDefault.Padding.Left = System.Web.UI.WebControls.Unit.Pixel(5);
			lo.RowsRange = 7;
			// A second band is added; each band gets one column, and the top row gets two cells
			// and one child row of two cells.
			lo.Bands.Add(new UltraGridBand());
			lo.Bands[0].Columns.Add(new UltraGridColumn { Key = "Id", HeaderText = "Number" });
			lo.Bands[1].Columns.Add(new UltraGridColumn { Key = "When" });
			UltraGridRow row = new UltraGridRow();
			lo.Rows.Add(row, false, false);
			row.Cells.Add(new UltraGridCell(5));
			// The cells hold an int, a byte array, a date and null, so the saved form must keep
			// each type.
			row.Cells.Add(new UltraGridCell(new byte[] { 1, 255 }));
			UltraGridRow child = new UltraGridRow();
			row.Rows.Add(child, false, false);
			child.Cells.Add(new UltraGridCell(new DateTime(2024, 2, 29)));
			child.Cells.Add(new UltraGridCell(null));
			return lo;
		}

		[Fact]
		public void LayoutSurvivesSaveAndLoad()
		{
			UltraGridLayout lo = InitializedGrid("other").DisplayLayout;
			// The loading layout keeps its own name "other" instead of taking the saved one.
			lo.LoadLayout(FullLayout().SaveLayout());

			Assert.Equal("other", lo.Name);
			Assert.Equal(Color.Red, lo.RowStyleDefault.BackColor);
			Assert.Equal(System.Web.UI.WebControls.Unit.Pixel(5), lo.RowStyleDefault.Padding.Left);
			Assert.Equal(7, lo.RowsRange);
			Assert.Equal(2, lo.Bands.Count);
			Assert.Equal("Number", lo.Bands[0].Columns.FromKey("Id").HeaderText);
			Assert.Equal("When", lo.Bands[1].Columns[0].Key);
			Assert.Equal(5, lo.Rows[0].Cells[0].Value);
			// Assert.Equal compares the byte arrays by content.
			Assert.Equal(new byte[] { 1, 255 }, lo.Rows[0].Cells[1].Value);
			Assert.Equal(new DateTime(2024, 2, 29), lo.Rows[0].Rows[0].Cells[0].Value);
			Assert.Null(lo.Rows[0].Rows[0].Cells[1].Value);
		}

		[Fact]
		public void EachFlagLeftOffLeavesItsPartOut()
		{
			UltraGridLayout full = FullLayout();
			UltraGridLayout noStyles = InitializedGrid().DisplayLayout, noBehaviors = InitializedGrid().DisplayLayout,
				noColumns = InitializedGrid().DisplayLayout, noData = InitializedGrid().DisplayLayout;
			// The flags run styles, behaviours, columns, data, as each layout's missing part below
			// shows.
			noStyles.LoadLayout(full.SaveLayout(false, true, true, true));
			noBehaviors.LoadLayout(full.SaveLayout(true, false, true, true));
			noColumns.LoadLayout(full.SaveLayout(true, true, false, true));
			noData.LoadLayout(full.SaveLayout(true, true, true, false));

			Assert.False(noStyles.HasRowStyleDefault);
			Assert.Equal(7, noStyles.RowsRange);
			Assert.NotEqual(7, noBehaviors.RowsRange);
			Assert.Equal(Color.Red, noBehaviors.RowStyleDefault.BackColor);
			// Without columns the second band is gone and band 0 has no columns, yet the row is
			// still loaded.
			Assert.Equal(1, noColumns.Bands.Count);
			Assert.Equal(0, noColumns.Bands[0].Columns.Count);
			Assert.Equal(1, noColumns.Rows.Count);
			Assert.Equal(0, noData.Rows.Count);
			Assert.Equal(2, noData.Bands.Count);
		}

		[Fact]
		public void PresetCarriesTheSettingsToAnotherGrid()
		{
			UltraWebGrid grid = InitializedGrid(), other = InitializedGrid();
			grid.Browser = BrowserLevel.Xml;
			grid.DisplayLayout.LoadOnDemand = LoadOnDemand.Xml;
			grid.DisplayLayout.HeaderStyleDefault.Font.Bold = true;
			grid.DisplayLayout.Pager.PageSize = 3;
			// The preset overwrites the other grid's RowsRange of 9, so it ends equal to the
			// source's.
			other.DisplayLayout.RowsRange = 9;
			MemoryStream stream = new MemoryStream();
			// PresetType.All carries the browser level along with the layout settings.
			grid.SavePreset(stream, "Blue", "A blue grid", PresetType.All);

			// The stream is rewound so LoadPreset reads from the start.
			stream.Position = 0;
			other.LoadPreset(stream, true);

			Assert.Equal(BrowserLevel.Xml, other.Browser);
			Assert.Equal(LoadOnDemand.Xml, other.DisplayLayout.LoadOnDemand);
			Assert.True(other.DisplayLayout.HeaderStyleDefault.Font.Bold);
			Assert.Equal(3, other.DisplayLayout.Pager.PageSize);
			Assert.Equal(grid.DisplayLayout.RowsRange, other.DisplayLayout.RowsRange);
		}

		[Fact]
		public void MaskKeepsDataAndIdsOutOfThePreset()
		{
			UltraWebGrid grid = InitializedGrid();
			grid.DataKeyField = "Id";
			grid.DisplayLayout.ClientSideEvents.InitializeLayoutHandler = "init";
			grid.DisplayLayout.NoDataMessage = "Nothing";
			StringWriter preset = new StringWriter();
			// The preset is written as text and searched. The no-data message is in it, while the
			// data key field, the grid's name and the client event handler name are not.
			grid.SavePreset(preset, "Plain", "", PresetType.All);

			Assert.Contains("NoDataMessage=\"Nothing\"", preset.ToString());
			Assert.DoesNotContain("DataKeyField", preset.ToString());
			Assert.DoesNotContain("Name=\"grid\"", preset.ToString());
			Assert.DoesNotContain("init", preset.ToString());
		}
	}
}
