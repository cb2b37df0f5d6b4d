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
	public class UltraGridRow
	{
		public UltraGridRow() { }
		public UltraGridRow(bool trackViewState) { }
		internal RowsCollection rows;
		public UltraGridBand Band { get; set; }
		public CellsCollection Cells { get; set; }
		public UltraGridRow CopyFrom(UltraGridRow source) { throw new NotImplementedException(); }
		public DataChanged DataChanged { get; set; }
		public object DataKey { get; set; }
		public bool Expanded { get; set; }
		internal Unit GetHeightResolvedDTD(bool flag) { throw new NotImplementedException(); }
		internal string GetPageRowLevel(UltraGridLayout layout) { throw new NotImplementedException(); }
		internal string GetRowId() { throw new NotImplementedException(); }
		public string GetRowLevel() { throw new NotImplementedException(); }
		public string GetRowLevel(bool flag) { throw new NotImplementedException(); }
		public long GetRowNumber() { throw new NotImplementedException(); }
		public bool HasChildRows { get; set; }
		public bool HasRowSelectorStyle { get; set; }
		public bool HasStyle { get; set; }
		public Unit HeightResolved { get; set; }
		public bool Hidden { get; set; }
		public int Index { get; set; }
		internal bool IsAddNewRow { get; set; }
		public bool IsAlternate() { throw new NotImplementedException(); }
		public RowsCollection ParentCollection { get; set; }
		public UltraGridRow ParentRow { get; set; }
		public GridItemStyle RowSelectorStyleMerged { get; set; }
		public RowsCollection Rows { get; set; }
		public bool Selected { get; set; }
		internal void setParentCollection(RowsCollection rows) { throw new NotImplementedException(); }
		public bool ShowExpand { get; set; }
		public RowSizing Sizing { get; set; }
		public GridItemStyle Style { get; set; }
	}
}
