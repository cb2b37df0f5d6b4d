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
	public class UltraGridColumn : Infragistics.WebUI.Shared.IKeyedObject
	{
		internal IProvidesEmbeddableEditor editorControl;
		public AllowGroupBy AllowGroupBy { get; set; }
		public bool AllowNull { get; set; }
		public AllowSizing AllowResize { get; set; }
		public AllowSizing AllowResizeResolved { get; set; }
		public AllowUpdate AllowUpdate { get; set; }
		public UltraGridBand Band { get; set; }
		public string BaseColumnName { get; set; }
		public Case Case { get; set; }
		public CellButtonDisplay CellButtonDisplay { get; set; }
		internal string ConvertToBrowserFriendly(string text) { throw new NotImplementedException(); }
		public GridItemStyle CellButtonStyle { get; set; }
		public CellMultiline CellMultiline { get; set; }
		public GridItemStyle CellStyle { get; set; }
		public string DataType { get; set; }
		internal int DataTypeInt() { throw new NotImplementedException(); }
		public object DefaultValue { get; set; }
		public string EditorClientID { get; set; }
		public string EditorControlID { get; set; }
		public int FieldLen { get; set; }
		public ColumnFooter Footer { get; set; }
		public GridItemStyle FooterStyleMerged { get; set; }
		public string FooterText { get; set; }
		public SummaryInfo FooterTotal { get; set; }
		public string Format { get; set; }
		public GridItemStyle FormulaErrorStyleMerged { get; set; }
		internal FormulaHolder FormulaHolder { get; set; }
		public string GetCulturedText(object value, CultureInfo culture) { throw new NotImplementedException(); }
		public string GetFormattedText(object value) { throw new NotImplementedException(); }
		public bool HasCellButtonStyle { get; set; }
		public bool HasCellStyle { get; set; }
		public bool HasFooter { get; set; }
		public bool HasFormulaErrorStyle { get; set; }
		public bool HasHeaderStyle { get; set; }
		public bool HasSelectedCellStyle { get; set; }
		public bool HasSelectedHeaderStyle { get; set; }
		public bool HasValidators { get; set; }
		public bool HasValueList { get; set; }
		public ColumnHeader Header { get; set; }
		public HeaderClickAction HeaderClickAction { get; set; }
		public HeaderClickAction HeaderClickActionResolved { get; set; }
		public GridItemStyle HeaderStyle { get; set; }
		public string HeaderText { get; set; }
		public bool Hidden { get; set; }
		public string Id { get; set; }
		public int Index { get; set; }
		public bool IsBound { get; set; }
		public bool IsGroupByColumn { get; set; }
		public bool IsSortable() { throw new NotImplementedException(); }
		public string Key { get; set; }
		public bool MergeCells { get; set; }
		public string NullText { get; set; }
		public string NullTextResolved { get; set; }
		public bool Selected { get; set; }
		public GridItemStyle SelectedCellStyle { get; set; }
		public GridItemStyle SelectedCellStyleMerged { get; set; }
		public GridItemStyle SelectedHeaderStyle { get; set; }
		public GridItemStyle SelectedHeaderStyleMerged { get; set; }
		public bool ServerOnly { get; set; }
		internal void setPrimaryCollection(ColumnsCollection columns) { throw new NotImplementedException(); }
		public SortIndicator SortIndicator { get; set; }
		public ColumnType Type { get; set; }
		public ListItemCollection Validators { get; set; }
		public ValueList ValueList { get; set; }
		public Unit WidthResolved { get; set; }
	}
}
