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
	internal partial class RenderDHTMLGrid
	{
		internal RenderDHTMLGrid(UltraGridLayout lo) { }
		internal string newLine { get; set; }
		internal static string RenderGeneralJavaScript(UltraWebGrid grid) { throw new NotImplementedException(); }
		internal void RenderAddNewBox() { throw new NotImplementedException(); }
		internal void RenderCell(UltraGridRow row, UltraGridColumn column) { throw new NotImplementedException(); }
		internal void RenderColumnsFooters(RowsCollection rows) { throw new NotImplementedException(); }
		internal void RenderColumnsHeaders(StringBuilder sb, UltraGridBand band, string indent) { throw new NotImplementedException(); }
		internal void RenderFooterStationary() { throw new NotImplementedException(); }
		internal void RenderGroupByBox() { throw new NotImplementedException(); }
		internal void RenderGroupByBoxBandLabelStyleClass() { throw new NotImplementedException(); }
		internal void RenderGroupByRowStyleClass(GroupByRow row) { throw new NotImplementedException(); }
		internal void RenderRowEvent(UltraGridRow row) { throw new NotImplementedException(); }
		internal string ResolveColumnFooterStyleString(UltraGridColumn column, int kind) { throw new NotImplementedException(); }
		internal string ResolveRowLabelStyleString(UltraGridRow row) { throw new NotImplementedException(); }
		internal string ResolveStyleString(UltraGridColumn column, int kind) { throw new NotImplementedException(); }
		internal void PreBuildAll() { throw new NotImplementedException(); }
		internal void RenderSpecificJavaScript() { throw new NotImplementedException(); }
		internal void RenderTableFrame() { throw new NotImplementedException(); }
		internal void RenderPostJavaScript() { throw new NotImplementedException(); }
		internal bool ShouldEmitNoDataMessage(BandsCollection bands) { throw new NotImplementedException(); }
		internal void EmitNoDataMessage(string message) { throw new NotImplementedException(); }
		internal string RenderCellCheckbox(UltraGridCell cell, bool isChecked) { throw new NotImplementedException(); }
		internal string RenderCellButton(UltraGridCell cell) { throw new NotImplementedException(); }
		internal string GetRenderedCellText(UltraGridCell cell) { throw new NotImplementedException(); }
		internal object ColumnFooterSummary(RowsCollection rows, UltraGridColumn column, SummaryInfo summary) { throw new NotImplementedException(); }
	}
}
