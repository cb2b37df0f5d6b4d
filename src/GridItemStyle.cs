using System.ComponentModel;
using System;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Style of a grid item. Besides the table item settings it holds padding, margin, per-side
	/// borders, a background image, a cursor and custom CSS rules, all in the style's own
	/// StateBag under their CSS names, so they take part in the style's view state.
	/// </summary>
	public class GridItemStyle : System.Web.UI.WebControls.TableItemStyle
	{
		// The StateBag entries this class adds to those of the base class.
		private static readonly string[] ownKeys = {
			"background-image", "cursor", "custom-rules",
			"padding-left", "padding-top", "padding-right", "padding-bottom",
			"margin-left", "margin-top", "margin-right", "margin-bottom",
			"border-left-color", "border-top-color", "border-right-color", "border-bottom-color",
			"border-left-width", "border-top-width", "border-right-width", "border-bottom-width" };

		// The base class's own bookkeeping entry in the StateBag (its set-property bits).
		private const string SetBitsKey = "_!SB";

		/// <summary>When set, the renderer writes a normal font weight for this style.</summary>
		internal bool renderNoBold;

		public GridItemStyle(bool trackViewState, UltraWebGrid grid)
		{
			this.Grid = grid;
			if (trackViewState)
				this.TrackViewState();
		}

		public GridItemStyle(UltraWebGrid grid) : this(false, grid)
		{
		}

		/// <summary>The grid the style belongs to.</summary>
		public UltraWebGrid Grid { get; set; }

		#region Own settings

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Spacing Padding { get { return new Spacing(this.ViewState, "padding"); } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Spacing Margin { get { return new Spacing(this.ViewState, "margin"); } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BorderDetails BorderDetails { get { return new BorderDetails(this.ViewState); } }

		/// <summary>True when a colour or width is set for a single side of the border.</summary>
		public bool HasBorderDetails { get { return this.HasOwn("border-"); } }

		public string BackgroundImage
		{
			get { return (string)this.ViewState["background-image"]; }
			set { this.ViewState["background-image"] = value; }
		}

		public Cursors Cursor
		{
			get
			{
				object o = this.ViewState["cursor"];
				if (o != null) return (Cursors)o;
				else return Cursors.NotSet;
			}
			set
			{
				this.ViewState["cursor"] = value;
			}
		}

		/// <summary>CSS declarations written as they are after the style's own.</summary>
		public string CustomRules
		{
			get { return (string)this.ViewState["custom-rules"]; }
			set { this.ViewState["custom-rules"] = value; }
		}

		#endregion Own settings

		#region Empty tests

		/// <summary>True when the style sets nothing.</summary>
		public new bool IsEmpty()
		{
			return base.IsEmpty && !this.HasOwn("");
		}

		/// <summary>
		/// True when the style sets nothing; with <paramref name="ignoreCssClass"/> a class name
		/// alone also counts as empty, since it gives no declaration for a generated CSS class.
		/// </summary>
		public bool IsEmpty(bool ignoreCssClass)
		{
			if (!ignoreCssClass)
				return this.IsEmpty();
			foreach (string key in this.ViewState.Keys)
				if (key != "CssClass" && key != SetBitsKey && this.ViewState[key] != null)
					return false;
			return true;
		}

		/// <summary>True when no font setting is made.</summary>
		public bool IsFontEmpty()
		{
			FontInfo f = this.Font;
			return f.Names.Length == 0 && f.Size.IsEmpty && !f.Bold && !f.Italic && !f.Underline && !f.Overline && !f.Strikeout;
		}

		private bool HasOwn(string prefix)
		{
			foreach (string key in ownKeys)
				if (key.StartsWith(prefix) && this.ViewState[key] != null)
					return true;
			return false;
		}

		#endregion Empty tests

		#region Copy, merge, reset

		/// <summary>Copies every setting made in <paramref name="s"/> over this style's.</summary>
		public override void CopyFrom(System.Web.UI.WebControls.Style s)
		{
			base.CopyFrom(s);
			GridItemStyle style = s as GridItemStyle;
			if (style != null)
				foreach (string key in ownKeys)
					if (style.ViewState[key] != null)
						this.ViewState[key] = style.ViewState[key];
		}

		/// <summary>Takes every setting made in <paramref name="s"/> that this style does not make.</summary>
		public override void MergeWith(System.Web.UI.WebControls.Style s)
		{
			base.MergeWith(s);
			GridItemStyle style = s as GridItemStyle;
			if (style != null)
				this.Take(style, "");
		}

		/// <summary>
		/// Takes from <paramref name="style"/> only the settings named by CSS property in
		/// <paramref name="styleNames"/> (separated by ';') that this style does not make.
		/// "padding" and "margin" stand for all four sides; names without a setting are skipped.
		/// </summary>
		public void MergeWith(GridItemStyle style, string styleNames)
		{
			foreach (string name in styleNames.Split(';'))
			{
				string css = name.Trim();
				switch (css)
				{
					case "": break;
					case "background": if (this.Lacks(style, "BackColor")) this.BackColor = style.BackColor; break;
					case "color": if (this.Lacks(style, "ForeColor")) this.ForeColor = style.ForeColor; break;
					case "border-color": if (this.Lacks(style, "BorderColor")) this.BorderColor = style.BorderColor; break;
					case "border-style": if (this.Lacks(style, "BorderStyle")) this.BorderStyle = style.BorderStyle; break;
					case "border-width": if (this.Lacks(style, "BorderWidth")) this.BorderWidth = style.BorderWidth; break;
					case "height": if (this.Lacks(style, "Height")) this.Height = style.Height; break;
					case "width": if (this.Lacks(style, "Width")) this.Width = style.Width; break;
					case "text-align": if (this.Lacks(style, "HorizontalAlign")) this.HorizontalAlign = style.HorizontalAlign; break;
					case "vertical-align": if (this.Lacks(style, "VerticalAlign")) this.VerticalAlign = style.VerticalAlign; break;
					case "white-space": if (this.Lacks(style, "Wrap")) this.Wrap = style.Wrap; break;
					case "font": this.Font.MergeWith(style.Font); break;
					default: this.Take(style, css); break;
				}
			}
		}

		/// <summary>Clears every setting of the style.</summary>
		public override void Reset()
		{
			base.Reset();
			foreach (string key in ownKeys)
				this.ViewState.Remove(key);
		}

		// True when the setting stored under key is made in style but not in this one.
		private bool Lacks(GridItemStyle style, string key)
		{
			return this.ViewState[key] == null && style.ViewState[key] != null;
		}

		// Takes from style the own settings named css, or starting with css + "-" ("" takes all),
		// that this style does not make.
		private void Take(GridItemStyle style, string css)
		{
			foreach (string key in ownKeys)
				if ((css.Length == 0 || key == css || key.StartsWith(css + "-")) && this.Lacks(style, key))
					this.ViewState[key] = style.ViewState[key];
		}

		#endregion Copy, merge, reset

		/// <summary>
		/// The height left for the content of an item of the given pixel height once the style's
		/// top and bottom padding and border widths are taken off (box sizing of standards mode).
		/// Other units are returned unchanged.
		/// </summary>
		internal static Unit CalcHeightMinus(GridItemStyle style, Unit height)
		{
			if (height.Type != UnitType.Pixel)
				return height;
			BorderDetails borders = style.BorderDetails;
			double minus = Pixels(style.Padding.Top) + Pixels(style.Padding.Bottom)
				+ Pixels(borders.WidthTop.IsEmpty ? style.BorderWidth : borders.WidthTop)
				+ Pixels(borders.WidthBottom.IsEmpty ? style.BorderWidth : borders.WidthBottom);
			return Unit.Pixel(Math.Max(0, (int)(height.Value - minus)));
		}

		private static double Pixels(Unit unit)
		{
			return unit.Type == UnitType.Pixel ? unit.Value : 0;
		}
	}
}
