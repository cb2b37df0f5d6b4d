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
	public class AddNewRow : System.Web.UI.IStateManager
	{
		public UltraGridLayout Layout { get; set; }
		public AddNewRow CopyFrom(AddNewRow source) { throw new NotImplementedException(); }
		public void Reset() { throw new NotImplementedException(); }
		public AddNewRowView ViewResolved { get; set; }
		public AddNewRowVisible Visible { get; set; }
		public AddNewRowVisible VisibleResolved { get; set; }
		bool IStateManager.IsTrackingViewState { get { throw new NotImplementedException(); } }
		void IStateManager.LoadViewState(object state) { throw new NotImplementedException(); }
		object IStateManager.SaveViewState() { throw new NotImplementedException(); }
		void IStateManager.TrackViewState() { throw new NotImplementedException(); }
	}
}
