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
	public class StateChangeProcessor
	{
		internal StateChangeProcessor(UltraWebGrid grid, StateChanges stateChanges, bool fireEvents) { }
		internal ArrayList ChangedRows { get; set; }
		internal UltraGridRow FirstRowOnNextPage { get; set; }
		internal ArrayList OldChangedRows { get; set; }
		internal void ProcessChanges() { throw new NotImplementedException(); }
	}
}
