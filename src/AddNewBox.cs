namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>The box of buttons that add a row to a band.</summary>
	public class AddNewBox : LayoutPart
	{
		public AddNewBox() : base(1)
		{
		}

		public bool Hidden
		{
			get { return this.Get("Hidden", false); }
			set { this.ViewState["Hidden"] = value; }
		}

		public BoxLocation Location
		{
			get { return this.Get("Location", BoxLocation.Bottom); }
			set { this.ViewState["Location"] = value; }
		}

		/// <summary>Style of the buttons.</summary>
		public GridItemStyle ButtonStyle
		{
			get { return this.GetStyle(0); }
		}

		/// <summary>The button style merged with the layout's merged header style.</summary>
		public GridItemStyle ButtonStyleMerged
		{
			get { return this.MergedStyle(0, this.lo.HeaderStyleMerged); }
		}

		/// <summary>Copies the settings and style of source.</summary>
		public AddNewBox CopyFrom(AddNewBox source)
		{
			this.CopyState(source);
			return this;
		}
	}
}
