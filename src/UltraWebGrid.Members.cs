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
	public partial class UltraWebGrid
	{
		public BandsCollection Bands { get; set; }
		internal BindingOption BindingOption { get; set; }
		internal string BoundDataSourceID { get; set; }
		internal ClientMachine Client { get; set; }
		internal string dtdRowVertAlign;
		internal bool IsXmlHttpRequest { get; set; }
		internal string SortOrder { get; set; }
		internal static readonly CultureInfo USCulture;
		internal DataSourceView GetDataSourceView() { throw new NotImplementedException(); }
		internal object[] CreateDataKeyArray(UltraGridBand band, string[] keys) { throw new NotImplementedException(); }
		internal void SetCellValue(UltraGridCell cell, string value, CultureInfo culture) { throw new NotImplementedException(); }
		internal bool OnInitializeDataSource() { throw new NotImplementedException(); }
		internal bool OnXmlHTTPRequest(XmlHTTPRequestType type, UltraGridBand band, UltraGridColumn column, int rowIndex, object[] dataKey, object param) { throw new NotImplementedException(); }
		internal bool OnXmlHTTPRequest(XmlHTTPRequestType type, UltraGridBand band, UltraGridColumn column, int rowIndex, string dataKey, object param) { throw new NotImplementedException(); }
		internal void OnUpdateCell(UltraGridCell cell, object oldValue) { throw new NotImplementedException(); }
		internal bool OnAddRow(UltraGridRow row) { throw new NotImplementedException(); }
		internal bool OnUpdateRow(UltraGridRow row, object oldRow) { throw new NotImplementedException(); }
		internal bool OnUpdateRowBatch(UltraGridRow row, UltraGridRow oldRow) { throw new NotImplementedException(); }
		internal bool OnDeleteRow(UltraGridRow row, int rowIndex) { throw new NotImplementedException(); }
		internal bool OnPageIndexChanged(int newIndex, int oldIndex) { throw new NotImplementedException(); }
		internal void OnUpdateGrid(UltraWebGrid grid) { throw new NotImplementedException(); }
		internal bool ActiveCellChangeHandled() { throw new NotImplementedException(); }
		internal bool ActiveRowChangeHandled() { throw new NotImplementedException(); }
		internal bool AddRowHandled() { throw new NotImplementedException(); }
		internal bool ClickCellButtonHandled() { throw new NotImplementedException(); }
		internal bool ClickHandled() { throw new NotImplementedException(); }
		internal bool CollapseRowHandled() { throw new NotImplementedException(); }
		internal bool DblClickHandled() { throw new NotImplementedException(); }
		internal bool DeleteRowHandled() { throw new NotImplementedException(); }
		internal bool ExpandRowHandled() { throw new NotImplementedException(); }
		internal bool InitializeDataSourceHandled() { throw new NotImplementedException(); }
		internal bool MoveRowHandled() { throw new NotImplementedException(); }
		internal bool SelectedCellsChangeHandled() { throw new NotImplementedException(); }
		internal bool SelectedColumnsChangeHandled() { throw new NotImplementedException(); }
		internal bool SelectedRowsChangeHandled() { throw new NotImplementedException(); }
		internal bool SortColumnHandled() { throw new NotImplementedException(); }
		internal bool UpdateCellHandled() { throw new NotImplementedException(); }
		internal bool UpdateRowHandled() { throw new NotImplementedException(); }
		internal bool XmlHTTPRequestHandled() { throw new NotImplementedException(); }
	}
}
