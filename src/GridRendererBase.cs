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
	internal abstract class GridRendererBase
	{
		public virtual void VisitObjects(HtmlTextWriter output) { }
		public virtual string RenderGeneralJavaScript(Page page) { throw new NotImplementedException(); }
		internal virtual void RenderTableEvent() { }
		internal virtual void RenderTableData(RowsCollection rows) { }
		internal virtual void RenderTable(RowsCollection rows) { }
		internal virtual void RenderStatusLineArea() { }
		internal virtual void RenderRowPreArea(UltraGridRow row) { }
		internal virtual void RenderRowLabelStyleClass(UltraGridRow row) { }
		internal virtual void RenderRowLabel(UltraGridRow row) { }
		internal virtual void RenderRowGroupBy(GroupByRow row, int width) { }
		internal virtual void RenderRowExpAreaStyleClass(StringBuilder res) { }
		internal virtual void RenderRowExpAreaStyleClass() { }
		internal virtual void RenderRowExpAreaBandStyleClass(UltraGridBand band) { }
		internal virtual void RenderRowExpAreaBandStyleClass(StringBuilder res, UltraGridBand band) { }
		internal virtual void RenderRowData(UltraGridRow row) { }
		internal virtual void RenderHiddenRow(UltraGridRow row) { }
		internal virtual void RenderGroupByBoxItemColumnStyleClass() { }
		internal virtual void RenderGroupByBoxItemBand(UltraGridBand band) { }
		internal virtual void RenderColumnsHeaders(RowsCollection rows) { }
		internal virtual void RenderColumnArray(int bandNo) { }
		internal virtual void RenderClientSideEventsArray() { }
		internal virtual void RenderCSSClasses() { }
		internal virtual void RenderCSSClass(GridItemStyle style, string name) { }
		internal const string COMMA = ",";
		internal const string DASH = "-";
		internal const string QUOTE = "\"";
		internal const string SEMICOLON = ";";
		internal const char inchar = '\t';
		internal static readonly string newLine;
		internal UltraGridLayout lo;
		internal UltraGridLayout g;
		internal HtmlTextWriter o;
		internal UltraGridBand currentBand;
		internal RowsCollection currentRows;
		internal int level;
		internal StringBuilder sbRender;
		internal string litPrefix;
		internal bool addNewIncl;
		internal bool useFixedHeaders;
		internal bool allowClientSort;
		internal StringBuilder expandedRowsInfo;
		internal StringBuilder selectedRowsInfo;
		internal StringBuilder selectedCellsInfo;
		internal string addNewBoxButtonClassStr;
		internal string altItemClassStr;
		internal string calcErrorClassStr;
		internal string cellButtonClassStr;
		internal string editCellClassStr;
		internal string expAreaClassStr;
		internal string fixedCellClassStr;
		internal string fixedFooterClassStr;
		internal string fixedHeaderClassStr;
		internal string footerClassStr;
		internal string footerErrorClassStr;
		internal string groupByBoxBandLabelClassStr;
		internal string groupByRowClassStr;
		internal string headerClassStr;
		internal string itemClassStr;
		internal string rowLabelClassStr;
		internal string selectedColumnHeaderClassStr;
		internal string selectedColumnItemClassStr;
		internal string selectedGroupByRowClassStr;
		internal string selectedHeaderClassStr;
		internal string selectedItemClassStr;
		internal string valueListClassStr;
		internal void w(string s) { throw new NotImplementedException(); }
		internal void w(string format, params object[] args) { throw new NotImplementedException(); }
		internal void wf(string format, params object[] args) { throw new NotImplementedException(); }
		internal void wl() { throw new NotImplementedException(); }
		internal void wl(string s) { throw new NotImplementedException(); }
		internal void wi() { throw new NotImplementedException(); }
		internal void iw(string s) { throw new NotImplementedException(); }
		internal void iwl(string s) { throw new NotImplementedException(); }
		internal void siw(string s) { throw new NotImplementedException(); }
		internal void siwl(string s) { throw new NotImplementedException(); }
		internal void siwl(string format, params object[] args) { throw new NotImplementedException(); }
		internal void swl(string s) { throw new NotImplementedException(); }
		internal void swl(string format, params object[] args) { throw new NotImplementedException(); }
		internal void indent() { throw new NotImplementedException(); }
		internal void outdent() { throw new NotImplementedException(); }
		internal static string concat(StringBuilder sb, string[] parts) { throw new NotImplementedException(); }
		internal string concat(params string[] parts) { throw new NotImplementedException(); }
		internal string tohex(int argb) { throw new NotImplementedException(); }
		internal string writeStyles(GridItemStyle style, string separator) { throw new NotImplementedException(); }
		internal void writeStyle(GridItemStyle style, string cssProperty) { throw new NotImplementedException(); }
		internal string GetStyleName(GridItemStyle style, string name) { throw new NotImplementedException(); }
		internal string borderStyleToString(BorderStyle borderStyle) { throw new NotImplementedException(); }
		internal static string UrlEncode(string s) { throw new NotImplementedException(); }
		internal string UrlEncode(object s) { throw new NotImplementedException(); }
		internal static string UrlDecode(string s) { throw new NotImplementedException(); }
	}
}
