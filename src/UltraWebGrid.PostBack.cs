using System.Collections;
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid
	{
		#region IPostBackDataHandler

		// The client posts its changes in the form field named by the grid's UniqueID, URL-encoded
		// (raw markup would fail the page's request validation), as <Changes>...</Changes> with one
		// element per change in the order made. The element names the operation (StateChangeType),
		// its one attribute the object: Row="0_2" or Cell="0_2_1" (row levels as rendered, then the
		// cell's index) or Column="band:column"; its text is the new value: the cell's text (Update),
		// the row's new index (Move Row), the band's column keys joined by ';' (Move Column), the
		// width or height (Size), the SortIndicator number (Sort), the page index (Page). Add names
		// the added row, which follows the rendered rows of its collection. The Select elements of a
		// kind give its whole new selection; an empty level selects nothing.

		/// <summary>
		/// Restores the active row and cell, reads the posted changes into the layout's StateChanges
		/// and applies those that are no data edits; true when anything was posted.
		/// </summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			UltraGridLayout layout = this.DisplayLayout;
			layout.RestoreActiveRow();
			layout.RestoreActiveCell();
			this._value = postCollection[postDataKey];
			if (IsNullOrEmpty(this._value))
				return false;
			// rows a handled InitializeDataSource supplies are bound before the changes resolve
			if (this.Rows.Count == 0)
				this.OnInitializeDataSource();
			this._valueXml = new XmlDocument();
			this._valueXml.LoadXml(RenderDHTMLGrid.UrlDecode(this._value));
			foreach (XmlElement element in this._valueXml.DocumentElement.SelectNodes("*"))
			{
				XmlAttribute attribute = element.Attributes.Count == 0 ? null : element.Attributes[0];
				StateChange change = new StateChange(
					(StateChangeType)Enum.Parse(typeof(StateChangeType), element.Name),
					attribute == null ? StateChangeObject.Grid : (StateChangeObject)Enum.Parse(typeof(StateChangeObject), attribute.Name),
					attribute == null ? string.Empty : attribute.Value, element.InnerText);
				if (change.Operation != StateChangeType.Add)
					change.Target = this.ResolveTarget(change);
				if (change.Operation == StateChangeType.Select)
					this.SelectPosted(change);
				else
					layout.StateChanges.Add(change);
			}
			// applied once every level is resolved against the rows as rendered
			for (int i = 0; i < layout.StateChanges.Count; i++)
				layout.StateChanges[i].Old = this.SetPostedState(layout.StateChanges[i], false);
			this.bLoadedPostData = true;
			return layout.StateChanges.Count > 0 || this.selRowsChanged || this.selCellsChanged || this.selColsChanged;
		}

		/// <summary>
		/// Writes the posted data edits (ProcessChanges), then raises the events of the other posted
		/// changes; a handler's Cancel puts the old state back.
		/// </summary>
		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			UltraGridLayout layout = this.DisplayLayout;
			StateChanges changes = layout.StateChanges;
			this.ProcessChanges(changes, true);
			if (this.gridUpdated)
				this.OnUpdateGrid(this);
			for (int i = 0; i < changes.Count; i++)
			{
				if (this.RaiseStateChangeEvent(changes[i]))
					this.SetPostedState(changes[i], true);
				else if (changes[i].Operation == StateChangeType.Page || changes[i].Operation == StateChangeType.Sort)
					this.RequiresDataBinding = true;
			}
			if (this.selRowsChanged && this.Fire(this.selectedRowsChangeHandler, new UltraGridEventArgs()))
				layout.selectedRows = this.oldSelRows;
			if (this.selCellsChanged && this.Fire(this.selectedCellsChangeHandler, new UltraGridEventArgs()))
				layout.selectedCells = this.oldSelCells;
			if (this.selColsChanged && this.Fire(this.selectedColumnsChangeHandler, new UltraGridEventArgs()))
				layout.selectedColumns = this.oldSelCols;
		}

		#endregion IPostBackDataHandler

		#region IPostBackEventHandler

		/// <summary>Groups or ungroups the column a GroupByDrop:group|ungroup:band:column argument names.</summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			string[] args = eventArgument.Split(':');
			if (args.Length < 4 || args[0] != "GroupByDrop" || args[1] != "group" && args[1] != "ungroup")
				return;
			bool group = args[1] == "group";
			UltraGridColumn column = this.Bands[int.Parse(args[2])].Columns[int.Parse(args[3])];
			column.IsGroupByColumn = group;
			if (this.Fire(group ? (Delegate)this.groupColumnHandler : this.unGroupColumnHandler, new ColumnEventArgs(column)))
				column.IsGroupByColumn = !group;
		}

		#endregion IPostBackEventHandler

		#region Posted changes

		/// <summary>The cell a level names: the row's level, '_', the cell's index.</summary>
		internal UltraGridCell ResolveCellLevel(string level, string dataKey)
		{
			int at = level.LastIndexOf('_');
			UltraGridRow row = this.ResolveRowLevel(level.Substring(0, at), dataKey);
			return row == null ? null : row.Cells[int.Parse(level.Substring(at + 1))];
		}

		/// <summary>
		/// The next cell of the column that the post edited, after lastCell (the first when null),
		/// with its last posted value; null past the last. Each cell comes once, in post order.
		/// </summary>
		private ChangedCellPair GetChangedPostBackValue(UltraGridColumn column, UltraGridCell lastCell)
		{
			StateChanges changes = this.DisplayLayout.StateChanges;
			ArrayList cells = new ArrayList();
			Hashtable values = new Hashtable();
			for (int i = 0; i < changes.Count; i++)
			{
				UltraGridCell cell = changes[i].Target as UltraGridCell;
				if (cell == null || changes[i].Operation != StateChangeType.Update || cell.Column != column)
					continue;
				if (!cells.Contains(cell))
					cells.Add(cell);
				values[cell] = changes[i].Text;
			}
			int next = lastCell == null ? 0 : cells.IndexOf(lastCell) + 1;
			if (next == 0 && lastCell != null || next >= cells.Count)
				return null;
			return new ChangedCellPair { Cell = (UltraGridCell)cells[next], ChangedValue = values[cells[next]] };
		}

		private object ResolveTarget(StateChange change)
		{
			if (change.Level.Length == 0)
				return null;
			switch (change.ObjectType)
			{
				case StateChangeObject.Row:
					return this.ResolveRowLevel(change.Level);
				case StateChangeObject.Cell:
					return this.ResolveCellLevel(change.Level);
				case StateChangeObject.Column:
					string[] parts = change.Level.Split(':');
					return this.Bands[int.Parse(parts[0])].Columns[int.Parse(parts[1])];
			}
			return null;
		}

		/// <summary>Adds what a posted Select names to the new selection of its kind, keeping the old one.</summary>
		private void SelectPosted(StateChange change)
		{
			UltraGridLayout layout = this.DisplayLayout;
			switch (change.ObjectType)
			{
				case StateChangeObject.Row:
					if (!this.selRowsChanged)
					{
						this.oldSelRows = layout.selectedRows;
						layout.selectedRows = new SelectedRowsCollection { lo = layout };
						this.selRowsChanged = true;
					}
					if (change.Target != null)
						layout.selectedRows.Add((UltraGridRow)change.Target);
					break;
				case StateChangeObject.Cell:
					if (!this.selCellsChanged)
					{
						this.oldSelCells = layout.selectedCells;
						layout.selectedCells = new SelectedCellsCollection { lo = layout };
						this.selCellsChanged = true;
					}
					if (change.Target != null)
						layout.selectedCells.Add((UltraGridCell)change.Target);
					break;
				case StateChangeObject.Column:
					if (!this.selColsChanged)
					{
						this.oldSelCols = layout.selectedColumns;
						layout.selectedColumns = new SelectedColsCollection { lo = layout };
						this.selColsChanged = true;
					}
					if (change.Target != null)
						layout.selectedColumns.Add((UltraGridColumn)change.Target);
					break;
			}
		}

		/// <summary>
		/// Sets what a posted change names to its posted state (or, reverting, to change.Old) and
		/// returns the state it replaced. Edits, adds, deletes and clicks set nothing here.
		/// </summary>
		private object SetPostedState(StateChange change, bool revert)
		{
			UltraGridLayout layout = this.DisplayLayout;
			UltraGridRow row = change.Target as UltraGridRow;
			UltraGridColumn column = change.Target as UltraGridColumn;
			object old = null;
			switch (change.Operation)
			{
				case StateChangeType.Activate:
					old = (object)layout.ActiveCell ?? layout.ActiveRow;
					object active = revert ? change.Old : change.Target;
					layout.ActiveCell = active as UltraGridCell;
					layout.ActiveRow = active as UltraGridRow;
					break;
				case StateChangeType.Expand:
				case StateChangeType.Collapse:
					old = row.Expanded;
					row.Expanded = revert ? (bool)change.Old : change.Operation == StateChangeType.Expand;
					break;
				case StateChangeType.Move:
					if (row != null)
					{
						old = row.Index;
						RowsCollection rows = row.ParentCollection;
						rows.Remove(row);
						rows.Insert(revert ? (int)change.Old : change.Index, row, false);
					}
					else
						old = column.Band.Columns.Reorder(revert ? (string)change.Old : change.Text);
					break;
				case StateChangeType.Size:
					Unit size = revert ? (Unit)change.Old : Unit.Parse(change.Text, USCulture);
					if (row != null)
					{
						old = row.Style.Height;
						row.Style.Height = size;
					}
					else
					{
						old = column.Width;
						column.Width = size;
					}
					break;
				case StateChangeType.Sort:
					old = column.SortIndicator;
					column.Band.SortedColumns.Add(column);
					column.SortIndicator = revert ? (SortIndicator)change.Old : (SortIndicator)change.Index;
					if (column.SortIndicator == SortIndicator.None)
						column.Band.SortedColumns.Remove(column);
					break;
				case StateChangeType.Page:
					old = layout.Pager.CurrentPageIndex;
					layout.Pager.CurrentPageIndex = revert ? (int)change.Old : change.Index;
					break;
			}
			return old;
		}

		/// <summary>Raises the server event of a posted change that is no data edit; true when a handler cancelled it.</summary>
		private bool RaiseStateChangeEvent(StateChange change)
		{
			UltraGridCell cell = change.Target as UltraGridCell;
			UltraGridRow row = change.Target as UltraGridRow;
			UltraGridColumn column = change.Target as UltraGridColumn;
			switch (change.Operation)
			{
				case StateChangeType.Activate:
					return cell != null ? this.Fire(this.activeCellChangeHandler, new CellEventArgs(cell)) : this.Fire(this.activeRowChangeHandler, new RowEventArgs(row));
				case StateChangeType.Expand:
					return this.Fire(this.expandRowHandler, new RowEventArgs(row));
				case StateChangeType.Collapse:
					return this.Fire(this.collapseRowHandler, new RowEventArgs(row));
				case StateChangeType.Move:
					return row != null ? this.Fire(this.moveRowHandler, new RowEventArgs(row)) : this.Fire(this.columnMoveHandler, new ColumnEventArgs(column));
				case StateChangeType.Size:
					return row != null ? this.Fire(this.rowSizeChangeHandler, new RowEventArgs(row)) : this.Fire(this.columnSizeChangeHandler, new ColumnEventArgs(column));
				case StateChangeType.Click:
				case StateChangeType.DblClick:
					ClickEventArgs click = new ClickEventArgs { Cell = cell, Row = cell != null ? cell.Row : row, Column = cell != null ? cell.Column : column };
					return this.Fire(change.Operation == StateChangeType.Click ? this.clickHandler : this.dblClickHandler, click);
				case StateChangeType.ClickButton:
					return this.Fire(this.clickCellButtonHandler, new CellEventArgs(cell));
				case StateChangeType.Sort:
					return this.Fire(this.sortColumnHandler, new ColumnEventArgs(column));
				case StateChangeType.Page:
					return this.OnPageIndexChanged(change.Index, (int)change.Old);
			}
			return false;
		}

		internal bool OnUpdateCellBatch(UltraGridCell cell) { return this.Fire(this.updateCellBatchHandler, new CellEventArgs(cell)); }
		internal bool OnAddRowBatch(UltraGridRow row) { return this.Fire(this.addRowBatchHandler, new RowEventArgs(row)); }
		internal bool OnDeleteRowBatch(UltraGridRow row) { return this.Fire(this.deleteRowBatchHandler, new RowEventArgs(row)); }

		#endregion Posted changes
	}
}
