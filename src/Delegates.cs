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
	public delegate void ActiveCellChangeEventHandler(object sender, EventArgs e);

	public delegate void ActiveRowChangeEventHandler(object sender, EventArgs e);

	public delegate void AddRowBatchEventHandler(object sender, EventArgs e);

	public delegate void AddRowEventHandler(object sender, EventArgs e);

	public delegate void ClickCellButtonEventHandler(object sender, EventArgs e);

	public delegate void ClickEventHandler(object sender, EventArgs e);

	public delegate void CollapseRowEventHandler(object sender, EventArgs e);

	public delegate void ColumnMoveEventHandler(object sender, EventArgs e);

	public delegate void ColumnSizeChangeEventHandler(object sender, EventArgs e);

	public delegate void DeleteRowBatchEventHandler(object sender, EventArgs e);

	public delegate void DeleteRowEventHandler(object sender, EventArgs e);

	public delegate void DemandLoadEventHandler(object sender, EventArgs e);

	public delegate void ExpandRowEventHandler(object sender, EventArgs e);

	public delegate void GroupColumnEventHandler(object sender, EventArgs e);

	public delegate void InitializeBandEventHandler(object sender, EventArgs e);

	public delegate void InitializeDataSourceEventHandler(object sender, EventArgs e);

	public delegate void InitializeFooterEventHandler(object sender, EventArgs e);

	public delegate void InitializeGroupByRowEventHandler(object sender, EventArgs e);

	public delegate void InitializeLayoutEventHandler(object sender, EventArgs e);

	public delegate void InitializeRowEventHandler(object sender, EventArgs e);

	public delegate void ItemCommandEventHandler(object sender, EventArgs e);

	public delegate void MoveRowEventHandler(object sender, EventArgs e);

	public delegate void PageIndexChangedEventHandler(object sender, EventArgs e);

	public delegate void RowSizeChangeEventHandler(object sender, EventArgs e);

	public delegate void SelectedCellsChangeEventHandler(object sender, EventArgs e);

	public delegate void SelectedColumnsChangeEventHandler(object sender, EventArgs e);

	public delegate void SelectedRowsChangeEventHandler(object sender, EventArgs e);

	public delegate void SortColumnEventHandler(object sender, EventArgs e);

	public delegate void TemplatedColumnRestoredEventHandler(object sender, EventArgs e);

	public delegate void UnGroupColumnEventHandler(object sender, EventArgs e);

	public delegate void UpdateCellBatchEventHandler(object sender, EventArgs e);

	public delegate void UpdateCellEventHandler(object sender, EventArgs e);

	public delegate void UpdateGridEventHandler(object sender, EventArgs e);

	public delegate void UpdateRowBatchEventHandler(object sender, EventArgs e);

	public delegate void UpdateRowEventHandler(object sender, EventArgs e);

	public delegate void XmlHTTPRequestEventHandler(object sender, EventArgs e);
}
