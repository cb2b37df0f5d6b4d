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
		bool IPostBackDataHandler.LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection) { throw new NotImplementedException(); }
		void IPostBackDataHandler.RaisePostDataChangedEvent() { throw new NotImplementedException(); }
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) { throw new NotImplementedException(); }
		internal UltraGridCell ResolveCellLevel(string level, string dataKey) { throw new NotImplementedException(); }
		private ChangedCellPair GetChangedPostBackValue(UltraGridColumn column, UltraGridCell lastCell) { throw new NotImplementedException(); }
	}
}
