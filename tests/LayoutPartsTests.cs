/*
 * Exercises two layout behaviours through non-public grid members reached by reflection. The first
 * test carries a grid's view state through ObjectStateFormatter into a second grid. It then checks
 * that styles, pager, images, client events, bands and rows all come back. The second test reads
 * the merged row selector style to show which settings it takes from the header style and which
 * stay its own.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class LayoutPartsTests
	{
		/// <summary>
		/// Creates a grid, runs its OnInit by reflection as a page would, and returns its
		/// DisplayLayout; the layout's Grid property leads back to that grid.
		/// </summary>
		private static UltraGridLayout InitializedLayout()
		{
			var grid = TestGrid.Create();
			TestGrid.Invoke(grid, "OnInit", EventArgs.Empty);
			return grid.DisplayLayout;
		}

		/// <summary>
		/// Invokes a non-public instance method of UltraWebGrid by name, which is how
		/// TrackViewState, SaveViewState and LoadViewState are reached; GetMethod returns null for
		/// an unknown name, so a misspelt name ends in a NullReferenceException, not a failed
		/// assertion.
		/// </summary>
		private static object GridState(UltraWebGrid grid, string method, params object[] args)
		{
			return typeof(UltraWebGrid).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, args);
		}

		[Fact]
		public void GridViewStateCarriesTheLayoutsStylesPagerImagesEventsBandsAndRows()
		{
			UltraGridLayout source = InitializedLayout();
			// Tracking begins before any setting so the settings are recorded; an ASP.NET state
			// bag keeps only values changed while tracking.
			GridState(source.Grid, "TrackViewState");
			var table = new System.Data.DataTable();
			table.Columns.Add("Name", typeof(string));
			table.Rows.Add("kept");
			source.Grid.DataSource = table;
			source.Grid.DataBind();
			source.ClientSideEvents.CellClickHandler = "onCell";
			source.HeaderStyleDefault.BackColor = Color.Navy;
			source.HeaderStyleDefault.Padding.Left = Unit.Pixel(3);
			source.HeaderStyleDefault.BorderDetails.ColorTop = Color.Red;
			source.FrameStyle.Font.Bold = true;
			source.FixedHeaderStyleDefault.BackColor = Color.Teal;
			source.Pager.AllowPaging = true;
			source.Pager.PageSize = 25;
			source.Pager.CurrentPageIndex = 3;
			source.Pager.Style.ForeColor = Color.Green;
			source.GroupByBox.BandLabelStyle.CssClass = "label";
			source.AddNewRowDefault.Visible = AddNewRowVisible.Yes;
			source.ImageUrls.ImageDirectory = "~/images";

			// The saved state goes through a string and back, as it does between requests, so any
			// part that ObjectStateFormatter cannot handle fails here.
			var formatter = new ObjectStateFormatter();
			string saved = formatter.Serialize(GridState(source.Grid, "SaveViewState"));
			// A second, separately initialised grid stands in for the next request.
			UltraGridLayout target = InitializedLayout();
			GridState(target.Grid, "LoadViewState", formatter.Deserialize(saved));

			Assert.Equal(Color.Navy, target.HeaderStyleDefault.BackColor);
			Assert.Equal(Unit.Pixel(3), target.HeaderStyleDefault.Padding.Left);
			Assert.Equal(Color.Red, target.HeaderStyleDefault.BorderDetails.ColorTop);
			Assert.True(target.FrameStyle.Font.Bold);
			Assert.Equal(Color.Teal, target.FixedHeaderStyleDefault.BackColor);
			Assert.True(target.Pager.AllowPaging);
			Assert.Equal(25, target.Pager.PageSize);
			Assert.Equal(3, target.Pager.CurrentPageIndex);
			Assert.Equal(Color.Green, target.Pager.Style.ForeColor);
			Assert.Equal("label", target.GroupByBox.BandLabelStyle.CssClass);
			Assert.Equal(AddNewRowVisible.Yes, target.AddNewRowDefault.VisibleResolved);
			// The directory comes back with a trailing slash added to "~/images".
			Assert.Equal("~/images/", target.ImageUrls.ImageDirectory);
			Assert.Equal("onCell", target.ClientSideEvents.CellClickHandler);
			// Band columns and row values come back from view state alone, with no second DataBind
			// on the target.
			Assert.Equal("Name", target.Bands[0].Columns[0].Key);
			Assert.Equal("kept", target.Rows[0].Cells[0].Value);
		}

		[Fact]
		public void RowSelectorStyleKeepsItsOwnSettingsAndTakesOnlyTheNamedOnesFromTheHeader()
		{
			// A bare layout with no grid or OnInit is enough for the merged style.
			var layout = new UltraGridLayout();
			layout.RowSelectorStyleDefault.BackColor = Color.Silver;
			GridItemStyle header = layout.HeaderStyleDefault;
			header.BackColor = Color.Navy;
			header.ForeColor = Color.White;
			header.Height = Unit.Pixel(30);
			header.Padding.Top = Unit.Pixel(4);
			header.BorderDetails.WidthLeft = Unit.Pixel(2);

			// RowSelectorStyleMerged is non-public and read by reflection. The row selector's own
			// Silver back colour beats the header's Navy. ForeColor White and left border width
			// 2px come from the header. The header's Height and Padding are not taken.
			var merged = (GridItemStyle)typeof(UltraGridLayout).GetProperty("RowSelectorStyleMerged", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(layout);

			Assert.Equal(Color.Silver, merged.BackColor);
			Assert.Equal(Color.White, merged.ForeColor);
			Assert.Equal(Unit.Pixel(2), merged.BorderDetails.WidthLeft);
			Assert.True(merged.Height.IsEmpty);
			Assert.True(merged.Padding.IsEmpty());
		}
	}
}
