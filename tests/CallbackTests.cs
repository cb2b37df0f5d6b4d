/*
 * Sends whole callback requests through the page and checks the text the grid answers. Grid fills
 * Store's static Table with five keyed people on each call and binds the grid to it through an
 * ObjectDataSource, so a test can inspect updates and deletes in the table afterwards. Callback
 * posts the argument as the callback parameter to the grid's page and returns the response, and
 * InOrder checks that expected fragments appear in sequence. The tests cover sort, more rows,
 * paging, update, delete, custom requests and a full page rendered for an XML-level browser.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class CallbackTests
	{
		/// <summary>What the ObjectDataSource selects from, updates and deletes in.</summary>
		public class Store
		{
			/// <summary>
			/// Static because ObjectDataSource creates its own Store instance; Rows.Find depends on
			/// the primary key that Grid sets.
			/// </summary>
			internal static DataTable Table;
			public DataView Select() { return Table.DefaultView; }
			public void Update(int Id, string Name) { Table.Rows.Find(Id)["Name"] = Name; }
			public void Delete(int Id) { Table.Rows.Find(Id).Delete(); }
		}

		/// <summary>A grid on a page, bound through an ObjectDataSource to five people keyed by Id.</summary>
		private static UltraWebGrid Grid()
		{
			Store.Table = new DataTable("People");
			Store.Table.Columns.Add("Id", typeof(int));
			Store.Table.Columns.Add("Name", typeof(string));
			Store.Table.PrimaryKey = new[] { Store.Table.Columns[0] };
			foreach (string name in new[] { "Cid", "Abe", "Eve", "Bo", "Dan" })
				Store.Table.Rows.Add(Store.Table.Rows.Count + 1, name);
			UltraWebGrid grid = TestGrid.Create();
			TestGrid.PageWith(grid);
			grid.Parent.Controls.Add(new ObjectDataSource { ID = "people", TypeName = typeof(Store).AssemblyQualifiedName,
				SelectMethod = "Select", UpdateMethod = "Update", DeleteMethod = "Delete" });
			grid.DataSourceID = "people";
			TestGrid.Invoke(grid, "OnInit", EventArgs.Empty);
			// Set after OnInit, so the rows in the answers carry their Id as DataKey.
			grid.Bands[0].DataKeyField = "Id";
			return grid;
		}

		/// <summary>The page's callback path: RaiseCallbackEvent with the argument, then GetCallbackResult.</summary>
		internal static string Callback(UltraWebGrid grid, string argument)
		{
			// The argument holds control characters, so it is URL-encoded; __CALLBACKID names the
			// grid as the callback target.
			return TestGrid.Request(grid.Page, "__EVENTTARGET=&__CALLBACKID=" + grid.UniqueID + "&__CALLBACKPARAM=" + HttpUtility.UrlEncode(argument));
		}

		/// <summary>Asserts that the parts come in this order; a bare name stands for that cell's content.</summary>
		private static void InOrder(string text, params string[] parts)
		{
			// Each search starts just past the previous match, so a part that is missing (-1) or
			// appears only earlier fails, with the part itself as the failure message.
			int at = -1;
			foreach (string part in parts)
			{
				// A part that starts with < or contains = is searched for as written; any other
				// part is wrapped as CDATA, e.g. Eve becomes <![CDATA[Eve]]>.
				int next = text.IndexOf(part.StartsWith("<") || part.Contains("=") ? part : "<![CDATA[" + part + "]]>", at + 1);
				Assert.True(next > at, part);
				at = next;
			}
		}

		[Fact]
		public void SortAnswersTheRowsInTheNewOrder()
		{
			string answer = Callback(Grid(), "Sort\u0001\u0002\u0002Name DESC");

			Assert.StartsWith("0|", answer);
			// Name DESC puts Eve (Id 3) first, so the first row's DataKey is 3.
			InOrder(answer, "<xml", "<Row level=\"0\" DataKey=\"3\">", "Eve", "Dan", "Cid", "Bo", "Abe", "</UltraWebGrid>");
			Assert.DoesNotContain("<table", answer);
		}

		[Fact]
		public void NeedMoreRowsAnswersEachCellOnceInTheClientsColumnOrder()
		{
			string answer = Callback(Grid(), "NeedMoreRows\u00013\u00023\u0002Name;Id");

			InOrder(answer, "<Row level=\"3\" DataKey=\"4\">", "Bo", "4", "</Cells>", "Dan", "5", "</Cells>");
			// The window holds Bo and Dan, each with two cells in the requested Name;Id order, so
			// exactly four cell elements appear.
			Assert.Equal(4, System.Text.RegularExpressions.Regex.Matches(answer, "<Cell[ >]").Count);
		}

		[Fact]
		public void WithInitializeDataSourceSortAnswersFromABindingMadeAfterItsParameters()
		{
			UltraWebGrid grid = Grid();
			// With DataSourceID cleared, the handler is the only source, and it assigns the table
			// while the callback is handled.
			grid.DataSourceID = "";
			grid.InitializeDataSource += (s, e) => grid.DataSource = Store.Table;

			string answer = Callback(grid, "Sort\u0001\u0002\u0002Name DESC");

			InOrder(answer, "<Row level=\"0\" DataKey=\"3\">", "Eve", "Dan", "Cid", "Bo", "Abe");
		}

		[Fact]
		public void PageAnswersTheAskedPageAndFiresPageIndexChanged()
		{
			UltraWebGrid grid = Grid();
			grid.DisplayLayout.Pager.AllowPaging = true;
			grid.DisplayLayout.Pager.PageSize = 2;
			string changed = null;
			grid.PageIndexChanged += (s, e) => changed = e.NewPageIndex + "/" + e.OldPageIndex;

			string answer = Callback(grid, "Page\u00012\u00011");

			Assert.Equal("2/1", changed);
			InOrder(answer, "Eve", "Bo", "CurrentPageIndex=\"2\"");
			// At two rows a page, page 2 holds Eve and Bo only; Cid (page 1) and Dan (page 3) must
			// not appear.
			Assert.DoesNotContain("[Cid]", answer);
			Assert.DoesNotContain("[Dan]", answer);
		}

		[Fact]
		public void UpdateRowWritesTheRowThroughTheDataSourceAndFiresUpdateRow()
		{
			UltraWebGrid grid = Grid();
			UltraGridRow updated = null;
			grid.UpdateRow += (s, e) => updated = e.Row;

			string answer = Callback(grid, "UpdateRow\u00010\u00020\u00021\u00022\u000250\u00021\u0004UpdateCell\u0006Name\u0002Ada");

			// The update reaches Store.Update through the ObjectDataSource and renames Abe (Id 2)
			// to Ada, and the answer echoes the new value.
			Assert.Equal("Ada", Store.Table.Rows.Find(2)["Name"]);
			Assert.Equal(2, updated.DataKey);
			Assert.Contains("[Ada]", answer);
		}

		[Fact]
		public void DeleteRowRemovesTheRowFromTheDataSource()
		{
			UltraWebGrid grid = Grid();
			UltraGridRow deleted = null;
			grid.DeleteRow += (s, e) => deleted = e.Row;

			Callback(grid, "DeleteRow\u00010\u00022\u00023\u00022");

			Assert.Equal(3, deleted.DataKey);
			// Rows.Add leaves rows in the Added state, so Delete removes Eve (Id 3) from the table
			// outright and the count drops to four.
			Assert.Null(Store.Table.Rows.Find(3));
			Assert.Equal(4, Store.Table.Rows.Count);
		}

		[Fact]
		public void CustomHandsItsTextToXmlHTTPRequestAndAnswersTheClientResponse()
		{
			UltraWebGrid grid = Grid();
			grid.XmlHTTPRequest += (s, e) =>
			{
				// Param carries the custom text, here "hello there", and whatever the handler puts
				// in ClientResponse is written into the answer.
				grid.ClientResponse.StatusMessage = "got " + e.Param;
				grid.ClientResponse.Tag = e.Type.ToString();
			};

			string answer = Callback(grid, "Custom\u0001hello there");

			Assert.Contains("<StatusMessage>got hello there</StatusMessage>", answer);
			Assert.Contains("<Tag>Custom</Tag>", answer);
		}

		[Fact]
		public void XmlBrowserPageHoldsTheXmlIslandWithTheRows()
		{
			UltraWebGrid grid = Grid();
			// At the XML browser level the page embeds the rows in an xml island, in the source's
			// order.
			grid.Browser = BrowserLevel.Xml;

			string page = TestGrid.Request(grid.Page, "");

			InOrder(page, "<xml id=\"grid_xml\">", "<Rows", "Cid", "Abe", "Eve", "Bo", "Dan");
		}
	}
}
