using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared.Util;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The parts of the DHTML renderer the other parts call: the visit steps, headers, footers,
	/// cells, the boxes, the style class strings and the script tags.
	/// </summary>
	internal partial class RenderDHTMLGrid
	{
		private bool renderingStationary;		// the first band's headers or footers are being written outside the scrolling area

		internal RenderDHTMLGrid(UltraGridLayout lo) : base(lo)
		{
		}

		/// <summary>The line break written between CSS declarations.</summary>
		internal new string newLine
		{
			get { return GridRendererBase.newLine; }
		}

		#region Visit steps

		/// <summary>True when the grid has no column or no row to show.</summary>
		internal override bool ShouldEmitNoDataMessage(BandsCollection bands)
		{
			return bands.Count == 0 || bands[0].Columns.Count == 0 || this.lo.Rows.Count == 0;
		}

		/// <summary>Writes the message in the grid's frame.</summary>
		internal override void EmitNoDataMessage(string message)
		{
			this.wf("<div id='{0}_main'{1}{2}>{3}</div>", this.lo.Name, this.ClassAttribute(this.lo.FrameStyle.CssClass),
				this.StyleAttribute(this.writeStyles(this.lo.FrameStyle, "")), HttpUtility.HtmlEncode(message));
			this.wl();
		}

		/// <summary>Sets the writer state for a visit starting at the first band.</summary>
		internal override void PreBuildAll()
		{
			this.level = 0;
			this.currentBand = this.lo.Bands[0];
			this.useFixedHeaders = this.lo.UseFixedHeaders;
			this.addNewIncl = this.lo.Grid.addNewIncl || this.lo.HasAddNewBox && !this.lo.AddNewBox.Hidden;
			this.expandedRowsInfo = this.selectedRowsInfo = this.selectedCellsInfo = null;
		}

		/// <summary>Writes the general script tags, then the tag of the grid's own script.</summary>
		internal override void RenderSpecificJavaScript()
		{
			this.w(this.RenderGeneralJavaScript(this.lo.Grid.Page));
			string file = UltraGridLayout.JS_FileNameDef
				+ (this.lo.Grid.Browser == BrowserLevel.Xml ? UltraGridLayout.JS_xml : this.lo.ReadOnly != ReadOnly.None ? UltraGridLayout.JS_ro : UltraGridLayout.JS_dom)
				+ UltraGridLayout.JS_extDef;
			this.wl(ScriptTag(this.lo.Grid, this.lo.JavaScriptFileName, file));
		}

		public override string RenderGeneralJavaScript(Page page)
		{
			return RenderDHTMLGrid.RenderGeneralJavaScript(this.lo.Grid);
		}

		/// <summary>The tag of the script all grids share: JavaScriptFileNameCommon, else the built-in one.</summary>
		internal static string RenderGeneralJavaScript(UltraWebGrid grid)
		{
			return ScriptTag(grid, grid.DisplayLayout.JavaScriptFileNameCommon, UltraGridLayout.JS_FileNameDef + UltraGridLayout.JS_extDef) + GridRendererBase.newLine;
		}

		// The file given resolved against the grid; else the built-in file from the configured
		// script directory, or as the embedded resource when none is configured.
		private static string ScriptTag(UltraWebGrid grid, string file, string builtIn)
		{
			string src;
			if (!string.IsNullOrEmpty(file))
				src = ClientScript.ResolveUrl(file, grid);
			else if (ClientScript.IsScriptDirectoryDefinedInConfig())
				src = ClientScript.ResolveImageDirectory(null, grid) + builtIn;
			else
				src = grid.Page.ClientScript.GetWebResourceUrl(typeof(UltraWebGrid), UltraGridLayout.JS_Path + builtIn);
			return "<script type=\"text/javascript\" src=\"" + HttpUtility.HtmlAttributeEncode(src) + "\"></script>";
		}

		/// <summary>
		/// The frame: a table holding the top boxes, the stationary headers, the scrolling area
		/// with the grid's table, the status line area and the pager.
		/// </summary>
		internal override void RenderTableFrame()
		{
			this.siw(this.concat("<table id='", this.lo.Name, "_main' border='0' cellpadding='0' cellspacing='0'"));
			this.w(this.ClassAttribute(this.lo.FrameStyle.CssClass));
			this.swl(this.concat(this.StyleAttribute(this.writeStyles(this.lo.FrameStyle, "")), ">"));
			this.indent();
			if (ViewType.OutlookGroupBy == this.lo.ViewType && BoxLocation.Top == this.lo.GroupByBox.Location && !this.lo.GroupByBox.Hidden)
				this.RenderGroupByBox();
			if (this.addNewIncl && BoxLocation.Top == this.lo.AddNewBox.Location)
				this.RenderAddNewBox();
			if (this.IsStationary(this.lo.Bands[0].HasStationaryHeader))
				this.RenderStationary("_hdr", true);
			this.siwl("<tr><td>");
			this.siwl(this.concat("<div id='", this.lo.Name, "_div' style='", this.Overflow(), "width:100%;",
				this.lo.FrameStyle.Height.IsEmpty ? "" : "height:100%;", "position:relative;'>"));
			this.RenderTable(this.lo.Rows);
			this.siwl("</div>");
			this.siwl("</td></tr>");
			this.RenderStatusLineArea();
			if (this.lo.Pager.AllowPaging)
			{
				Pager pager = this.lo.Pager;
				string align = pager.Alignment == HorizontalAlign.NotSet ? "" : "text-align:" + pager.Alignment.ToString().ToLowerInvariant() + ";";
				this.siwl(this.concat("<tr><td id='", this.lo.Name, "_pager'", this.StyleAttribute(align + this.writeStyles(pager.Style, "")),
					">", this.RenderPagerLabels(pager), "</td></tr>"));
			}
			this.outdent();
			this.siwl("</table>");
		}

		// The overflow of the scrolling area from ScrollBar and ScrollBarView.
		private string Overflow()
		{
			string value = this.lo.ScrollBar == ScrollBar.Always ? "scroll;" : this.lo.ScrollBar == ScrollBar.Never ? "hidden;" : "auto;";
			switch (this.lo.ScrollBarView)
			{
				case ScrollBarView.Horizontal: return "overflow:hidden;overflow-x:" + value;
				case ScrollBarView.Vertical: return "overflow:hidden;overflow-y:" + value;
				default: return "overflow:" + value;
			}
		}

		/// <summary>
		/// The script after the grid: the column arrays of every band, the events array and the
		/// lists of the expanded rows, selected rows and selected cells met while rendering.
		/// </summary>
		internal override void RenderPostJavaScript()
		{
			this.iwl("<script type=\"text/javascript\">");
			this.indent();
			for (int i = 0; i < this.lo.Bands.Count; i++)
				this.RenderColumnArray(i);
			this.RenderClientSideEventsArray();
			this.RenderIdList("ExpandedRows", this.expandedRowsInfo);
			this.RenderIdList("SelectedRows", this.selectedRowsInfo);
			this.RenderIdList("SelectedCells", this.selectedCellsInfo);
			this.outdent();
			this.iwl("</script>");
		}

		private void RenderIdList(string name, StringBuilder ids)
		{
			this.iwl(this.concat("igtbl_", this.lo.Name, "_", name, " = [", ids == null ? "" : ids.ToString(), "];"));
		}

		#endregion Visit steps

		#region Headers and footers

		/// <summary>
		/// Writes the band's header row into sb, each line after the indentation given: the
		/// expansion and row selector corners, then a header per rendered column. The rows under
		/// a group-by row go without, the band's headers being above the groups; stationary
		/// headers of the first band are written above the scrolling area instead.
		/// </summary>
		internal void RenderColumnsHeaders(StringBuilder sb, UltraGridBand band, string indent)
		{
			if (band.ColHeadersVisible != ShowMarginInfo.Yes || this.currentRows.Owner is GroupByRow
				|| this.currentRows.Owner == null && this.IsStationary(band.HasStationaryHeader) && !this.renderingStationary)
				return;
			string name = this.lo.Name;
			wsl(sb, "<thead>", indent);
			ws(sb, "<tr>", indent);
			if (this.HasExpansionArea)
			{
				sb.Append("<th");
				if (band.HasHeaderStyle || band.HasRowExpAreaStyle) this.RenderRowExpAreaBandStyleClass(sb, band);
				else this.RenderRowExpAreaStyleClass(sb);
				if (band.IndentationResolved > 0) sb.Append(" width='").Append(band.GetIndentationString(false)).Append("'");
				sb.Append("></th>");
			}
			if (band.RowSelectorsResolved != RowSelectors.No)
				sb.Append("<th").Append(this.ClassAttribute(this.HeaderClass(band))).Append(" width='").Append(this.RowSelectorWidth(band)).Append("'></th>");
			foreach (UltraGridColumn column in band.Columns)
			{
				if (!this.IsRendered(column))
					continue;
				sb.AppendFormat("<th id='{0}c_{1}_{2}' columnNo='{2}'", name, band.Index, column.Index);
				sb.Append(this.ClassAttribute(this.ResolveStyleString(column, 0)));
				sb.Append(this.StyleAttribute(column, this.ResolveStyleString(column, 1)));
				if (!column.WidthResolved.IsEmpty) sb.Append(" width='").Append(column.WidthResolved.ToString()).Append("'");
				if (!string.IsNullOrEmpty(column.Header.Title)) sb.Append(" title=\"").Append(HttpUtility.HtmlAttributeEncode(column.Header.Title)).Append("\"");
				sb.Append(">");
				TemplatedColumn templated = column as TemplatedColumn;
				if (templated != null && templated.HeaderItem != null)
					sb.Append(RenderToString(templated.HeaderItem));
				else
					sb.Append(string.IsNullOrEmpty(column.HeaderText) ? "&nbsp;" : column.HeaderText);
				// a sorted column carries the sort image, as in the group-by box
				if (column.SortIndicator == SortIndicator.Ascending || column.SortIndicator == SortIndicator.Descending)
					sb.AppendFormat("&nbsp;<img src='{0}' border='0' width='12' height='12' imgType='sort'{1} />",
						column.SortIndicator == SortIndicator.Ascending ? this.lo.ImageUrls.SortAscendingResolved : this.lo.ImageUrls.SortDescendingResolved,
						this.lo.Section508Compliant ? " alt=''" : "");
				sb.Append("</th>");
			}
			sb.Append("</tr>");
			if (indent.Length > 0) sb.Append(GridRendererBase.newLine);
			wsl(sb, "</thead>", indent);
		}

		/// <summary>
		/// Writes the footer row of the rows' band: the corners, then per rendered column the
		/// footer template or text (the column's summary over the rows when it has a FooterTotal).
		/// The first band's footers stay out of its table when they are stationary.
		/// </summary>
		internal void RenderColumnsFooters(RowsCollection rows)
		{
			UltraGridBand band = rows.Band;
			if (band.ColFootersVisible != ShowMarginInfo.Yes
				|| rows.Owner == null && this.IsStationary(band.HasStationaryFooter) && !this.renderingStationary)
				return;
			this.siwl("<tfoot>");
			this.siw("<tr>");
			if (this.HasExpansionArea)
			{
				this.w("<td");
				if (band.HasHeaderStyle || band.HasRowExpAreaStyle) this.RenderRowExpAreaBandStyleClass(band);
				else this.RenderRowExpAreaStyleClass();
				this.w("></td>");
			}
			if (band.RowSelectorsResolved != RowSelectors.No)
				this.w(this.concat("<td", this.ClassAttribute(this.FooterClass(band)), "></td>"));
			foreach (UltraGridColumn column in band.Columns)
			{
				if (!this.IsRendered(column))
					continue;
				this.wf("<td id='{0}f_{1}_{2}'", this.lo.Name, band.Index, column.Index);
				this.w(this.ClassAttribute(this.ResolveColumnFooterStyleString(column, 0)));
				this.w(this.StyleAttribute(column, this.ResolveColumnFooterStyleString(column, 1)));
				this.w(">");
				TemplatedColumn templated = column as TemplatedColumn;
				if (templated != null && templated.FooterItem != null)
				{
					templated.FooterItem.FooterSummary = this.ColumnFooterSummary(rows, column, column.FooterTotal);
					templated.FooterItem.RenderControl(this.o);
				}
				else
				{
					string text = rows.GetFooterText(column.Index);
					this.w(string.IsNullOrEmpty(text) ? "&nbsp;" : text);
				}
				this.w("</td>");
			}
			this.swl("</tr>");
			this.siwl("</tfoot>");
		}

		/// <summary>The first band's footers in a table of their own below the scrolling area.</summary>
		internal void RenderFooterStationary()
		{
			this.RenderStationary("_ft", false);
		}

		// The first band's headers or footers in a frame row of their own.
		private void RenderStationary(string id, bool headers)
		{
			UltraGridBand band = this.lo.Bands[0];
			this.siwl("<tr><td>");
			this.siwl(this.concat("<table id='", this.lo.Name, id, "' border='0' cellpadding='", band.CellPaddingResolved.ToString(),
				"' cellspacing='", band.CellSpacingResolved.ToString(), "' style='table-layout:fixed;width:100%;'>"));
			this.renderingStationary = true;
			if (headers) this.RenderColumnsHeaders(this.lo.Rows);
			else this.RenderColumnsFooters(this.lo.Rows);
			this.renderingStationary = false;
			this.siwl("</table>");
			this.siwl("</td></tr>");
		}

		// Stationary margins stay in place where the grid is not read only, or read only at level two.
		private bool IsStationary(bool margin)
		{
			return margin && (ReadOnly.None == this.lo.ReadOnly || ReadOnly.LevelTwo == this.lo.ReadOnly);
		}

		/// <summary>
		/// The header of a column: 0 gives its class names (the band's or the grid's header class
		/// and the column header style's CssClass), 1 its own header declarations.
		/// </summary>
		internal string ResolveStyleString(UltraGridColumn column, int kind)
		{
			return this.ItemStyleString(this.HeaderClass(column.Band), column.HasHeaderStyle ? column.HeaderStyle : null, kind);
		}

		/// <summary>The footer of a column, as ResolveStyleString gives its header.</summary>
		internal string ResolveColumnFooterStyleString(UltraGridColumn column, int kind)
		{
			return this.ItemStyleString(this.FooterClass(column.Band), column.HasFooterStyle ? column.FooterStyle : null, kind);
		}

		private string ItemStyleString(string generated, GridItemStyle own, int kind)
		{
			if (kind != 0)
				return own == null ? string.Empty : this.writeStyles(own, "");
			string css = own == null ? string.Empty : own.CssClass;
			return css.Length == 0 ? generated : generated.Length == 0 ? css : this.concat(generated, " ", css);
		}

		// The band's header class where the band has a header style, else the grid's.
		private string HeaderClass(UltraGridBand band)
		{
			return band.HasHeaderStyle
				? this.GetStyleName(band.HeaderStyleMerged, this.concat(this.lo.Name, DASH, band.Index.ToString(), DASH, this.headerClassStr))
				: this.GetStyleName(this.lo.HeaderStyleMerged, this.concat(this.lo.Name, DASH, this.headerClassStr));
		}

		// The band's footer class where the band has a footer or header style, else the grid's.
		private string FooterClass(UltraGridBand band)
		{
			return band.HasFooterStyle || band.HasHeaderStyle
				? this.GetStyleName(band.FooterStyleMerged, this.concat(this.lo.Name, DASH, band.Index.ToString(), DASH, this.footerClassStr))
				: this.GetStyleName(this.lo.FooterStyleMerged, this.concat(this.lo.Name, DASH, this.footerClassStr));
		}

		#endregion Headers and footers

		#region Rows and cells

		/// <summary>
		/// Rows take their mouse events from the handlers of the top table (RenderTableEvent),
		/// to which the events bubble, so a row writes none of its own.
		/// </summary>
		internal void RenderRowEvent(UltraGridRow row)
		{
		}

		/// <summary>The class attribute of a row selector: the band's class where it has a selector or header style, else the grid's.</summary>
		internal string ResolveRowLabelStyleString(UltraGridRow row)
		{
			UltraGridBand band = row.Band;
			return this.ClassAttribute(band.HasRowSelectorStyle || band.HasHeaderStyle
				? this.GetStyleName(band.RowSelectorStyleMerged, this.concat(this.lo.Name, DASH, band.Index.ToString(), DASH, this.rowLabelClassStr))
				: this.GetStyleName(this.lo.RowSelectorStyleMerged, this.concat(this.lo.Name, DASH, this.rowLabelClassStr)));
		}

		/// <summary>
		/// Writes a cell of the row: its id, the item (and alternate) classes of the grid and the
		/// band, the column, row and cell styles, and its content.
		/// </summary>
		internal void RenderCell(UltraGridRow row, UltraGridColumn column)
		{
			if (!this.IsRendered(column))
				return;
			UltraGridCell cell = row.Cells[column.Index];
			string id = row.IsAddNewRow
				? this.concat(this.lo.Name, "anc", row.ParentRow == null ? "" : row.ParentRow.GetRowLevel(true), "_", column.Index.ToString())
				: this.concat(this.lo.Name, "rc", row.GetRowLevel(), "_", column.Index.ToString());
			if (cell.Selected)
			{
				if (this.selectedCellsInfo == null) this.selectedCellsInfo = new StringBuilder();
				else this.selectedCellsInfo.Append(COMMA);
				this.selectedCellsInfo.Append(QUOTE).Append(id).Append(QUOTE);
			}
			string cls = this.ItemClass(row);
			string style = string.Empty;
			if (column.HasCellStyle) { cls = this.concat(cls, " ", column.CellStyle.CssClass); style = this.writeStyles(column.CellStyle, ""); }
			if (row.HasStyle) { cls = this.concat(cls, " ", row.Style.CssClass); style += this.writeStyles(row.Style, ""); }
			if (cell.HasStyle) { cls = this.concat(cls, " ", cell.Style.CssClass); style += this.writeStyles(cell.Style, ""); }
			this.siw(this.concat("<td id='", id, "'", this.ClassAttribute(cls.Trim()), this.StyleAttribute(column, style)));
			if (cell.Value != null && !string.IsNullOrEmpty(column.Format))
				this.w(this.concat(" unmaskedValue=\"", HttpUtility.HtmlEncode(cell.Value.ToString()), "\""));
			if (!string.IsNullOrEmpty(cell.Title))
				this.w(this.concat(" title=\"", HttpUtility.HtmlAttributeEncode(cell.Title), "\""));
			this.w(">");
			TemplatedColumn templated = column as TemplatedColumn;
			if (templated != null && templated.CellTemplate != null)
			{
				Control item = cell.templateItem;
				if (item == null)
				{
					item = new PlaceHolder();
					templated.CellTemplate.InstantiateIn(item);
				}
				item.RenderControl(this.o);
			}
			else if (column.Type == ColumnType.CheckBox)
			{
				string text = (cell.Text ?? string.Empty).ToLower(CultureInfo.InvariantCulture);
				this.w(this.RenderCellCheckbox(cell, cell.Value is bool ? (bool)cell.Value : !(cell.Value == null || text.Length == 0 || text == "false" || text == "0")));
			}
			else if (column.Type == ColumnType.Button && column.CellButtonDisplay == CellButtonDisplay.Always)
				this.w(this.RenderCellButton(cell));
			else
				this.w(this.GetRenderedCellText(cell));
			this.swl("</td>");
		}

		/// <summary>A check box showing the cell's value.</summary>
		internal string RenderCellCheckbox(UltraGridCell cell, bool isChecked)
		{
			return isChecked ? "<input type='checkbox' checked='checked' />" : "<input type='checkbox' />";
		}

		/// <summary>A button with the cell's text, in the column's cell button class.</summary>
		internal string RenderCellButton(UltraGridCell cell)
		{
			UltraGridColumn column = cell.Column;
			string cls = column.HasCellButtonStyle
				? this.concat(column.CellButtonStyle.CssClass, " ", this.lo.Name, DASH, column.Band.Index.ToString(), DASH, column.Index.ToString(), DASH, this.cellButtonClassStr).Trim()
				: string.Empty;
			return this.concat("<input type='button' value=\"", HttpUtility.HtmlAttributeEncode(cell.Text), "\"", this.ClassAttribute(cls), " />");
		}

		/// <summary>
		/// The cell's text through the column's Format and NullText, HTML encoded; a hyperlink
		/// column links it to the value.
		/// </summary>
		internal string GetRenderedCellText(UltraGridCell cell)
		{
			string text = cell.Column.ConvertToBrowserFriendly(cell.Text);
			if (cell.Column.Type == ColumnType.HyperLink && cell.Value != null)
				text = this.concat("<a href=\"", HttpUtility.HtmlAttributeEncode(cell.Value.ToString()), "\">", text, "</a>");
			return text;
		}

		/// <summary>The summary of the column's values over the rows.</summary>
		internal object ColumnFooterSummary(RowsCollection rows, UltraGridColumn column, SummaryInfo summary)
		{
			return rows.GetSummary(column.Index, summary);
		}

		// A column is rendered unless it is kept on the server or is a grouped column the band hides.
		private bool IsRendered(UltraGridColumn column)
		{
			return !column.ServerOnly && !(column.IsGroupByColumn && column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No);
		}

		// The row's item classes of the grid and of its band, and the alternate ones on alternate rows.
		private string ItemClass(UltraGridRow row)
		{
			string bandIndex = row.Band.Index.ToString();
			string cls = this.concat(this.GetStyleName(this.lo.RowStyleMerged, this.concat(this.lo.Name, DASH, this.itemClassStr)),
				" ", this.lo.Name, DASH, bandIndex, DASH, this.itemClassStr);
			if (row.IsAlternate() && (this.lo.HasRowAlternateStyleDefault || row.Band.HasRowAlternateStyle))
				cls = this.concat(cls, " ", this.lo.Name, DASH, this.altItemClassStr, " ", this.lo.Name, DASH, bandIndex, DASH, this.altItemClassStr);
			return cls.Trim();
		}

		// The expansion column shows when there are child bands to expand into.
		private bool HasExpansionArea
		{
			get { return this.lo.Bands.Count > 1 && ViewType.Flat != this.lo.ViewType; }
		}

		private string RowSelectorWidth(UltraGridBand band)
		{
			Unit width = band.RowSelectorStyleMerged.Width;
			return width.IsEmpty ? "22px" : width.ToString();
		}

		private string ClassAttribute(string cls)
		{
			return string.IsNullOrEmpty(cls) ? string.Empty : this.concat(" class=\"", cls, "\"");
		}

		// The style attribute of a column's item: hidden columns are not displayed.
		private string StyleAttribute(UltraGridColumn column, string style)
		{
			return this.StyleAttribute(column.Hidden ? "display:none;" + style : style);
		}

		private string StyleAttribute(string style)
		{
			return style.Length == 0 ? string.Empty : this.concat(" style=\"", style, "\"");
		}

		private static string RenderToString(Control control)
		{
			StringWriter writer = new StringWriter();
			control.RenderControl(new HtmlTextWriter(writer));
			return writer.ToString();
		}

		#endregion Rows and cells

		#region Group-by and add-new boxes

		/// <summary>The class attribute of the band labels in the group-by box.</summary>
		internal void RenderGroupByBoxBandLabelStyleClass()
		{
			this.w(this.ClassAttribute(this.GetStyleName(this.lo.GroupByBox.BandLabelStyleMerged, this.concat(this.lo.Name, DASH, this.groupByBoxBandLabelClassStr))));
		}

		/// <summary>The class attribute of a group-by row: its band's class where the band has a group-by row style, else the grid's.</summary>
		internal void RenderGroupByRowStyleClass(GroupByRow row)
		{
			UltraGridBand band = row.Band;
			this.w(this.ClassAttribute(band.HasGroupByRowStyle
				? this.GetStyleName(band.GroupByRowStyleMerged, this.concat(this.lo.Name, DASH, band.Index.ToString(), DASH, this.groupByRowClassStr))
				: this.GetGroupClassName()));
		}

		/// <summary>
		/// The group-by box: the prompt, or per band its grouped columns, each with its sort
		/// image, and the band labels that ShowBandLabels asks for.
		/// </summary>
		internal void RenderGroupByBox()
		{
			GroupByBox box = this.lo.GroupByBox;
			ArrayList items = new ArrayList();
			bool intermediate = box.ShowBandLabels == ShowBandLabels.Default || box.ShowBandLabels == ShowBandLabels.IntermediateBandsOnly;
			for (int i = 0; i < this.lo.Bands.Count; i++)
			{
				UltraGridBand band = this.lo.Bands[i];
				int grouped = items.Count;
				for (int j = 0; j < band.SortedColumns.Count; j++)
					if (band.SortedColumns[j].IsGroupByColumn)
						items.Add(band.SortedColumns[j]);
				grouped = items.Count - grouped;
				if (box.ShowBandLabels == ShowBandLabels.All
					|| box.ShowBandLabels == ShowBandLabels.AllWithGroupByColumnsOnly && grouped > 0
					|| intermediate && grouped > 0 && i < this.lo.Bands.Count - 1)
					items.Add(band);
			}
			if (intermediate && items.Count > 0 && items[items.Count - 1] is UltraGridBand)
				items.RemoveAt(items.Count - 1);

			this.siwl("<tr><td>");
			this.siw(this.concat("<div id='", this.lo.Name, "_groupBox' groupInfo='top'", this.ClassAttribute(box.StyleMerged.CssClass),
				" style='overflow:auto;width:100%;", this.writeStyles(box.StyleMerged, ""), "'>"));
			if (items.Count == 0)
				this.w(box.Prompt);
			else
			{
				this.w("<table border='0' cellpadding='0' cellspacing='2'><tr>");
				foreach (object item in items)
				{
					this.w("<td>");
					UltraGridColumn column = item as UltraGridColumn;
					if (column == null)
					{
						this.RenderGroupByBoxItemBand((UltraGridBand)item);
						continue;
					}
					this.wf("<div id='{0}cg_{1}_{2}' groupInfo='col:{1}:{2}'", this.lo.Name, column.Band.Index, column.Index);
					this.RenderGroupByBoxItemColumnStyleClass();
					this.wf(">&nbsp;{0}&nbsp;<img src='{1}' border='0' width='12' height='12' imgType='sort'{2} /></div></td>", column.HeaderText,
						column.SortIndicator == SortIndicator.Ascending ? this.lo.ImageUrls.SortAscendingResolved : this.lo.ImageUrls.SortDescendingResolved,
						this.lo.Section508Compliant ? " alt=''" : "");
				}
				this.w("</tr></table>");
			}
			this.swl("</div>");
			this.siwl("</td></tr>");
		}

		/// <summary>The add-new box: a button per band that allows adding, with the band's caption.</summary>
		internal void RenderAddNewBox()
		{
			string cls = this.ClassAttribute(this.GetStyleName(this.lo.AddNewBox.ButtonStyleMerged, this.concat(this.lo.Name, DASH, this.addNewBoxButtonClassStr)));
			this.siwl("<tr><td>");
			this.siw(this.concat("<div id='", this.lo.Name, "_addBox'>"));
			foreach (UltraGridBand band in this.lo.Bands)
				if (!band.Hidden && band.AllowAddResolved != AllowAddNew.No)
					this.wf("<input type='button' id='{0}_addBox_{1}'{2} value=\"{3}\" onclick=\"igtbl_addNew('{0}',{1});\" />",
						this.lo.Name, band.Index, cls, HttpUtility.HtmlAttributeEncode(band.AddButtonCaption));
			this.swl("</div>");
			this.siwl("</td></tr>");
		}

		#endregion Group-by and add-new boxes
	}
}
