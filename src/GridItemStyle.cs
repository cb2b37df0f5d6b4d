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
	public class GridItemStyle : System.Web.UI.WebControls.TableItemStyle
	{
		public GridItemStyle(bool trackViewState, UltraWebGrid grid) { }
		public GridItemStyle(UltraWebGrid grid) { }
		internal bool renderNoBold;
		public UltraWebGrid Grid { get; set; }
		public bool IsEmpty() { throw new NotImplementedException(); }
		public bool IsEmpty(bool flag) { throw new NotImplementedException(); }
		public void MergeWith(GridItemStyle style, string styleNames) { throw new NotImplementedException(); }
		public Spacing Padding { get; set; }
		public Spacing Margin { get; set; }
		public bool HasBorderDetails { get; set; }
		public BorderDetails BorderDetails { get; set; }
		public string BackgroundImage { get; set; }
		public Cursors Cursor { get; set; }
		public string CustomRules { get; set; }
		public bool IsFontEmpty() { throw new NotImplementedException(); }
		internal static Unit CalcHeightMinus(GridItemStyle style, Unit height) { throw new NotImplementedException(); }
	}
}
