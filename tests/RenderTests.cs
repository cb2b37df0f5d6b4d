/*
 * Renders grids to HTML and checks the markup by substring and regex. The checks cover ids built
 * from the layout name, class names for layout styles, client script arrays, paging links, nested
 * child tables, image sources and per-type cell output. Small DataTable and DataSet builders
 * supply the data. Grid sets the source without binding so a test can set paging first, while
 * Bound binds at once. Two tests run a whole request through the example page instead.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class RenderTests
	{
		/// <summary>
		/// Rows have Id 1 to count and Name "Person" followed by the Id; a count of 0 gives an
		/// empty table.
		/// </summary>
		private static DataTable People(int count)
		{
			var table = new DataTable("People");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Name", typeof(string));
			for (int i = 1; i <= count; i++)
				table.Rows.Add(i, "Person" + i);
			return table;
		}

		/// <summary>Two parents, 1 and 2, and one child with its toy under the parent given.</summary>
		private static DataSet Family(int parentOfChild, string toy)
		{
			var data = new DataSet();
			DataTable parents = data.Tables.Add("Parents");
			parents.Columns.Add("Id", typeof(int));
			parents.Rows.Add(1);
			parents.Rows.Add(2);
			DataTable children = data.Tables.Add("Children");
			children.Columns.Add("ParentId", typeof(int));
			children.Columns.Add("Toy", typeof(string));
			children.Rows.Add(parentOfChild, toy);
			// The Toys relation joins Parents.Id to Children.ParentId, which gives the grid its
			// second band.
			data.Relations.Add("Toys", parents.Columns["Id"], children.Columns["ParentId"]);
			return data;
		}

		/// <summary>
		/// Leaves DataBind to the caller so settings such as paging can be made first.
		/// </summary>
		private static UltraWebGrid Grid(object source)
		{
			UltraWebGrid grid = TestGrid.Create();
			TestGrid.PageWith(grid);
			TestGrid.Invoke(grid, "OnInit", EventArgs.Empty);
			grid.DataSource = source;
			return grid;
		}

		private static UltraWebGrid Bound(object source)
		{
			UltraWebGrid grid = Grid(source);
			grid.DataBind();
			return grid;
		}

		private static string Render(UltraWebGrid grid)
		{
			var html = new StringWriter();
			grid.RenderControl(new HtmlTextWriter(html));
			return html.ToString();
		}

		private static int Count(string html, string pattern)
		{
			return Regex.Matches(html, pattern).Count;
		}

		[Fact]
		public void BoundTableRendersItsCellsHeadersIdsAndScriptArrays()
		{
			UltraWebGrid grid = Bound(People(2));
			grid.Bands[0].Columns[0].HeaderText = "Number";
			grid.Bands[0].Columns[1].HeaderText = "Full name";
			string html = Render(grid);
			string name = grid.DisplayLayout.Name;

			// Ids start with the layout name. Headers are c_band_column, rows r and an index, and
			// cells rc row_column, so the second row's Name cell is rc1_1.
			Assert.Contains("id='" + name + "_main'", html);
			Assert.Contains("id='G_" + name + "' bandNo='0'", html);
			Assert.Matches("<th id='" + name + "c_0_0'[^>]*>Number</th>", html);
			Assert.Matches("<th id='" + name + "c_0_1'[^>]*>Full name</th>", html);
			Assert.Matches("<tr id='" + name + "r1'", html);
			Assert.Matches("<td id='" + name + "rc1_1'[^>]*>Person2</td>", html);
			Assert.Contains("igtbl_" + name + "_Columns_0 = [", html);
			// Each column's script entry begins with its key and header text.
			Assert.Contains("[\"Id\",\"Number\",", html);
			Assert.Contains("igtbl_" + name + "_Events = [", html);
			Assert.Contains("<script type=\"text/javascript\" src=", html);
		}

		[Fact]
		public void RelatedTablesRenderChildRowsInANestedTable()
		{
			UltraWebGrid grid = Bound(Family(2, "Kite"));
			grid.DisplayLayout.ViewType = ViewType.Hierarchical;
			string html = Render(grid);
			string name = grid.DisplayLayout.Name;

			// Only parent 2 (index 1) has a child. Its hidden row rh_1 ends in a cell holding
			// table t_1 of band 1, and parent 1 gets no rh_0.
			Assert.Matches("<tr id='" + name + "rh_1'[^>]*hiddenRow='true'>\\s*(<td[^>]*>.*?</td>\\s*)*<td[^>]*>\\s*<table id='" + name + "t_1' bandNo='1'", html);
			// A child cell's id names the parent index, child index and column: 1_0_1.
			Assert.Matches("<td id='" + name + "rc1_0_1'[^>]*>Kite</td>", html);
			Assert.DoesNotContain(name + "rh_0", html);
			Assert.Contains("igtbl_" + name + "_Columns_1 = [", html);
		}

		[Fact]
		public void PagingRendersTheCurrentPageAlone()
		{
			// Paging is set before DataBind, which is why the unbound Grid is used.
			UltraWebGrid grid = Grid(People(5));
			grid.DisplayLayout.Pager.AllowPaging = true;
			grid.DisplayLayout.Pager.PageSize = 2;
			// With five people and a page size of 2, page index 2 shows Person3 and Person4 and
			// links to pages 1 and 3, so pages count from 1.
			grid.DisplayLayout.Pager.CurrentPageIndex = 2;
			grid.DataBind();
			string html = Render(grid);
			string name = grid.DisplayLayout.Name;

			Assert.Contains(">Person3<", html);
			Assert.Contains(">Person4<", html);
			Assert.DoesNotContain("Person1", html);
			Assert.DoesNotContain("Person5", html);
			Assert.Contains("<td id='" + name + "_pager'", html);
			Assert.Contains("igtbl_pageGrid('" + name + "',1);\">Prev</a>", html);
			Assert.Contains("igtbl_pageGrid('" + name + "',3);\">Next</a>", html);

			// In Xml a child row on the second page is counted within its parent alone.
			grid = Grid(Family(2, "Kite"));
			grid.DisplayLayout.Pager.AllowPaging = true;
			grid.DisplayLayout.Pager.PageSize = 1;
			grid.DisplayLayout.Pager.CurrentPageIndex = 2;
			grid.DisplayLayout.EnableInternalRowsManagement = true;
			grid.Browser = BrowserLevel.Xml;
			grid.DataBind();
			Assert.Contains("<Row level=\"0_0\"", Render(grid));
		}

		[Fact]
		public void LayoutStylesBecomeClassesOfTheirItems()
		{
			UltraWebGrid grid = Bound(People(2));
			string name = grid.DisplayLayout.Name;
			grid.DisplayLayout.RowStyleDefault.BackColor = Color.Red;
			grid.DisplayLayout.HeaderStyleDefault.Font.Bold = true;
			string html = Render(grid);

			// The row style becomes class name-ic and the header style name-hc; each cell carries
			// its class, with -ic followed by further classes.
			Assert.Matches("\\." + name + "-ic\\s*\\{[^}]*background-color:Red;", html);
			Assert.Matches("\\." + name + "-hc\\s*\\{[^}]*font-weight:bold;", html);
			Assert.Matches("<th id='" + name + "c_0_0' columnNo='0' class=\"" + name + "-hc\"", html);
			Assert.Matches("<td id='" + name + "rc0_0' class=\"" + name + "-ic ", html);
		}

		[Fact]
		public void NoRowsGivesTheNoDataMessage()
		{
			UltraWebGrid grid = Bound(People(0));
			grid.DisplayLayout.NoDataMessage = "Nothing here";
			string html = Render(grid);

			// With no rows only the message div renders, and no band table with a G_ id appears.
			Assert.Contains(">Nothing here</div>", html);
			Assert.DoesNotContain("G_", html);
		}

		[Fact]
		public void ImagesComeFromTheAssemblyOrTheDirectoryAndCellsRenderAsTheirColumnTypes()
		{
			var data = new DataSet();
			DataTable items = data.Tables.Add("Items");
			items.Columns.Add("Id", typeof(int));
			items.Columns.Add("Done", typeof(bool));
			items.Columns.Add("Link", typeof(string));
			items.Columns.Add("Price", typeof(decimal));
			items.Rows.Add(1, true, "http://127.0.0.1/a", 2.5m);
			items.Rows.Add(2, false, null, null);
			DataTable parts = data.Tables.Add("Parts");
			parts.Columns.Add("ItemId", typeof(int));
			parts.Rows.Add(1);
			data.Relations.Add("ItemParts", items.Columns["Id"], parts.Columns["ItemId"]);
			UltraWebGrid grid = Bound(data);
			grid.DisplayLayout.ViewType = ViewType.Hierarchical;
			// Without an image directory, image sources point to WebResource.axd.
			Assert.Matches("src=['\"]WebResource.axd\\?d=", Render(grid));
			// After ImageDirectory is set to "~/pics", the expand image resolves to
			// /pics/ig_tblPlus.gif.
			grid.DisplayLayout.ImageUrls.ImageDirectory = "~/pics";
			ColumnsCollection columns = grid.Bands[0].Columns;
			columns[1].Type = ColumnType.CheckBox;
			columns[2].Type = ColumnType.HyperLink;
			columns[3].Format = "0.00";
			columns[3].NullText = "none";
			columns[0].Type = ColumnType.DropDownList;
			columns[0].ValueList.ValueListItems.Add(new ValueListItem { DataValue = 1, DisplayText = "One" });
			columns[0].ValueList.ValueListItems.Add(new ValueListItem());
			columns[0].NullText = "nil";

			string html = Render(grid);

			// Quotes are made single first, so either quoting of the src attribute matches.
			Assert.Contains("src='/pics/ig_tblPlus.gif'", html.Replace('"', '\''));
			// In the first row the checkbox column renders a checked input for true, and the
			// hyperlink column renders an anchor. The price formatted with "0.00" gives 2.50. The
			// second row's null price gives the NullText "none".
			Assert.Contains("<input type='checkbox' checked='checked' />", html);
			Assert.Contains("<a href=\"http://127.0.0.1/a\">http://127.0.0.1/a</a>", html);
			Assert.Contains(">2.50</td>", html);
			Assert.Contains(">none</td>", html);
			// The value list goes to script as pairs of data value and text, and the empty item
			// gives two empty strings.
			Assert.Contains("[\"1\",\"One\"],[\"\",\"\"]]", html);
		}

		[Fact]
		public void RowNumbersRunThroughTheGridOrRestartInEachIsland()
		{
			foreach (RowNumbering numbering in new[] { RowNumbering.Continuous, RowNumbering.ByDataIsland })
			{
				UltraWebGrid grid = Bound(Family(1, "Kite"));
				grid.DisplayLayout.ViewType = ViewType.Hierarchical;
				grid.DisplayLayout.RowSelectorsDefault = RowSelectors.Yes;
				grid.DisplayLayout.AllowRowNumberingDefault = numbering;
				string name = grid.DisplayLayout.Name;

				string html = Render(grid);

				// The child sits under the first parent. Continuous numbering gives 1, then 2 for
				// the child, then 3 for the second parent. By island the child restarts at 1 and
				// the second parent is 2.
				string child = numbering == RowNumbering.Continuous ? "2" : "1";
				Assert.Matches("<td id='" + name + "l0_0'[^>]*>" + child + "</td>", html);
				Assert.Matches("<td id='" + name + "l1'[^>]*>" + (numbering == RowNumbering.Continuous ? "3" : "2") + "</td>", html);
			}
		}

		[Fact]
		public void BoundBandsAreKeyedByTheirTablesSoTheAddNewBoxNamesThem()
		{
			string html = TestGrid.Request(TestGrid.OnPage(g => { g.DisplayLayout.AllowAddNewDefault = AllowAddNew.Yes; g.DisplayLayout.AddNewBox.Hidden = false; }).Page, "");

			// Each band's add-new box shows the band's key, taken from its bound table's name.
			Assert.Matches("_addBox_0'[^>]* value=\"Fruit\"", html);
			Assert.Matches("_addBox_1'[^>]* value=\"Orders\"", html);
		}

		[Fact]
		public void InitializeFooterLetsTheHandlerCaptionTheFootersOfEachBandThatShowsThem()
		{
			var bands = new System.Collections.Generic.List<int>();
			UltraWebGrid grid = TestGrid.OnPage(g => g.DisplayLayout.ColFootersVisibleDefault = ShowMarginInfo.Yes);
			grid.InitializeFooter += (s, e) =>
			{
				bands.Add(e.Band.Index);
				e.Band.Columns[1].FooterText = "Caption " + e.Band.Index;
			};

			string html = TestGrid.Request(grid.Page, "");

			// The handler runs once for each band that shows footers, band 0 then band 1, and its
			// caption lands in footer cell f_band_column.
			Assert.Equal(new[] { 0, 1 }, bands);
			Assert.Matches("f_0_1'[^>]*>Caption 0</td>", html);
		}
	}
}
