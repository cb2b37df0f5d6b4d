using Infragistics.WebUI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The header of a column. Its settings are kept in the column's view state.
	/// </summary>
	public class ColumnHeader
	{
		private readonly UltraGridColumn column;
		private SimpleImage image;

		internal ColumnHeader(UltraGridColumn column)
		{
			this.column = column;
		}

		public string Caption
		{
			get { return column.Get<string>("HeaderCaption", null); }
			set { column.ViewState["HeaderCaption"] = value; }
		}

		/// <summary>The tooltip of the header.</summary>
		public string Title
		{
			get { return column.Get<string>("HeaderTitle", null); }
			set { column.ViewState["HeaderTitle"] = value; }
		}

		/// <summary>True when the column is to stay in place while the others scroll.</summary>
		public bool Fixed
		{
			get { return column.Get("HeaderFixed", false); }
			set { column.ViewState["HeaderFixed"] = value; }
		}

		/// <summary>True when the column is fixed and the layout uses fixed headers.</summary>
		public bool IsFixed
		{
			get { return Fixed && column.Band.Layout.UseFixedHeaders; }
		}

		public FixedHeaderIndicator FixedHeaderIndicator
		{
			get { return column.Get("FixedHeaderIndicator", column.Band.Layout.FixedHeaderIndicatorDefault); }
			set { column.ViewState["FixedHeaderIndicator"] = value; }
		}

		public SimpleImage Image
		{
			get
			{
				if (image == null)
					image = new SimpleImage();
				return image;
			}
			set { image = value; }
		}

		/// <summary>The column's header style over the band's merged header style.</summary>
		public GridItemStyle StyleMerged
		{
			get { return column.HeaderStyleMerged; }
		}
	}
}
