using System;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using Infragistics.WebUI.WebControls;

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

		/// <summary>
		/// The ID of the data source control. Set without refusing a grid whose DataSource is set
		/// (Mono's base refuses that), as the callbacks clear it at their end.
		/// </summary>
		public override string DataSourceID
		{
			get { return base.DataSourceID; }
			set
			{
				this.ViewState["DataSourceID"] = value;
				this.OnDataPropertyChanged();
			}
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
		internal string dtdRowHeightAttribute = "height";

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
			set
			{
				// The order is the one of the band being bound: the band under the row to
				// expand, or the top band.
				this._sortOrder = value;
				UltraGridBand band = this.Bands[this.rowToExpand == null ? 0 : this.rowToExpand.Length];
				if (band != null)
					band.sortOrder = value;
			}
		}

		/// <summary>The culture in which values travel between the client and the server.</summary>
		internal static readonly CultureInfo USCulture = new CultureInfo("en-US", false);
		#endregion

		#region Data source helpers
		/// <summary>The view of the data source control that DataSourceID names; null without one.</summary>
		internal DataSourceView GetDataSourceView()
		{
			if (this.DataSourceID.Length == 0)
				return null;
			IDataSource source = this.NamingContainer.FindControl(this.DataSourceID) as IDataSource;
			return source == null ? null : source.GetView(this.DataMember);
		}

		/// <summary>
		/// Turns the client's key strings (written with the server's culture) back into values of
		/// the types of the band's DataKeyField columns; an empty string is a null key.
		/// </summary>
		internal object[] CreateDataKeyArray(UltraGridBand band, string[] keys)
		{
			string[] fields = (band.DataKeyField ?? string.Empty).Split(',');
			object[] values = new object[keys.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				if (keys[i].Length > 0)
					values[i] = ParseValue(i < fields.Length ? DBBinding.FindColumn(band, fields[i]) : null, keys[i], CultureInfo.CurrentCulture);
			}
			return values;
		}

		/// <summary>Sets the cell's value from a client string parsed into its column's type.</summary>
		internal void SetCellValue(UltraGridCell cell, string value, CultureInfo culture)
		{
			cell.Value = ParseValue(cell.Column, value, culture);
		}

		// The string as a value of the column's DataType; the string itself without a type, and
		// null for an empty string of another type.
		private static object ParseValue(UltraGridColumn column, string value, CultureInfo culture)
		{
			Type type = column == null ? null : Type.GetType(column.DataType);
			if (type == null || type == typeof(string))
				return value;
			return value.Length == 0 ? null : TypeDescriptor.GetConverter(type).ConvertFromString(null, culture, value);
		}
		#endregion
	}
}
