namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Settings of the row in which a new row is typed. The layout holds the defaults
	/// (AddNewRowDefault); a band's own object falls back to them where it is not set.
	/// </summary>
	public class AddNewRow : LayoutPart
	{
		public AddNewRow() : base(0)
		{
		}

		/// <summary>The layout whose defaults apply.</summary>
		internal UltraGridLayout Layout
		{
			get { return this.lo; }
			set { this.lo = value; }
		}

		public AddNewRowVisible Visible
		{
			get { return this.Get("Visible", AddNewRowVisible.NotSet); }
			set { this.ViewState["Visible"] = value; }
		}

		/// <summary>Whether the row is above or below the rows of the band.</summary>
		public AddNewRowView View
		{
			get { return this.Get("View", AddNewRowView.NotSet); }
			set { this.ViewState["View"] = value; }
		}

		/// <summary>Visible, else the layout default's, else No.</summary>
		public AddNewRowVisible VisibleResolved
		{
			get
			{
				if (this.Visible != AddNewRowVisible.NotSet) return this.Visible;
				AddNewRow defaults = this.Defaults;
				return defaults != null ? defaults.VisibleResolved : AddNewRowVisible.No;
			}
		}

		/// <summary>View, else the layout default's, else Top.</summary>
		public AddNewRowView ViewResolved
		{
			get
			{
				if (this.View != AddNewRowView.NotSet) return this.View;
				AddNewRow defaults = this.Defaults;
				return defaults != null ? defaults.ViewResolved : AddNewRowView.Top;
			}
		}

		// The layout's defaults, or null when this object is them or has no layout.
		private AddNewRow Defaults
		{
			get { return this.lo == null || !this.lo.HasAddNewRow || this.lo.AddNewRowDefault == this ? null : this.lo.AddNewRowDefault; }
		}

		/// <summary>Copies the settings of source.</summary>
		public AddNewRow CopyFrom(AddNewRow source)
		{
			this.CopyState(source);
			return this;
		}
	}
}
