using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
	public class UltraGridBand
	{
		public UltraGridBand() { }
		public UltraGridBand(bool trackViewState) { }
		internal string columnsOrder;
		internal string sortOrder;
		internal string lastKey;
		public string AddButtonCaption { get; set; }
		public UltraGridRow AddNew() { throw new NotImplementedException(); }
		internal UltraGridRow AddNewInternal() { throw new NotImplementedException(); }
		public AddNewRow AddNewRow { get; set; }
		public AllowAddNew AllowAddResolved { get; set; }
		public AllowColumnMoving AllowColumnMoving { get; set; }
		public AllowColumnMoving AllowColumnMovingResolved { get; set; }
		public RowNumbering AllowRowNumberingResolved { get; set; }
		public AllowSorting AllowSortingResolved { get; set; }
		public AllowUpdate AllowUpdate { get; set; }
		public string BaseTableName { get; set; }
		public BorderCollapse BorderCollapse { get; set; }
		public BorderCollapse BorderCollapseResolved { get; set; }
		public int CellPaddingResolved { get; set; }
		public int CellSpacingResolved { get; set; }
		public ShowMarginInfo ColFootersVisible { get; set; }
		public ShowMarginInfo ColHeadersVisible { get; set; }
		public string CollapseImage { get; set; }
		public string CollapseImageResolved { get; set; }
		public ColumnsCollection Columns { get; set; }
		public UltraGridBand CopyFrom(UltraGridBand source) { throw new NotImplementedException(); }
		internal long CurrentRowNumber { get; set; }
		public string DataKeyField { get; set; }
		public Unit DefaultColWidth { get; set; }
		public Unit DefaultRowHeight { get; set; }
		public GridItemStyle EditCellStyleMerged { get; set; }
		public Expandable Expandable { get; set; }
		public string ExpandImage { get; set; }
		public string ExpandImageResolved { get; set; }
		public GridItemStyle FixedCellStyle { get; set; }
		public GridItemStyle FixedCellStyleMerged { get; set; }
		public GridItemStyle FixedFooterStyleMerged { get; set; }
		public GridItemStyle FixedHeaderStyleMerged { get; set; }
		public GridItemStyle FooterStyleMerged { get; set; }
		public string GetIndentationString(bool flag) { throw new NotImplementedException(); }
		public UltraWebGrid Grid { get; set; }
		public UltraGridLines GridLinesResolved { get; set; }
		public GroupByColumnsHidden GroupByColumnsHiddenResolved { get; set; }
		public GridItemStyle GroupByRowStyle { get; set; }
		public GridItemStyle GroupByRowStyleMerged { get; set; }
		public bool HasEditCellStyle { get; set; }
		public bool HasFixedCellStyle { get; set; }
		public bool HasFixedFooterStyle { get; set; }
		public bool HasFixedHeaderStyle { get; set; }
		public bool HasFooterStyle { get; set; }
		public bool HasGroupByRowStyle { get; set; }
		public bool HasHeaderStyle { get; set; }
		public bool HasRowAlternateStyle { get; set; }
		public bool HasRowExpAreaStyle { get; set; }
		public bool HasRowSelectorStyle { get; set; }
		public bool HasRowStyle { get; set; }
		public bool HasSelectedGroupByRowStyle { get; set; }
		public bool HasSelectedHeaderStyle { get; set; }
		public bool HasSelectedRowStyle { get; set; }
		public bool HasStationaryFooter { get; set; }
		public bool HasStationaryHeader { get; set; }
		public GridItemStyle HeaderStyleMerged { get; set; }
		public bool Hidden { get; set; }
		public int Indentation { get; set; }
		public int IndentationResolved { get; set; }
		public IndentationType IndentationTypeResolved { get; set; }
		public int Index { get; set; }
		public bool IsGrouped() { throw new NotImplementedException(); }
		public string Key { get; set; }
		public UltraGridLayout Layout { get; set; }
		public string NullTextResolved { get; set; }
		internal void ResetCalcReference() { throw new NotImplementedException(); }
		public GridItemStyle RowAlternateStyleMerged { get; set; }
		public GridItemStyle RowExpAreaStyleMerged { get; set; }
		public Unit RowHeightResolved { get; set; }
		public RowSelectors RowSelectors { get; set; }
		public RowSelectors RowSelectorsResolved { get; set; }
		public GridItemStyle RowSelectorStyleMerged { get; set; }
		public RowSizing RowSizingResolved { get; set; }
		public GridItemStyle RowStyleMerged { get; set; }
		public GridItemStyle SelectedGroupByRowStyle { get; set; }
		public GridItemStyle SelectedHeaderStyle { get; set; }
		public GridItemStyle SelectedRowStyle { get; set; }
		public SortedColsCollection SortedColumns { get; set; }
	}
}
