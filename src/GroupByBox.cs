using System.Drawing;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The box of the OutlookGroupBy view that holds the headers of the grouping columns and the
	/// labels of their bands.
	/// </summary>
	public class GroupByBox : LayoutPart
	{
		public GroupByBox() : base(2)
		{
		}

		public bool Hidden
		{
			get { return this.Get("Hidden", false); }
			set { this.ViewState["Hidden"] = value; }
		}

		public BoxLocation Location
		{
			get { return this.Get("Location", BoxLocation.Top); }
			set { this.ViewState["Location"] = value; }
		}

		/// <summary>Text shown in the box.</summary>
		public string Prompt
		{
			get { return this.Get("Prompt", string.Empty); }
			set { this.ViewState["Prompt"] = value; }
		}

		/// <summary>Which bands get a label in the box.</summary>
		public ShowBandLabels ShowBandLabels
		{
			get { return this.Get("ShowBandLabels", ShowBandLabels.Default); }
			set { this.ViewState["ShowBandLabels"] = value; }
		}

		/// <summary>How the buttons in the box are connected.</summary>
		public ButtonConnectorStyle ButtonConnectorStyle
		{
			get { return this.Get("ButtonConnectorStyle", ButtonConnectorStyle.None); }
			set { this.ViewState["ButtonConnectorStyle"] = value; }
		}

		public Color ButtonConnectorColor
		{
			get { return this.Get("ButtonConnectorColor", Color.Empty); }
			set { this.ViewState["ButtonConnectorColor"] = value; }
		}

		public GridItemStyle Style
		{
			get { return this.GetStyle(0); }
		}

		/// <summary>The box style merged with the layout's frame style.</summary>
		public GridItemStyle StyleMerged
		{
			get { return this.MergedStyle(0, this.lo.FrameStyle); }
		}

		/// <summary>Style of the band labels.</summary>
		public GridItemStyle BandLabelStyle
		{
			get { return this.GetStyle(1); }
		}

		/// <summary>The band label style merged with the layout's merged header style.</summary>
		public GridItemStyle BandLabelStyleMerged
		{
			get { return this.MergedStyle(1, this.lo.HeaderStyleMerged); }
		}

		/// <summary>Copies the settings and styles of source.</summary>
		public GroupByBox CopyFrom(GroupByBox source)
		{
			this.CopyState(source);
			return this;
		}
	}
}
