/*
 * Grid events are exposed through custom accessors, each of which keeps its subscribers in a
 * private delegate field. Fire is the one path for raising an event: it invokes the field's
 * delegate and hands back the Cancel flag of the arguments. The On… raisers build each event's
 * arguments and turn that flag into a return value or an action, such as restoring a cell's value,
 * binding data or instantiating templates. Because the Handled queries test the same fields,
 * adding or removing a handler changes both what gets raised and what those queries report.
 */
using System;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid
	{
		#region Events
		/// <summary>
		/// Each accessor combines into or removes from its own field with += and -=. Removing the
		/// last handler sets the field back to null, so the matching Handled query returns false
		/// again and Fire skips the event.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		public event ActiveCellChangeEventHandler ActiveCellChange
		{
			add { this.activeCellChangeHandler += value; }
			remove { this.activeCellChangeHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event ActiveRowChangeEventHandler ActiveRowChange
		{
			add { this.activeRowChangeHandler += value; }
			remove { this.activeRowChangeHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event AddRowEventHandler AddRow
		{
			add { this.addRowHandler += value; }
			remove { this.addRowHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event AddRowBatchEventHandler AddRowBatch
		{
			add { this.addRowBatchHandler += value; }
			remove { this.addRowBatchHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event ClickCellButtonEventHandler ClickCellButton
		{
			add { this.clickCellButtonHandler += value; }
			remove { this.clickCellButtonHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event ClickEventHandler Click
		{
			add { this.clickHandler += value; }
			remove { this.clickHandler -= value; }
		}

		/// <summary>
		/// DblClick shares ClickEventHandler with Click but has a separate field, so handlers
		/// attached to one never run for the other.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		public event ClickEventHandler DblClick
		{
			add { this.dblClickHandler += value; }
			remove { this.dblClickHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event CollapseRowEventHandler CollapseRow
		{
			add { this.collapseRowHandler += value; }
			remove { this.collapseRowHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event ColumnMoveEventHandler ColumnMove
		{
			add { this.columnMoveHandler += value; }
			remove { this.columnMoveHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event ColumnSizeChangeEventHandler ColumnSizeChange
		{
			add { this.columnSizeChangeHandler += value; }
			remove { this.columnSizeChangeHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event DeleteRowEventHandler DeleteRow
		{
			add { this.deleteRowHandler += value; }
			remove { this.deleteRowHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event DeleteRowBatchEventHandler DeleteRowBatch
		{
			add { this.deleteRowBatchHandler += value; }
			remove { this.deleteRowBatchHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event ExpandRowEventHandler ExpandRow
		{
			add { this.expandRowHandler += value; }
			remove { this.expandRowHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event GroupColumnEventHandler GroupColumn
		{
			add { this.groupColumnHandler += value; }
			remove { this.groupColumnHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event InitializeBandEventHandler InitializeBand
		{
			add { this.initializeBandHandler += value; }
			remove { this.initializeBandHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event InitializeDataSourceEventHandler InitializeDataSource
		{
			add { this.initializeDataSourceHandler += value; }
			remove { this.initializeDataSourceHandler -= value; }
		}

		/// <summary>
		/// Both OnXmlHTTPRequest overloads below raise this one field, whichever kind of data key
		/// they receive.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		public event XmlHTTPRequestEventHandler XmlHTTPRequest
		{
			add { this.xmlHttpRequestHandler += value; }
			remove { this.xmlHttpRequestHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event InitializeFooterEventHandler InitializeFooter
		{
			add { this.initializeFooterHandler += value; }
			remove { this.initializeFooterHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event InitializeLayoutEventHandler InitializeLayout
		{
			add { this.initializeLayoutHandler += value; }
			remove { this.initializeLayoutHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event InitializeRowEventHandler InitializeRow
		{
			add { this.initializeRowHandler += value; }
			remove { this.initializeRowHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event InitializeGroupByRowEventHandler InitializeGroupByRow
		{
			add { this.initializeGroupByRowHandler += value; }
			remove { this.initializeGroupByRowHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event MoveRowEventHandler MoveRow
		{
			add { this.moveRowHandler += value; }
			remove { this.moveRowHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event PageIndexChangedEventHandler PageIndexChanged
		{
			add { this.pageIndexChangedHandler += value; }
			remove { this.pageIndexChangedHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event RowSizeChangeEventHandler RowSizeChange
		{
			add { this.rowSizeChangeHandler += value; }
			remove { this.rowSizeChangeHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event SelectedCellsChangeEventHandler SelectedCellsChange
		{
			add { this.selectedCellsChangeHandler += value; }
			remove { this.selectedCellsChangeHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event SelectedColumnsChangeEventHandler SelectedColumnsChange
		{
			add { this.selectedColumnsChangeHandler += value; }
			remove { this.selectedColumnsChangeHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event SelectedRowsChangeEventHandler SelectedRowsChange
		{
			add { this.selectedRowsChangeHandler += value; }
			remove { this.selectedRowsChangeHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event SortColumnEventHandler SortColumn
		{
			add { this.sortColumnHandler += value; }
			remove { this.sortColumnHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event UnGroupColumnEventHandler UnGroupColumn
		{
			add { this.unGroupColumnHandler += value; }
			remove { this.unGroupColumnHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event UpdateGridEventHandler UpdateGrid
		{
			add { this.updateGridHandler += value; }
			remove { this.updateGridHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event UpdateCellEventHandler UpdateCell
		{
			add { this.updateCellHandler += value; }
			remove { this.updateCellHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event UpdateCellBatchEventHandler UpdateCellBatch
		{
			add { this.updateCellBatchHandler += value; }
			remove { this.updateCellBatchHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event UpdateRowEventHandler UpdateRow
		{
			add { this.updateRowHandler += value; }
			remove { this.updateRowHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event UpdateRowBatchEventHandler UpdateRowBatch
		{
			add { this.updateRowBatchHandler += value; }
			remove { this.updateRowBatchHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event DemandLoadEventHandler DemandLoad
		{
			add { this.demandLoadHandler += value; }
			remove { this.demandLoadHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event TemplatedColumnRestoredEventHandler TemplatedColumnRestored
		{
			add { this.templatedColumnRestoredHandler += value; }
			remove { this.templatedColumnRestoredHandler -= value; }
		}

		[LocalizedCategory("LC_Behavior")]
		public event ItemCommandEventHandler ItemCommand
		{
			add { this.itemCommandHandler += value; }
			remove { this.itemCommandHandler -= value; }
		}

		#endregion

		#region Raisers
		/// <summary>
		/// Raises an event through its handler field, if any, and says whether a handler
		/// cancelled it.
		/// </summary>
		internal bool Fire(Delegate handler, UltraGridEventArgs e)
		{
			// With no handler nothing is invoked, and the method returns whatever Cancel value the
			// new arguments started with.
			if (handler != null)
			{
				try
				{
					// DynamicInvoke calls every handler in a multicast delegate in order, passing
					// the grid as sender and the same e each time. If one handler throws, the
					// handlers after it do not run. Capturing the inner exception rethrows the
					// handler's exception instead of the reflection wrapper and keeps its original
					// stack trace.
					handler.DynamicInvoke(this, e);
				}
				catch (System.Reflection.TargetInvocationException error)
				{
					// A handler's own exception reaches the page as it was thrown.
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error.InnerException).Throw();
				}
			}
			// Cancel is read only after all handlers have run, so the result is the value last
			// written to it. A later handler can clear a Cancel that an earlier one set.
			return e.Cancel;
		}

		/// <summary>
		/// Raises InitializeDataSource and binds the DataSource its handler set; true when a
		/// handler is attached to supply the data. A callback binds it itself, once its
		/// command's parameters are read.
		/// </summary>
		internal bool OnInitializeDataSource()
		{
			// False here means no handler supplies data, so the caller has to get the rows some
			// other way.
			if (this.initializeDataSourceHandler == null)
				return false;
			// The Cancel result is ignored, so this event cannot be cancelled.
			this.Fire(this.initializeDataSourceHandler, new UltraGridEventArgs());
			// In a callback the handler has already run, but the method returns false and binds
			// nothing. So true means DataBind was called right here.
			if (this.Page != null && this.Page.IsCallback)
				return false;
			// DataBind runs after the handler, so it binds whatever DataSource the handler just
			// assigned.
			this.DataBind();
			return true;
		}

		/// <summary>Raises XmlHTTPRequest; true when a handler cancelled the grid's own handling.</summary>
		internal bool OnXmlHTTPRequest(XmlHTTPRequestType type, UltraGridBand band, UltraGridColumn column, int rowIndex, object[] dataKey, object param)
		{
			// This overload passes the key as an object[], one value per key field. The string
			// overload below is otherwise identical.
			return this.Fire(this.xmlHttpRequestHandler, new XmlHTTPRequestEventArgs { Type = type, Band = band, Column = column, RowIndex = rowIndex, DataKey = dataKey, Param = param });
		}

		internal bool OnXmlHTTPRequest(XmlHTTPRequestType type, UltraGridBand band, UltraGridColumn column, int rowIndex, string dataKey, object param)
		{
			return this.Fire(this.xmlHttpRequestHandler, new XmlHTTPRequestEventArgs { Type = type, Band = band, Column = column, RowIndex = rowIndex, DataKey = dataKey, Param = param });
		}

		/// <summary>Raises TemplatedColumnRestored, then instantiates the header and footer templates its handler set.</summary>
		internal void OnTemplatedColumnRestored(TemplatedColumn column)
		{
			// A cancelled event still instantiates the templates. Instantiation follows the
			// handler so that templates the handler assigns take part.
			this.Fire(this.templatedColumnRestoredHandler, new ColumnEventArgs(column));
			column.InstantiateTemplates();
		}

		/// <summary>Raises UpdateCell; a cancelled update puts the old value back.</summary>
		internal void OnUpdateCell(UltraGridCell cell, object oldValue)
		{
			// The cell already holds the new value when this is called, so oldValue must be the
			// value from before the change. If no handler sets Cancel, the new value stays.
			if (this.Fire(this.updateCellHandler, new CellEventArgs(cell)))
				cell.Value = oldValue;
		}

		/// <summary>Raises AddRow; true when a handler cancelled the addition.</summary>
		internal bool OnAddRow(UltraGridRow row)
		{
			// The caller decides what a true result does to the added row.
			return this.Fire(this.addRowHandler, new RowEventArgs(row));
		}

		/// <summary>Raises UpdateRow; true when a handler cancelled the update.</summary>
		internal bool OnUpdateRow(UltraGridRow row, object oldRow)
		{
			// OldRow is passed as a plain object here, while the batch raiser below passes an
			// UltraGridRow.
			return this.Fire(this.updateRowHandler, new RowEventArgs(row) { OldRow = oldRow });
		}

		/// <summary>Raises UpdateRowBatch; true when a handler cancelled the update.</summary>
		internal bool OnUpdateRowBatch(UltraGridRow row, UltraGridRow oldRow)
		{
			// The batch form gives handlers the old row as an UltraGridRow, so they can read its
			// cells.
			return this.Fire(this.updateRowBatchHandler, new RowEventArgs(row) { OldRow = oldRow });
		}

		/// <summary>Raises DeleteRow; true when the deletion goes on (no handler cancelled it).</summary>
		internal bool OnDeleteRow(UltraGridRow row, int rowIndex)
		{
			// The sense is inverted compared with the other raisers. If a handler sets Cancel,
			// Fire returns true and this returns false, so the row is kept. With no handler,
			// Cancel stays unset and this returns true.
			return !this.Fire(this.deleteRowHandler, new RowEventArgs(row) { RowIndex = rowIndex });
		}

		/// <summary>Raises PageIndexChanged; true when a handler cancelled the page change.</summary>
		internal bool OnPageIndexChanged(int newIndex, int oldIndex)
		{
			// PageEventArgs receives the new index first and the old index second.
			return this.Fire(this.pageIndexChangedHandler, new PageEventArgs(newIndex, oldIndex));
		}

		/// <summary>Raises UpdateGrid after the grid's changes were written.</summary>
		internal void OnUpdateGrid(UltraWebGrid grid)
		{
			// The event is raised on the grid passed in, through that grid's own handler field and
			// with that grid as sender, not necessarily this one.
			grid.Fire(grid.updateGridHandler, new UltraGridEventArgs());
		}

		/// <summary>
		/// These raisers discard Fire's result, so setting Cancel in an initialize handler has no
		/// effect.
		/// </summary>
		internal void OnInitializeLayout() { this.Fire(this.initializeLayoutHandler, new LayoutEventArgs(this.DisplayLayout)); }
		internal void OnInitializeBand(UltraGridBand band) { this.Fire(this.initializeBandHandler, new BandEventArgs(band)); }
		internal void OnInitializeFooter(UltraGridBand band) { this.Fire(this.initializeFooterHandler, new BandEventArgs(band)); }
		/// <summary>
		/// Each row has its own arguments object, so a Cancel set for one row never carries over to
		/// the next.
		/// </summary>
		internal void OnInitializeRow(UltraGridRow row) { this.Fire(this.initializeRowHandler, new RowEventArgs(row)); }
		internal void OnInitializeGroupByRow(UltraGridRow row) { this.Fire(this.initializeGroupByRowHandler, new RowEventArgs(row)); }
		#endregion

		#region Handled queries
		// The renderers ask these to tell the client which events to post back.
		internal bool ActiveCellChangeHandled() { return this.activeCellChangeHandler != null; }
		internal bool ActiveRowChangeHandled() { return this.activeRowChangeHandler != null; }
		/// <summary>
		/// Only some events have such a query. ColumnMove, UnGroupColumn and the batch events are
		/// not tested in this list.
		/// </summary>
		internal bool AddRowHandled() { return this.addRowHandler != null; }
		internal bool ClickCellButtonHandled() { return this.clickCellButtonHandler != null; }
		internal bool ClickHandled() { return this.clickHandler != null; }
		internal bool DblClickHandled() { return this.dblClickHandler != null; }
		internal bool CollapseRowHandled() { return this.collapseRowHandler != null; }
		internal bool DeleteRowHandled() { return this.deleteRowHandler != null; }
		internal bool ExpandRowHandled() { return this.expandRowHandler != null; }
		internal bool GroupColumnHandled() { return this.groupColumnHandler != null; }
		/// <summary>
		/// This matches the null test that OnInitializeDataSource makes before raising the event.
		/// </summary>
		internal bool InitializeDataSourceHandled() { return this.initializeDataSourceHandler != null; }
		/// <summary>
		/// This is true whenever any handler is attached, even one that never sets Cancel or
		/// changes the answer.
		/// </summary>
		internal bool XmlHTTPRequestHandled() { return this.xmlHttpRequestHandler != null; }
		internal bool MoveRowHandled() { return this.moveRowHandler != null; }
		internal bool SelectedCellsChangeHandled() { return this.selectedCellsChangeHandler != null; }
		internal bool SelectedColumnsChangeHandled() { return this.selectedColumnsChangeHandler != null; }
		internal bool SelectedRowsChangeHandled() { return this.selectedRowsChangeHandler != null; }
		internal bool SortColumnHandled() { return this.sortColumnHandler != null; }
		internal bool UpdateCellHandled() { return this.updateCellHandler != null; }
		internal bool UpdateRowHandled() { return this.updateRowHandler != null; }
		#endregion
	}
}
