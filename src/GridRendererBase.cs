using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Base of the grid renderers: the writer state, the writing and formatting helpers and the
	/// order in which a visit renders the grid.
	/// </summary>
	internal abstract class GridRendererBase
	{
		#region Constants

		internal const string COMMA = ",";
		internal const string DASH = "-";
		internal const string QUOTE = "\"";
		internal const string SEMICOLON = ";";
		internal const char inchar = '\t';
		internal static readonly string newLine = Environment.NewLine;

		#endregion Constants

		#region Writer state

		internal UltraGridLayout lo;							// layout being rendered
		internal HtmlTextWriter o;								// output
		internal UltraGridBand currentBand;						// band of the table being rendered
		internal RowsCollection currentRows;					// rows whose headers are being rendered
		internal int level;										// indentation depth
		internal StringBuilder sbRender = new StringBuilder();	// scratch buffer
		internal string litPrefix = string.Empty;				// prefix of literal attributes
		internal bool addNewIncl;								// the add-new box is rendered
		internal bool useFixedHeaders;
		internal bool allowClientSort;
		internal StringBuilder expandedRowsInfo;				// quoted ids of the expanded rows
		internal StringBuilder selectedRowsInfo;				// quoted ids of the selected rows
		internal StringBuilder selectedCellsInfo;				// quoted ids of the selected cells

		#endregion Writer state

		#region CSS class suffixes (a class is named grid name, dash, [band, dash,] suffix)

		internal string headerClassStr = "hc";
		internal string footerClassStr = "fc";
		internal string itemClassStr = "ic";
		internal string altItemClassStr = "aic";
		internal string selectedItemClassStr = "sic";
		internal string selectedHeaderClassStr = "shc";
		internal string rowLabelClassStr = "rlc";
		internal string editCellClassStr = "ec";
		internal string expAreaClassStr = "eac";
		internal string groupByRowClassStr = "grc";
		internal string selectedGroupByRowClassStr = "sgrc";
		internal string groupByBoxBandLabelClassStr = "gbl";
		internal string valueListClassStr = "vl";
		internal string cellButtonClassStr = "cb";
		internal string selectedColumnItemClassStr = "sci";
		internal string selectedColumnHeaderClassStr = "sch";
		internal string calcErrorClassStr = "ce";
		internal string footerErrorClassStr = "fe";
		internal string fixedCellClassStr = "fic";
		internal string fixedHeaderClassStr = "fhc";
		internal string fixedFooterClassStr = "ffc";
		internal string addNewBoxButtonClassStr = "anb";

		#endregion CSS class suffixes

		protected GridRendererBase(UltraGridLayout lo)
		{
			this.lo = lo;
		}

		#region Visit

		/// <summary>
		/// Renders the grid: the no-data message alone, or the CSS classes, the script tags, the
		/// frame with its tables and the post-render script arrays.
		/// </summary>
		public virtual void VisitObjects(HtmlTextWriter output)
		{
			this.o = output;
			if (this.ShouldEmitNoDataMessage(this.lo.Grid.Bands))
			{
				this.EmitNoDataMessage(this.lo.NoDataMessage);
				return;
			}
			this.PreBuildAll();
			this.RenderCSSClasses();
			this.RenderSpecificJavaScript();
			this.RenderTableFrame();
			output.Flush();
			this.RenderPostJavaScript();
		}

		internal abstract bool ShouldEmitNoDataMessage(BandsCollection bands);
		internal abstract void EmitNoDataMessage(string message);
		internal abstract void PreBuildAll();
		internal abstract void RenderSpecificJavaScript();
		internal abstract void RenderTableFrame();
		internal abstract void RenderPostJavaScript();

		/// <summary>The script tags every page with the grid needs.</summary>
		public abstract string RenderGeneralJavaScript(Page page);

		internal abstract void RenderCSSClasses();
		internal abstract void RenderCSSClass(GridItemStyle style, string name);
		internal abstract void RenderTable(RowsCollection rows);
		internal abstract void RenderTableEvent();
		internal abstract void RenderColumnsHeaders(RowsCollection rows);
		internal abstract void RenderTableData(RowsCollection rows);
		internal abstract void RenderRowPreArea(UltraGridRow row);
		internal abstract void RenderRowLabel(UltraGridRow row);
		internal abstract void RenderRowData(UltraGridRow row);
		internal abstract void RenderHiddenRow(UltraGridRow row);
		internal abstract void RenderRowGroupBy(GroupByRow row, int width);
		internal abstract void RenderRowExpAreaStyleClass();
		internal abstract void RenderRowExpAreaStyleClass(StringBuilder res);
		internal abstract void RenderRowExpAreaBandStyleClass(UltraGridBand band);
		internal abstract void RenderRowExpAreaBandStyleClass(StringBuilder res, UltraGridBand band);
		internal abstract void RenderRowLabelStyleClass(UltraGridRow row);
		internal abstract void RenderStatusLineArea();
		internal abstract void RenderGroupByBoxItemColumnStyleClass();
		internal abstract void RenderGroupByBoxItemBand(UltraGridBand band);
		internal abstract void RenderColumnArray(int bandNo);
		internal abstract void RenderClientSideEventsArray();

		#endregion Visit

		#region Writing

		// Indentation and line breaks are left out with CompactRendering and for Netscape browsers.
		private bool Smart
		{
			get { return !this.lo.CompactRendering && !this.lo.IsNetscape(); }
		}

		internal void w(string s) { this.o.Write(s); }
		internal void w(string format, params object[] args) { this.o.Write(string.Format(format, args)); }
		internal void wf(string format, params object[] args) { this.o.Write(string.Format(format, args)); }
		internal void wl() { this.o.WriteLine(); }
		internal void wl(string s) { this.o.WriteLine(s); }

		/// <summary>Writes the indentation of the current level.</summary>
		internal void wi() { if (this.Smart) this.o.Write(new string(inchar, this.level)); }
		internal void iw(string s) { this.wi(); this.w(s); }
		internal void iwl(string s) { this.wi(); this.wl(s); }

		/// <summary>Writes the text after the indentation, which compact rendering leaves out.</summary>
		internal void siw(string s) { this.wi(); this.w(s); }
		internal void siwl(string s) { this.wi(); this.swl(s); }
		internal void siwl(string format, params object[] args) { this.siwl(string.Format(format, args)); }

		/// <summary>Writes the text and a line break, which compact rendering leaves out.</summary>
		internal void swl(string s) { this.w(s); if (this.Smart) this.wl(); }
		internal void swl(string format, params object[] args) { this.swl(string.Format(format, args)); }

		internal void indent() { ++this.level; }
		internal void outdent() { --this.level; }

		#endregion Writing

		#region Text helpers

		internal static string concat(StringBuilder sb, string[] parts)
		{
			foreach (string part in parts)
				sb.Append(part);
			return sb.ToString();
		}

		internal string concat(params string[] parts)
		{
			return string.Concat(parts);
		}

		/// <summary>The six hex digits of the colour's red, green and blue.</summary>
		internal string tohex(int argb)
		{
			return (argb & 0xFFFFFF).ToString("X6");
		}

		/// <summary>The CSS name of a border style; "" when not set.</summary>
		internal string borderStyleToString(BorderStyle borderStyle)
		{
			return borderStyle == BorderStyle.NotSet ? string.Empty : borderStyle.ToString().ToLowerInvariant();
		}

		internal static string UrlEncode(string s) { return HttpUtility.UrlEncode(s); }
		internal string UrlEncode(object s) { return HttpUtility.UrlEncode(s == null ? null : s.ToString()); }
		internal static string UrlDecode(string s) { return HttpUtility.UrlDecode(s); }

		#endregion Text helpers

		#region Styles

		/// <summary>
		/// The class attribute value of an item: the style's CssClass and, when the style makes
		/// settings of its own, the generated class name; "" when neither.
		/// </summary>
		internal string GetStyleName(GridItemStyle style, string name)
		{
			string cssClass = style.CssClass;
			if (style.IsEmpty(true))
				return cssClass;
			return cssClass.Length > 0 ? this.concat(cssClass, " ", name) : name;
		}

		/// <summary>The style's CSS declarations, each followed by the separator.</summary>
		internal string writeStyles(GridItemStyle style, string separator)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string declaration in Declarations(style))
				sb.Append(declaration).Append(separator);
			if (!string.IsNullOrEmpty(style.CustomRules))
				sb.Append(style.CustomRules).Append(separator);
			return sb.ToString();
		}

		/// <summary>
		/// Writes the style's declarations of one CSS property; a property without a dash
		/// ("font", "padding") also stands for its longhands ("font-size", "padding-left").
		/// </summary>
		internal void writeStyle(GridItemStyle style, string cssProperty)
		{
			foreach (string declaration in Declarations(style))
			{
				string name = declaration.Substring(0, declaration.IndexOf(':'));
				if (name == cssProperty || cssProperty.IndexOf('-') < 0 && name.StartsWith(cssProperty + DASH))
					this.w(declaration);
			}
		}

		private static List<string> Declarations(GridItemStyle style)
		{
			List<string> list = new List<string>();
			System.Web.UI.WebControls.Style s = style;
			AddColor(list, "background-color", s.BackColor);
			if (!string.IsNullOrEmpty(style.BackgroundImage))
				list.Add("background-image:url(" + style.BackgroundImage + ");");
			AddColor(list, "border-color", s.BorderColor);
			if (s.BorderStyle != BorderStyle.NotSet)
				list.Add("border-style:" + s.BorderStyle.ToString().ToLowerInvariant() + ";");
			AddUnit(list, "border-width", s.BorderWidth);
			BorderDetails border = style.BorderDetails;
			AddColor(list, "border-left-color", border.ColorLeft);
			AddColor(list, "border-top-color", border.ColorTop);
			AddColor(list, "border-right-color", border.ColorRight);
			AddColor(list, "border-bottom-color", border.ColorBottom);
			AddUnit(list, "border-left-width", border.WidthLeft);
			AddUnit(list, "border-top-width", border.WidthTop);
			AddUnit(list, "border-right-width", border.WidthRight);
			AddUnit(list, "border-bottom-width", border.WidthBottom);
			AddColor(list, "color", s.ForeColor);
			FontInfo font = s.Font;
			if (font.Names.Length > 0)
				list.Add("font-family:" + string.Join(",", font.Names) + ";");
			if (!font.Size.IsEmpty)
				list.Add("font-size:" + font.Size.ToString() + ";");
			if (font.Bold || style.renderNoBold)
				list.Add(font.Bold ? "font-weight:bold;" : "font-weight:normal;");
			if (font.Italic)
				list.Add("font-style:italic;");
			if (font.Underline || font.Overline || font.Strikeout)
				list.Add("text-decoration:" + (font.Underline ? "underline " : "") + (font.Overline ? "overline " : "") + (font.Strikeout ? "line-through" : "").TrimEnd() + ";");
			AddUnit(list, "height", s.Height);
			AddUnit(list, "width", s.Width);
			if (style.HorizontalAlign != HorizontalAlign.NotSet)
				list.Add("text-align:" + style.HorizontalAlign.ToString().ToLowerInvariant() + ";");
			if (style.VerticalAlign != VerticalAlign.NotSet)
				list.Add("vertical-align:" + style.VerticalAlign.ToString().ToLowerInvariant() + ";");
			if (!style.Wrap)
				list.Add("white-space:nowrap;");
			AddSpacing(list, "padding", style.Padding);
			AddSpacing(list, "margin", style.Margin);
			if (style.Cursor != Cursors.NotSet)
				list.Add("cursor:" + style.Cursor.ToString().ToLowerInvariant() + ";");
			return list;
		}

		private static void AddColor(List<string> list, string name, Color color)
		{
			if (!color.IsEmpty)
				list.Add(name + ":" + ColorTranslator.ToHtml(color) + ";");
		}

		private static void AddUnit(List<string> list, string name, Unit unit)
		{
			if (!unit.IsEmpty)
				list.Add(name + ":" + unit.ToString() + ";");
		}

		private static void AddSpacing(List<string> list, string name, Spacing spacing)
		{
			AddUnit(list, name + "-left", spacing.Left);
			AddUnit(list, name + "-top", spacing.Top);
			AddUnit(list, name + "-right", spacing.Right);
			AddUnit(list, name + "-bottom", spacing.Bottom);
		}

		#endregion Styles

		#region Pager

		/// <summary>
		/// The pager's page links: Prev and Next in the PrevNext mode, otherwise the page numbers
		/// (custom labels with custom paging), QuickPages of them on each side of the current
		/// page when set; the current page is not a link.
		/// </summary>
		internal string RenderPagerLabels(Pager pager)
		{
			StringBuilder sb = new StringBuilder();
			int current = pager.CurrentPageIndex, count = pager.PageCount;
			if (pager.StyleMode == PagerStyleMode.PrevNext)
			{
				this.PageLink(sb, current - 1, pager.PrevText, current > 1);
				sb.Append(' ');
				this.PageLink(sb, current + 1, pager.NextText, current < count);
				return sb.ToString();
			}
			int first = 1, last = count;
			if (pager.QuickPages > 0)
			{
				first = Math.Max(1, current - pager.QuickPages);
				last = Math.Min(count, current + pager.QuickPages);
			}
			if (first > 1)
				this.PageLink(sb.Append(' '), first - 1, "...", true);
			for (int page = first; page <= last; page++)
			{
				string[] labels = pager.AllowCustomPaging ? pager.CustomLabels : null;
				string text = labels != null && page <= labels.Length ? labels[page - 1] : page.ToString();
				this.PageLink(sb.Append(' '), page, text, page != current);
			}
			if (last < count)
				this.PageLink(sb.Append(' '), last + 1, "...", true);
			return sb.ToString().TrimStart();
		}

		private void PageLink(StringBuilder sb, int page, string text, bool link)
		{
			if (link)
				sb.Append("<a href=\"javascript:igtbl_pageGrid('").Append(this.lo.Name).Append("',").Append(page).Append(");\">").Append(text).Append("</a>");
			else
				sb.Append(text);
		}

		#endregion Pager
	}
}
