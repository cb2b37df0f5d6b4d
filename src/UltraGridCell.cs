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
	public class UltraGridCell
	{
		public UltraGridCell() { }
		public UltraGridCell(object value) { }
		public AllowEditing AllowEditing { get; set; }
		public UltraGridColumn Column { get; set; }
		public bool DataChanged { get; set; }
		public bool HasStyle { get; set; }
		public string Key { get; set; }
		public UltraGridRow Row { get; set; }
		public bool Selected { get; set; }
		public GridItemStyle Style { get; set; }
		public string Text { get; set; }
		public string Title { get; set; }
		public object Value { get; set; }
	}
}
