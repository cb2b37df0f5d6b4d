/*
 * Exercises how the grid binds data. Each test builds a grid through Grid, which runs OnInit
 * before setting the source. It then calls DataBind or passes a callback argument through
 * Callback, and checks the resulting columns, rows, keys and events. The sources covered are a
 * DataTable, a DataSet with relations, a plain object array and an ObjectDataSource found by
 * DataSourceID. In the callback tests, paging, sorting, load-on-demand and custom requests bind
 * only what each request asks for. PeopleStore keeps its rows and the last update in static
 * fields, so a test that uses it assigns People before binding.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class BindingTests
	{
		public class Person
		{
			public int Id { get; set; }
			public string Name { get; set; }
			/// <summary>
			/// Born is nullable, yet the object-binding test expects its column's DataType to read
			/// System.DateTime.
			/// </summary>
			public DateTime? Born { get; set; }
		}

		/// <summary>The object an ObjectDataSource selects from and updates.</summary>
		public class PeopleStore
		{
			/// <summary>
			/// Static because ObjectDataSource creates its own PeopleStore instance from TypeName,
			/// so the test can reach the data only through the type.
			/// </summary>
			internal static List<Person> People;
			/// <summary>
			/// Holds "Id:Name" from the last Update call, e.g. "2:Rob" after the write-back test.
			/// </summary>
			internal static string Updated;
			public IEnumerable<Person> Select() { return People; }
			/// <summary>
			/// The parameter names match the bound field names, which is how ObjectDataSource
			/// passes a row's key and values to this method.
			/// </summary>
			public void Update(int Id, string Name, DateTime? Born) { Updated = Id + ":" + Name; }
		}

		/// <summary>
		/// Always gives an int Id column and a string Name column; with no rows the table still has
		/// both columns, which the empty-table test counts.
		/// </summary>
		private static DataTable People(params object[][] rows)
		{
			var table = new DataTable("People");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Name", typeof(string));
			foreach (object[] row in rows)
				table.Rows.Add(row);
			return table;
		}

		private static DataTable Five()
		{
			return People(new object[] { 1, "e" }, new object[] { 2, "d" }, new object[] { 3, "c" }, new object[] { 4, "b" }, new object[] { 5, "a" });
		}

		/// <summary>
		/// OnInit runs before DataSource is assigned, as in a page lifecycle; a null source leaves
		/// binding to DataSourceID or an InitializeDataSource handler.
		/// </summary>
		private static UltraWebGrid Grid(object source = null)
		{
			UltraWebGrid grid = TestGrid.Create();
			TestGrid.PageWith(grid);
			TestGrid.Invoke(grid, "OnInit", EventArgs.Empty);
			grid.DataSource = source;
			return grid;
		}

		/// <summary>
		/// Reads one cell from every row in row order, so an assertion can compare a whole column
		/// at once.
		/// </summary>
		private static object[] Values(RowsCollection rows, int cell)
		{
			return Enumerable.Range(0, rows.Count).Select(i => rows[i].Cells[cell].Value).ToArray();
		}

		private static void Callback(UltraWebGrid grid, string argument)
		{
			// Calls the grid's callback handler by name with the raw argument, with no page
			// request around it; CallbackTests.Callback is used instead where the answer text
			// matters.
			TestGrid.Invoke(grid, "RaiseCallbackEventHandler", argument);
		}

		[Fact]
		public void DataTableGivesBoundColumnsRowsKeysAndTheInitializeEvents()
		{
			// The DBNull in Bob's Name is expected to come back as a null cell value.
			DataTable table = People(new object[] { 1, "Ann" }, new object[] { 2, DBNull.Value });
			UltraWebGrid grid = Grid(table);
			grid.Bands[0].DataKeyField = "Id";
			var raised = new List<string>();
			grid.InitializeBand += (s, e) => raised.Add("band" + e.Band.Index);
			grid.InitializeLayout += (s, e) => raised.Add("layout");
			grid.InitializeRow += (s, e) => raised.Add("row" + e.Row.Cells[0].Value);

			grid.DataBind();

			UltraGridColumn name = grid.Columns[1];
			Assert.Equal(new[] { "Id", "Name" }, new[] { grid.Columns[0].Key, name.Key });
			Assert.True(name.IsBound);
			Assert.Equal("Name", name.BaseColumnName);
			Assert.Equal("System.Int32", grid.Columns[0].DataType);
			Assert.Equal(new object[] { "Ann", null }, Values(grid.Rows, 1));
			Assert.Equal(2, grid.Rows[1].DataKey);
			// Band initialization comes before layout initialization, and InitializeRow fires once
			// per row in source order.
			Assert.Equal(new[] { "band0", "layout", "row1", "row2" }, raised);
		}

		[Fact]
		public void DataSetGivesOneBandPerTableDownTheRelationsFromTheDataMember()
		{
			var set = new DataSet();
			DataTable orders = set.Tables.Add("Orders");
			orders.Columns.Add("PersonId", typeof(int));
			orders.Columns.Add("Item", typeof(string));
			DataTable people = People(new object[] { 1, "Ann" }, new object[] { 2, "Bob" });
			set.Tables.Add(people);
			set.Relations.Add("PersonOrders", people.Columns["Id"], orders.Columns["PersonId"]);
			orders.Rows.Add(2, "pen");
			orders.Rows.Add(2, "ink");
			UltraWebGrid grid = Grid(set);
			// DataMember makes People the root band even though Orders was added to the set first;
			// Orders becomes band 1 through the PersonOrders relation.
			grid.DataMember = "People";

			grid.DataBind();

			Assert.Equal(2, grid.Bands.Count);
			Assert.Equal("Orders", grid.Bands[1].BaseTableName);
			Assert.Equal(new object[] { 1, 2 }, Values(grid.Rows, 0));
			// Ann (Id 1) has no orders, so her child collection exists but is empty.
			Assert.Equal(0, grid.Rows[0].Rows.Count);
			RowsCollection children = grid.Rows[1].Rows;
			Assert.Same(grid.Bands[1], children.Band);
			Assert.Equal(new object[] { "pen", "ink" }, Values(children, 1));
		}

		[Fact]
		public void ObjectsGiveTheirPublicPropertiesAsColumns()
		{
			var born = new DateTime(1990, 5, 1);
			UltraWebGrid grid = Grid(new[] { new Person { Id = 7, Name = "Ann", Born = born } });

			grid.DataBind();

			// Public properties become columns in declaration order, giving Id, Name, Born.
			Assert.Equal(new[] { "Id", "Name", "Born" }, Enumerable.Range(0, 3).Select(i => grid.Columns[i].Key));
			Assert.Equal("System.DateTime", grid.Columns[2].DataType);
			Assert.Equal(new object[] { 7, "Ann", born }, Enumerable.Range(0, 3).Select(i => grid.Rows[0].Cells[i].Value));
		}

		[Fact]
		public void DataSourceIdSelectsThroughTheViewThatUpdatesWriteBackTo()
		{
			PeopleStore.People = new List<Person> { new Person { Id = 1, Name = "Ann" }, new Person { Id = 2, Name = "Bob" } };
			UltraWebGrid grid = Grid();
			// TypeName and the method names let ObjectDataSource call PeopleStore.Select and
			// Update; the control is added to the grid's parent so that DataSourceID can find it
			// by ID.
			var source = new ObjectDataSource { ID = "people", TypeName = typeof(PeopleStore).AssemblyQualifiedName, SelectMethod = "Select", UpdateMethod = "Update" };
			grid.Parent.Controls.Add(source);
			grid.DataSourceID = "people";
			grid.Bands[0].DataKeyField = "Id";

			grid.DataBind();
			Assert.Equal(new object[] { "Ann", "Bob" }, Values(grid.Rows, 1));
			UltraGridRow bob = grid.Rows[1];
			bob.Cells[1].Value = "Rob";

			// UpdateDBRow sends Bob's key and his changed cell through the data source's Update,
			// which leaves "2:Rob".
			Assert.True(grid.UpdateDBRow(bob));
			Assert.Equal("2:Rob", PeopleStore.Updated);
		}

		[Fact]
		public void DeclaredColumnsAloneAreFilledWithoutAutoGeneration()
		{
			UltraWebGrid grid = Grid(People(new object[] { 1, "Ann" }));
			// With auto-generation off, only the three declared columns exist. Name binds by its
			// key, Ident binds through BaseColumnName Id, and Note matches no field, so it stays
			// unbound with a null value.
			grid.DisplayLayout.AutoGenerateColumns = false;
			grid.Columns.Add(new UltraGridColumn { Key = "Name" });
			grid.Columns.Add(new UltraGridColumn { Key = "Ident", BaseColumnName = "Id" });
			grid.Columns.Add(new UltraGridColumn { Key = "Note" });

			grid.DataBind();

			Assert.Equal(3, grid.Columns.Count);
			Assert.Equal(new object[] { "Ann", 1, null }, Enumerable.Range(0, 3).Select(i => grid.Rows[0].Cells[i].Value));
			Assert.False(grid.Columns[2].IsBound);
		}

		[Fact]
		public void EmptyTableGivesNoRowsAndAKeyFieldNamingNoColumnGivesNoKey()
		{
			UltraWebGrid empty = Grid(People());
			empty.DataBind();
			UltraWebGrid keyless = Grid(People(new object[] { 1, "Ann" }));
			// Code names no column, so the row binds with a null DataKey instead of failing.
			keyless.Bands[0].DataKeyField = "Code";
			keyless.DataBind();

			Assert.Equal(2, empty.Columns.Count);
			Assert.Equal(0, empty.Rows.Count);
			Assert.Null(keyless.Rows[0].DataKey);
		}

		[Fact]
		public void CompositeKeysBindAsArraysAndTheClientsKeysAndCellsComeBackTyped()
		{
			DataTable table = People(new object[] { 1, "Ann" });
			table.Columns.Add("When", typeof(DateTime));
			UltraWebGrid grid = Grid(table);
			// A comma-separated key list gives each row an object array of those fields' values in
			// order, here { 1, "Ann" }.
			grid.Bands[0].DataKeyField = "Id,Name";
			XmlHTTPRequestEventArgs request = null;
			// The handler keeps the event arguments, so the parsed key and row can be checked
			// after the callback.
			grid.XmlHTTPRequest += (s, e) => { request = e; e.Cancel = true; };
			grid.DataBind();
			object[] bound = (object[])grid.Rows[0].DataKey;
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// Under de-DE the client's date text 3/4/2005 is still expected to read as 4 March
			// 2005, month first. The finally block restores the thread culture so other tests are
			// unaffected.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Callback(grid, "UpdateRow\u00010\u00020\u00020\u00021\u0007Ann\u000250\u00021\u0004CellValues\u0006When\u00052\u00053/4/2005");
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}

			Assert.Equal(new object[] { 1, "Ann" }, bound);
			Assert.Equal(new object[] { 1, "Ann" }, (object[])request.DataKey);
			// Cells[2] is the When column, which was added after the helper's two columns.
			Assert.Equal(new DateTime(2005, 3, 4), ((UltraGridRow)request.Param).Cells[2].Value);
		}

		[Fact]
		public void SortCallbackBindsColumnsOnlyThenRowsInTheClientsOrder()
		{
			DataTable table = People(new object[] { 1, "b" }, new object[] { 2, "a" }, new object[] { 3, "b" });
			UltraWebGrid grid = Grid(table);
			int layouts = 0;
			UltraGridColumn sorted = null;
			grid.InitializeLayout += (s, e) => layouts++;
			// No rows are bound yet inside the handler: a sort callback binds the columns first
			// and binds the rows only after the request event.
			grid.XmlHTTPRequest += (s, e) => { sorted = e.Column; Assert.Equal(0, grid.Rows.Count); };

			// Name DESC,Id orders by name descending, then by Id, giving Ids 1, 3, 2 (b/1, b/3,
			// a/2).
			Callback(grid, "Sort\u0001\u0002\u0002Name DESC,Id");

			Assert.Same(grid.Columns[0], sorted);
			// Layout is initialized only once across the column pass and the row pass.
			Assert.Equal(1, layouts);
			Assert.Equal(2, grid.Columns.Count);
			Assert.Equal(new object[] { 1, 3, 2 }, Values(grid.Rows, 0));
		}

		[Fact]
		public void PagesAndLoadOnDemandWindowsBindTheirRows()
		{
			UltraWebGrid paged = Grid(Five());
			paged.DisplayLayout.Pager.AllowPaging = true;
			paged.DisplayLayout.Pager.PageSize = 2;
			// Five rows at two per page give three pages, and the last page holds only the fifth
			// row, Id 5.
			Callback(paged, "Page\u00013\u00011");
			UltraWebGrid managed = Grid(Five());
			managed.DisplayLayout.Pager.AllowPaging = true;
			managed.DisplayLayout.Pager.PageSize = 2;
			// With internal rows management, DataBind keeps all five rows even though paging is
			// on.
			managed.DisplayLayout.EnableInternalRowsManagement = true;
			managed.DataBind();
			UltraWebGrid window = Grid(Five());
			// RowsRange 2 limits a more-rows window to two rows; the window returned holds Ids 2
			// and 3.
			window.DisplayLayout.RowsRange = 2;
			Callback(window, "NeedMoreRows\u00011\u00021");

			Assert.Equal(new object[] { 5 }, Values(paged.Rows, 0));
			Assert.Equal(3, paged.DisplayLayout.Pager.PageCount);
			Assert.Equal(5, managed.Rows.Count);
			Assert.Equal(new object[] { 2, 3 }, Values(window.Rows, 0));
		}

		[Fact]
		public void ExpandingARowOnDemandBindsItsChildrenFilteredBySqlWhere()
		{
			var set = new DataSet();
			DataTable people = People(new object[] { 1, "Ann" }, new object[] { 2, "Bob" });
			set.Tables.Add(people);
			DataTable orders = set.Tables.Add("Orders");
			orders.Columns.Add("PersonId", typeof(int));
			orders.Columns.Add("Item", typeof(string));
			set.Relations.Add(people.Columns["Id"], orders.Columns["PersonId"]);
			orders.Rows.Add(1, "cap");
			orders.Rows.Add(2, "pen");
			orders.Rows.Add(2, "ink");
			orders.Rows.Add(2, "pad");
			UltraWebGrid grid = Grid(set);
			grid.DataBind();

			// The load-on-demand request filters Bob's pen, ink and pad with the where text and
			// orders them by Item, which leaves pad, then pen.
			Callback(grid, "LODXml\u00011\u0002Item <> 'ink'\u0002Item");

			// After the request, the grid's Rows is the child collection of the second band.
			Assert.Same(grid.Bands[1], grid.Rows.Band);
			Assert.Equal(new object[] { "pad", "pen" }, Values(grid.Rows, 1));
		}

		[Fact]
		public void HandledInitializeDataSourceBindsTheSourceItsHandlerSet()
		{
			UltraWebGrid grid = Grid();
			// Without DataSource or DataSourceID, the custom callback raises InitializeDataSource
			// and binds whatever source the handler sets.
			grid.InitializeDataSource += (s, e) => grid.DataSource = Five();

			Callback(grid, "Custom\u0001x");

			Assert.Equal(5, grid.Rows.Count);
		}

		[Fact]
		public void ExamplePageDataBindsIntoTheGridOnLoad()
		{
			UltraWebGrid grid = Grid();
			ExampleData.Bind(grid);

			// Binding happens during OnLoad. The asserts expect two top rows, Apple and Pear, two
			// children under the first row and two pages.
			TestGrid.Invoke(grid, "OnLoad", EventArgs.Empty);

			Assert.Equal(new object[] { "Apple", "Pear" }, Values(grid.Rows, 1));
			Assert.Equal(2, grid.Rows[0].Rows.Count);
			Assert.Equal(2, grid.DisplayLayout.Pager.PageCount);
		}

		[Fact]
		public void NeedMoreRowsAnswersChildRowsUnderTheLevelsOfTheirParents()
		{
			var set = new DataSet();
			DataTable people = People(new object[] { 1, "Ann" }, new object[] { 2, "Bob" }, new object[] { 3, "Cy" });
			set.Tables.Add(people);
			DataTable orders = set.Tables.Add("Orders");
			orders.Columns.Add("PersonId", typeof(int));
			orders.Columns.Add("Item", typeof(string));
			set.Relations.Add(people.Columns["Id"], orders.Columns["PersonId"]);
			orders.Rows.Add(3, "ink");
			UltraWebGrid grid = TestGrid.Create();
			TestGrid.PageWith(grid);
			grid.DataSource = set;
			grid.DisplayLayout.RowsRange = 2;

			// With RowsRange 2 the answer covers Bob and Cy, and Cy's order is written as a child
			// row whose level 2_0 nests under Cy's level 2.
			string answer = CallbackTests.Callback(grid, "NeedMoreRows\u00011\u00021");

			// Newlines are removed so that the lazy .*? patterns can match across the XML lines.
			Assert.Matches("<Row level=\"2\">.*?Cy.*?<Row level=\"2_0\">.*?ink", answer.Replace("\n", ""));
		}
	}
}
