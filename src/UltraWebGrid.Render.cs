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
		/// <summary>Binds the data when DataBind asks for it; rows kept in view state need nothing here.</summary>
		protected override void CreateControlHierarchy(bool useDataSource)
		{
			if (useDataSource)
				this.dataBinding.DataBind();
		}
		protected override void PrepareControlHierarchy() { throw new NotImplementedException(); }
	}
}
