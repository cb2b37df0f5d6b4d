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
		#region Properties over the backing fields
		/// <summary>The bands of the grid's layout.</summary>
		[Browsable(false)]
		public BandsCollection Bands
		{
			get { return this.DisplayLayout.Bands; }
		}

		/// <summary>Which parts a data bind builds: columns, rows or both.</summary>
		internal BindingOption BindingOption
		{
			get { return this.bindingOption; }
			set { this.bindingOption = value; }
		}

		/// <summary>The DataSourceID the grid was bound through when it was initialized.</summary>
		internal string BoundDataSourceID
		{
			get { return this.boundDataSourceID; }
			set { this.boundDataSourceID = value; }
		}

		/// <summary>The requesting browser, as the renderers test it.</summary>
		internal ClientMachine Client
		{
			get
			{
				if (this._Client == null)
					this._Client = new ClientMachine(this.Context != null ? this.Context.Request.UserAgent : null);
				return this._Client;
			}
		}

		/// <summary>The row attribute that carries a row's height in XHTML documents.</summary>
		internal string dtdRowVertAlign = "height";

		/// <summary>True while the grid answers an XmlHttp (callback) request.</summary>
		internal bool IsXmlHttpRequest
		{
			get { return this.isXmlHttpRequest; }
			set { this.isXmlHttpRequest = value; }
		}

		/// <summary>The sort order the client asked for, DataView style ("Key DESC, Key2").</summary>
		internal string SortOrder
		{
			get { return this._sortOrder; }
			set { this._sortOrder = value; }
		}

		/// <summary>The culture in which values travel between the client and the server.</summary>
		internal static readonly CultureInfo USCulture = new CultureInfo("en-US", false);
		#endregion

		internal DataSourceView GetDataSourceView() { throw new NotImplementedException(); }
		internal object[] CreateDataKeyArray(UltraGridBand band, string[] keys) { throw new NotImplementedException(); }
		internal void SetCellValue(UltraGridCell cell, string value, CultureInfo culture) { throw new NotImplementedException(); }
	}
}
