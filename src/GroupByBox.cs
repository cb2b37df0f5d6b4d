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
	public class GroupByBox : System.Web.UI.IStateManager
	{
		internal UltraGridLayout lo;
		public GridItemStyle BandLabelStyleMerged { get; set; }
		public Color ButtonConnectorColor { get; set; }
		public ButtonConnectorStyle ButtonConnectorStyle { get; set; }
		public GroupByBox CopyFrom(GroupByBox source) { throw new NotImplementedException(); }
		public bool Hidden { get; set; }
		public BoxLocation Location { get; set; }
		public string Prompt { get; set; }
		public void Reset() { throw new NotImplementedException(); }
		public ShowBandLabels ShowBandLabels { get; set; }
		public GridItemStyle Style { get; set; }
		public GridItemStyle StyleMerged { get; set; }
		bool IStateManager.IsTrackingViewState { get { throw new NotImplementedException(); } }
		void IStateManager.LoadViewState(object state) { throw new NotImplementedException(); }
		object IStateManager.SaveViewState() { throw new NotImplementedException(); }
		void IStateManager.TrackViewState() { throw new NotImplementedException(); }
	}
}
