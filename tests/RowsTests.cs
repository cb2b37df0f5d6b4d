using System;
using System.Reflection;
using System.Web.UI;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class RowsTests
	{
		internal static UltraWebGrid InitedGrid(int bands = 1)
		{
			var grid = TestGrid.Create();
			TestGrid.PageWith(grid);
			TestGrid.Invoke(grid, "OnInit", EventArgs.Empty);
			((IStateManager)grid.DisplayLayout).TrackViewState();
			while (grid.Bands.Count < bands)
				grid.Bands.Add(new UltraGridBand());
			return grid;
		}

		internal static UltraGridRow AddRow(RowsCollection rows, object key, params object[] values)
		{
			var row = new UltraGridRow();
			foreach (object value in values)
				row.Cells.Add(new UltraGridCell(value));
			row.DataKey = key;
			rows.Add(row, false, false);
			return row;
		}

		/// <summary>
		/// Picks the first method with this name and argument count, public or not. Argument types
		/// are not matched. Throws MissingMethodException when nothing fits.
		/// </summary>
		internal static object Call(object target, string method, params object[] args)
		{
			foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
				if (m.Name == method && m.GetParameters().Length == args.Length)
					return m.Invoke(target, args);
			throw new MissingMethodException(method);
		}

		/// <summary>The layout's view state, written and read back as the page would.</summary>
		internal static object LayoutState(UltraWebGrid grid)
		{
			// Serializing and deserializing makes the state prove it survives
			// ObjectStateFormatter, not just that it stays in memory.
			var formatter = new ObjectStateFormatter();
			return formatter.Deserialize(formatter.Serialize(((IStateManager)grid.DisplayLayout).SaveViewState()));
		}

		[Fact]
		public void RowLevelsAreTheOnesTheGridResolvesBack()
		{
			var grid = InitedGrid(2);
			AddRow(grid.Rows, 1, "a");
			var parent = AddRow(grid.Rows, 2, "b");
			AddRow(parent.Rows, 20, "x");
			var child = AddRow(parent.Rows, 21, "y");

			Assert.Same(grid.Bands[1], child.Band);
			Assert.Same(parent, child.ParentRow);
			// The level is the index path: parent at index 1, child at index 1. Passing true adds
			// a leading underscore.
			Assert.Equal("1_1", child.GetRowLevel());
			Assert.Equal("_1_1", child.GetRowLevel(true));
			Assert.Same(child, Call(grid, "ResolveRowLevel", "1_1"));
			Assert.Same(child, Call(grid, "ResolveRowLevel", "0_0", "2\u000421"));
			// "2" is past the two top rows and "1_2" past the two children; both give null rather
			// than throwing.
			Assert.Null(Call(grid, "ResolveRowLevel", "2"));
			Assert.Null(Call(grid, "ResolveRowLevel", "1_2"));
			// The child has one cell, so index 1 gives null.
			Assert.Null(child.Cells[1]);
		}

		[Fact]
		public void PageRowLevelCountsFromThePageAndResolvesToTheSameRow()
		{
			var grid = InitedGrid(2);
			for (int i = 0; i < 5; i++)
				AddRow(grid.Rows, i, "r" + i);
			var child = AddRow(grid.Rows[3].Rows, 30, "c");
			grid.DisplayLayout.EnableInternalRowsManagement = true;
			grid.DisplayLayout.Pager.AllowPaging = true;
			grid.DisplayLayout.Pager.PageSize = 2;
			grid.DisplayLayout.Pager.CurrentPageIndex = 2;

			string level = (string)Call(child, "GetPageRowLevel", grid.DisplayLayout);

			// Page 2 of size 2 holds rows 2 and 3. Row 3 is page row 1, so the child's level is
			// _1_0, and it resolves back to the same row without the underscore.
			Assert.Equal("_1_0", level);
			Assert.Same(child, Call(grid, "ResolveRowLevel", level.Substring(1)));
		}

		[Fact]
		public void LayoutViewStateRoundTripRebuildsRowsWithValuesKeysStateAndSelection()
		{
			var grid = InitedGrid(2);
			// A composite key as an object array must come back element for element.
			AddRow(grid.Rows, new object[] { 1, "x" }, "a", 1.5m, DBNull.Value);
			var parent = AddRow(grid.Rows, 2, "b", null, new DateTime(2020, 1, 2));
			parent.Expanded = true;
			var child = AddRow(parent.Rows, 21, "y");
			child.Hidden = true;
			child.Selected = true;
			child.Style.Height = System.Web.UI.WebControls.Unit.Pixel(40);
			grid.DisplayLayout.ActiveRow = child;

			object state = LayoutState(grid);
			var copy = InitedGrid();
			((IStateManager)copy.DisplayLayout).LoadViewState(state);
			// The active row is restored in a step of its own after the state is loaded.
			Call(copy.DisplayLayout, "RestoreActiveRow");

			Assert.Equal(2, copy.Rows.Count);
			Assert.Equal(new object[] { 1, "x" }, (object[])copy.Rows[0].DataKey);
			Assert.Equal(new object[] { "a", 1.5m, DBNull.Value }, new[] { copy.Rows[0].Cells[0].Value, copy.Rows[0].Cells[1].Value, copy.Rows[0].Cells[2].Value });
			UltraGridRow parentCopy = copy.Rows[1];
			Assert.True(parentCopy.Expanded);
			// Null and DBNull are kept apart through the round trip.
			Assert.Null(parentCopy.Cells[1].Value);
			Assert.Equal(new DateTime(2020, 1, 2), parentCopy.Cells[2].Value);
			UltraGridRow childCopy = parentCopy.Rows[0];
			Assert.Same(parentCopy, childCopy.ParentRow);
			Assert.Equal(21, childCopy.DataKey);
			Assert.Equal("y", childCopy.Cells[0].Value);
			Assert.True(childCopy.Hidden);
			Assert.True(childCopy.Selected);
			Assert.Equal(System.Web.UI.WebControls.Unit.Pixel(40), childCopy.Style.Height);
			Assert.Same(childCopy, copy.DisplayLayout.ActiveRow);
		}
	}
}
