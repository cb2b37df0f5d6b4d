using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.IO;
using System.Xml;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.Shared
{
	public class BorderDetails
	{
		public Color ColorBottom { get; set; }
		public Color ColorLeft { get; set; }
		public Color ColorRight { get; set; }
		public Color ColorTop { get; set; }
		public Unit WidthBottom { get; set; }
		public Unit WidthLeft { get; set; }
		public Unit WidthRight { get; set; }
		public Unit WidthTop { get; set; }
	}
}
