using System;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region Event arguments
	/// <summary>Arguments of the grid's events that a handler may cancel.</summary>
	public class UltraGridEventArgs : EventArgs
	{
		/// <summary>Set by a handler to cancel the action, where the action can be cancelled.</summary>
		public bool Cancel;
	}

	/// <summary>Arguments of the events about one cell.</summary>
	public class CellEventArgs : UltraGridEventArgs
	{
		public CellEventArgs(UltraGridCell cell) { this.Cell = cell; }
		public UltraGridCell Cell { get; }
	}

	/// <summary>Arguments of the events about one row; for DeleteRow the row's index too.</summary>
	public class RowEventArgs : UltraGridEventArgs
	{
		public RowEventArgs(UltraGridRow row) { this.Row = row; }
		public UltraGridRow Row { get; }
		/// <summary>The row as it was before an update, where the event has one.</summary>
		public object OldRow { get; internal set; }
		/// <summary>The index of the row the client deletes, for DeleteRow.</summary>
		public int RowIndex { get; internal set; }
	}

	/// <summary>Arguments of the events about one column.</summary>
	public class ColumnEventArgs : UltraGridEventArgs
	{
		public ColumnEventArgs(UltraGridColumn column) { this.Column = column; }
		public UltraGridColumn Column { get; }
	}

	/// <summary>Arguments of the events about one band.</summary>
	public class BandEventArgs : UltraGridEventArgs
	{
		public BandEventArgs(UltraGridBand band) { this.Band = band; }
		public UltraGridBand Band { get; }
	}

	/// <summary>Arguments of InitializeLayout.</summary>
	public class LayoutEventArgs : UltraGridEventArgs
	{
		public LayoutEventArgs(UltraGridLayout layout) { this.Layout = layout; }
		public UltraGridLayout Layout { get; }
	}

	/// <summary>Arguments of Click and DblClick: the cell, row or column clicked.</summary>
	public class ClickEventArgs : UltraGridEventArgs
	{
		public UltraGridCell Cell;
		public UltraGridRow Row;
		public UltraGridColumn Column;
	}

	/// <summary>Arguments of PageIndexChanged.</summary>
	public class PageEventArgs : UltraGridEventArgs
	{
		public PageEventArgs(int newPageIndex, int oldPageIndex) { this.NewPageIndex = newPageIndex; this.OldPageIndex = oldPageIndex; }
		public int NewPageIndex { get; }
		public int OldPageIndex { get; }
	}

	/// <summary>Arguments of XmlHTTPRequest: what the client asked for. Cancel stops the grid's own handling.</summary>
	public class XmlHTTPRequestEventArgs : UltraGridEventArgs
	{
		public XmlHTTPRequestType Type;
		public UltraGridBand Band;
		public UltraGridColumn Column;
		public int RowIndex;
		public object DataKey;
		/// <summary>The request's parameter: the custom text, the page index or the row.</summary>
		public object Param;
	}

	/// <summary>Arguments of ItemCommand raised by a control inside a templated cell.</summary>
	public class UltraWebGridCommandEventArgs : CommandEventArgs
	{
		public UltraWebGridCommandEventArgs(object commandSource, CommandEventArgs args) : base(args) { this.CommandSource = commandSource; }
		public object CommandSource { get; }
	}
	#endregion

	public delegate void ActiveCellChangeEventHandler(object sender, CellEventArgs e);
	public delegate void ActiveRowChangeEventHandler(object sender, RowEventArgs e);
	public delegate void AddRowEventHandler(object sender, RowEventArgs e);
	public delegate void AddRowBatchEventHandler(object sender, RowEventArgs e);
	public delegate void ClickCellButtonEventHandler(object sender, CellEventArgs e);
	public delegate void ClickEventHandler(object sender, ClickEventArgs e);
	public delegate void CollapseRowEventHandler(object sender, RowEventArgs e);
	public delegate void ColumnMoveEventHandler(object sender, ColumnEventArgs e);
	public delegate void ColumnSizeChangeEventHandler(object sender, ColumnEventArgs e);
	public delegate void DeleteRowEventHandler(object sender, RowEventArgs e);
	public delegate void DeleteRowBatchEventHandler(object sender, RowEventArgs e);
	public delegate void ExpandRowEventHandler(object sender, RowEventArgs e);
	public delegate void GroupColumnEventHandler(object sender, ColumnEventArgs e);
	public delegate void InitializeBandEventHandler(object sender, BandEventArgs e);
	public delegate void InitializeDataSourceEventHandler(object sender, UltraGridEventArgs e);
	public delegate void XmlHTTPRequestEventHandler(object sender, XmlHTTPRequestEventArgs e);
	public delegate void InitializeFooterEventHandler(object sender, BandEventArgs e);
	public delegate void InitializeLayoutEventHandler(object sender, LayoutEventArgs e);
	public delegate void InitializeRowEventHandler(object sender, RowEventArgs e);
	public delegate void InitializeGroupByRowEventHandler(object sender, RowEventArgs e);
	public delegate void MoveRowEventHandler(object sender, RowEventArgs e);
	public delegate void PageIndexChangedEventHandler(object sender, PageEventArgs e);
	public delegate void RowSizeChangeEventHandler(object sender, RowEventArgs e);
	public delegate void SelectedCellsChangeEventHandler(object sender, UltraGridEventArgs e);
	public delegate void SelectedColumnsChangeEventHandler(object sender, UltraGridEventArgs e);
	public delegate void SelectedRowsChangeEventHandler(object sender, UltraGridEventArgs e);
	public delegate void SortColumnEventHandler(object sender, ColumnEventArgs e);
	public delegate void UnGroupColumnEventHandler(object sender, ColumnEventArgs e);
	public delegate void UpdateGridEventHandler(object sender, UltraGridEventArgs e);
	public delegate void UpdateCellEventHandler(object sender, CellEventArgs e);
	public delegate void UpdateCellBatchEventHandler(object sender, CellEventArgs e);
	public delegate void UpdateRowEventHandler(object sender, RowEventArgs e);
	public delegate void UpdateRowBatchEventHandler(object sender, RowEventArgs e);
	public delegate void DemandLoadEventHandler(object sender, RowEventArgs e);
	public delegate void TemplatedColumnRestoredEventHandler(object sender, ColumnEventArgs e);
	public delegate void ItemCommandEventHandler(object sender, UltraWebGridCommandEventArgs e);
}
