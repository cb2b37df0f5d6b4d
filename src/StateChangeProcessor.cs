using System;
using System.Collections;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Applies the posted data changes (Add, Update, Delete) to the rows the grid rebuilt from view
	/// state and raises their cell and row events. Levels name the rows as rendered, an added row
	/// following the rendered rows of its collection; so the rows are added first, the cells then
	/// take their values, the added rows are announced, and the deleted rows go last.
	/// </summary>
	public class StateChangeProcessor
	{
		private UltraWebGrid grid;
		private StateChanges stateChanges;
		private bool fireEvents;
		private ArrayList changedRows = new ArrayList();
		private ArrayList oldChangedRows = new ArrayList();
		private UltraGridRow firstRowOnNextPage;

		internal StateChangeProcessor(UltraWebGrid grid, StateChanges stateChanges, bool fireEvents)
		{
			this.grid = grid;
			this.stateChanges = stateChanges;
			this.fireEvents = fireEvents;
		}

		/// <summary>The added and updated rows, for the grid to write.</summary>
		internal ArrayList ChangedRows
		{
			get { return changedRows; }
		}

		/// <summary>Copies of the changed rows' cell values as they were, by the same index.</summary>
		internal ArrayList OldChangedRows
		{
			get { return oldChangedRows; }
		}

		/// <summary>When set, top-level rows are added before it (the end of the current page).</summary>
		internal UltraGridRow FirstRowOnNextPage
		{
			set { firstRowOnNextPage = value; }
		}

		internal void ProcessChanges()
		{
			StateChangeType[] passes = { StateChangeType.Add, StateChangeType.Update, StateChangeType.Add, StateChangeType.Delete };
			for (int pass = 0; pass < passes.Length; pass++)
				for (int i = 0; i < stateChanges.Count; i++)
				{
					StateChange change = stateChanges[i];
					if (change.Operation != passes[pass])
						continue;
					grid.gridUpdated = true;
					if (pass == 0)
						AddRow(change);
					else if (pass == 1)
						UpdateCell(change);
					else if (pass == 2)
						AnnounceRow((UltraGridRow)change.Target);
					else
						DeleteRow((UltraGridRow)change.Target);
				}
		}

		private void AddRow(StateChange change)
		{
			int at = change.Level.LastIndexOf('_');
			UltraGridRow parent = at < 0 ? null : grid.ResolveRowLevel(change.Level.Substring(0, at));
			RowsCollection rows = parent == null ? grid.Rows : parent.Rows;
			UltraGridRow row = new UltraGridRow();
			if (firstRowOnNextPage != null && parent == null)
				rows.Insert(firstRowOnNextPage.Index, row, false);
			else
				rows.Add(row, false, true);
			row.setParentCollection(rows);
			while (row.Cells.Count < rows.Band.Columns.Count)
				row.Cells.Add();
			Track(row);
			row.DataChanged = DataChanged.Added;
			change.Target = row;
		}

		private void UpdateCell(StateChange change)
		{
			UltraGridCell cell = (UltraGridCell)(change.Target ?? (change.Target = grid.ResolveCellLevel(change.Level)));
			if (cell == null)
				return;
			if (Track(cell.Row))
				cell.Row.DataChanged = DataChanged.Modified;
			object old = cell.Value;
			grid.SetCellValue(cell, change.Text, UltraWebGrid.USCulture);
			cell.DataChanged = true;
			if (fireEvents)
			{
				grid.OnUpdateCell(cell, old);
				if (grid.OnUpdateCellBatch(cell))
					cell.Value = old;
			}
		}

		private void AnnounceRow(UltraGridRow row)
		{
			if (fireEvents && (grid.OnAddRow(row) || grid.OnAddRowBatch(row)))
			{
				Untrack(row);
				row.ParentCollection.Remove(row);
			}
		}

		private void DeleteRow(UltraGridRow row)
		{
			if (row == null || fireEvents && (!grid.OnDeleteRow(row, row.Index) || grid.OnDeleteRowBatch(row)))
				return;
			Untrack(row);
			grid.DeleteDBRow(row);
			row.ParentCollection.Remove(row);
		}

		/// <summary>Keeps the row and a copy of its cell values; true when the row was not kept yet.</summary>
		private bool Track(UltraGridRow row)
		{
			if (changedRows.Contains(row))
				return false;
			UltraGridRow oldRow = new UltraGridRow();
			oldRow.setParentCollection(row.ParentCollection);
			for (int k = 0; k < row.Cells.Count; k++)
			{
				oldRow.Cells.Add();
				oldRow.Cells[k].Value = row.Cells[k].Value;
			}
			changedRows.Add(row);
			oldChangedRows.Add(oldRow);
			return true;
		}

		private void Untrack(UltraGridRow row)
		{
			int k = changedRows.IndexOf(row);
			if (k < 0)
				return;
			changedRows.RemoveAt(k);
			oldChangedRows.RemoveAt(k);
		}
	}
}
