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
	/// <summary>
	/// A cell whose value changed on postback, with the value to validate
	/// </summary>
	public class ChangedCellPair
	{
		/// <summary>
		/// The changed cell
		/// </summary>
		public UltraGridCell Cell { get; set; }

		/// <summary>
		/// The value posted for the cell
		/// </summary>
		public object ChangedValue { get; set; }
	}
}
