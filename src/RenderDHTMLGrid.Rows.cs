/*
 * Renders grid rows as HTML: data rows, group-by rows, the hidden container rows that hold child
 * rows, and the column header markup. Output goes through the shared writer helpers, whose indent
 * and outdent calls must pair up for the nesting to stay consistent. RenderRowGroupBy writes a
 * group-by row as an outer tr holding a nested table, then calls RenderHiddenRow, which in turn
 * calls RenderTable for the child rows. RenderHiddenRow moves the shared currentBand to the child
 * band for data rows and moves it back afterwards, so band state follows the recursion.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Resources;
using Infragistics.Shared;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
    using Infragistics.WebUI.WebControls;

    internal partial class RenderDHTMLGrid : GridRendererBase
    {
        /// <summary>
        /// Renders each cell of the band in column order, then closes the row's tr, which the
        /// caller has already opened and indented. With fixed headers, the first non-fixed column
        /// opens a td, a div and a nested table spanning the remaining columns. Every later cell
        /// renders inside that inner row, and renderFixedHeaders is switched off so the wrapper
        /// opens only once.
        /// </summary>
        internal override void RenderRowData(UltraGridRow row)
        {
			// headersRendered records that the wrapper was opened, so the closing tags after the
			// loop are written only in that case.
			bool headersRendered = false;
            bool renderFixedHeaders = lo.UseFixedHeaders;

            foreach (UltraGridColumn column in row.Band.Columns)
            {
                #region Header Columns
                if (!column.Header.IsFixed)
                {

                    if (renderFixedHeaders)
                    {
                        Unit contentHeight = row.GetHeightResolvedDTD(true);
                        // colspan counts every remaining column, hidden ones included. For
                        // example, 8 columns with the first non-fixed column at index 3 gives
                        // colspan 5.
                        siwl("<td" + " colspan='" + (column.Band.Columns.Count - column.Index).ToString() + "' style='vertical-align:top;" + "height:" + contentHeight.ToString() + GridRendererBase.SEMICOLON + (lo.Grid.DocumentType == RenderDtdType.Xhtml10Transitional ? string.Empty : "width:100%;") + "'>");
						indent();
						// In design mode the div gets the explicit content height; otherwise it
						// uses 100%.
						siw("<div id='" + lo.Name + "_drs' style='overflow:hidden;" + (lo.Grid.IsDesign ? "height:" + contentHeight.ToString() + GridRendererBase.SEMICOLON : "height:100%;") + (lo.Grid.DocumentType == RenderDtdType.Xhtml10Transitional ? string.Empty : "width:100%;") + "position:relative;" + "'>" );
						indent();
						siwl("<table border='0' cellspacing='0' cellpadding='0' style='position:relative;table-layout:fixed;' height='100%'" + (lo.IsNetscapeUpLevelBrowser() ? " width='1'" : string.Empty) + ">");
						indent();
						siwl("<colgroup>");
						indent();

                        // All visible columns get their col entries first, with their resolved
                        // widths. Group-by columns are skipped unless GroupByColumnsHidden is No.
                        for (int i = column.Index; i < column.Band.Columns.Count; i++)
                        {
                            UltraGridColumn cColumn = column.Band.Columns[i];
                            if (!cColumn.ServerOnly && !cColumn.Hidden)
                            {
                                if (!cColumn.IsGroupByColumn || cColumn.Band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No)
                                {
                                    siwl("<col width='" + cColumn.WidthResolved + "'" + " />");
                                }
                            }
                        }
                        // Hidden columns follow as display:none cols, so they always come after
                        // every visible column whatever their position in the band.
                        for (int i = column.Index; i < column.Band.Columns.Count; i++)
                        {
                            UltraGridColumn cColumn = column.Band.Columns[i];
                            if (!cColumn.ServerOnly && cColumn.Hidden)
                            {
                                if (!cColumn.IsGroupByColumn || cColumn.Band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No)
                                {
                                    siwl("<col width='1px' style='display:none;' />");
                                }
                            }
                        }
                        outdent();
                        siwl("</colgroup>");

                        Unit rowHeight;
                        // Only under IE6 with fixed headers and XHTML transitional is the row
                        // height reduced through CalcHeightMinus using the row style.
                        if (this.useFixedHeaders && lo.Browser == BrowserTarget.IE6 && lo.Grid.DocumentType == RenderDtdType.Xhtml10Transitional)
                            rowHeight = GridItemStyle.CalcHeightMinus(row.Style, row.HeightResolved);
                        else
                            rowHeight = row.HeightResolved;
                        // An empty height produces no style attribute at all.
                        string heightStyle = rowHeight == Unit.Empty ? "" : " style='height:" + rowHeight.ToString() + GridRendererBase.SEMICOLON + "'";

                        // An add-new row gets an "anfr" id suffixed with its parent's level, or
                        // with nothing when it has no parent; other rows get "nfr" plus their own
                        // level.
                        if (row.IsAddNewRow)
                            siwl("<tr id='" + lo.Name + "anfr" + (row.ParentRow == null ? string.Empty : row.ParentRow.GetRowLevel(true)) + "'" + heightStyle + ">");
                        else
                            siwl("<tr id='" + lo.Name + "nfr" + row.GetRowLevel() + "'" + heightStyle + ">");
						indent();

                        headersRendered = true;
                        renderFixedHeaders = false;
                    }
                }
                #endregion
                RenderCell(row, column);
            }
            // Closes the tr, table, div and td in the reverse of the order they were opened, with
            // outdents matching the indents above.
            if (lo.UseFixedHeaders && headersRendered)
            {
                outdent();
                siwl("</tr>");
                outdent();
				siwl("</table>");               
				outdent();
				siwl("</div>");
				outdent();
				siwl("</td>");
			}
            // Closes the row opened by the caller.
            outdent();
            siwl("</tr>");
        }

        internal void RenderGroupByRowImage(GroupByRow row)
        {
            // Nothing is written unless the row has an image with a non-empty Url.
            if (row == null || row.Image == null || row.Image.Url == null || row.Image.Url.Length <= 0)
                return;

            row.Image.Render(o);
        }

        internal override void RenderRowGroupBy(GroupByRow row, int width)
        {
            // The row's client object is registered before its markup is written.
            RegisterRowClientObject(row);
            siw("<tr");
            string rowLevel = row.GetRowLevel(true);
            // The outer row id uses "gr" and the inner row uses "sgr" with the same level; the
            // expand image's onclick toggles the "sgr" id.
            w(" id='" + lo.Name + "gr" + rowLevel + "'");           
			// In XHTML transitional mode the style attribute is opened even when none of the three
			// declarations applies, which leaves an empty style.
			if  ( row.HeightResolved != Unit.Empty || row.Hidden || (lo.Grid.DocumentType == RenderDtdType.Xhtml10Transitional))
			{
				w( " style='" );
            if (row.HeightResolved != Unit.Empty)
                    w( "height:" + row.HeightResolved.ToString() + GridRendererBase.SEMICOLON );
			if( row.Hidden )
                        w( "display:none;" ); 
			if( lo.Grid.DocumentType == RenderDtdType.Xhtml10Transitional && lo.UseFixedHeaders )
				w( "position:relative;" );
			w( "'" );
			}
            
            // The DataKey attribute is written only for XML load-on-demand under Netscape. Array
            // keys are written empty, and "+" from URL encoding is turned back into spaces.
            if (lo.LoadOnDemand == LoadOnDemand.Xml && lo.IsNetscape())
            {
                wf(" {0}DataKey='{1}'",
                    this.litPrefix, row.DataKey is object[] ? "" : (row.DataKey != null ? UrlEncode(row.DataKey.ToString()).Replace("+", " ") : ""));
            }
            w(" groupRow='" + row.Column.Id + "'");
            w("><td");
            swl(">");
            indent();
            String bcolor = "";
            // The background colour comes from the band's group-by style first, then from the
            // layout default. Empty or Transparent colours are skipped at each level.
            if (row.Band.HasGroupByRowStyle && row.Band.GroupByRowStyle.BackColor != Color.Empty && row.Band.GroupByRowStyle.BackColor != Color.Transparent)
                bcolor = " bgcolor='#" + tohex(row.Band.GroupByRowStyle.BackColor.ToArgb()) + "'";
            else if (row.Band.Layout.HasGroupByRowStyleDefault && row.Band.Layout.GroupByRowStyleDefault.BackColor != Color.Empty && row.Band.Layout.GroupByRowStyleDefault.BackColor != Color.Transparent)
                bcolor = " bgcolor='#" + tohex(row.Band.Layout.GroupByRowStyleDefault.BackColor.ToArgb()) + "'";
            // A width of 0 means 100%; any other value is written in pixels, so 400 becomes
            // "400px".
            siw("<table width='" + (width == 0 ? "100%" : width.ToString() + "px") + "' height='100%' border='0' cellpadding='0' cellspacing='0'" + (lo.Section508Compliant ? " summary=''" : "") + bcolor);
                if (lo.TableLayout == TableLayout.Fixed)
                w(" style=\"table-layout:fixed;position:relative;\"");
            else
                w(" style=\"position:relative;\"");
            w(" bandNo='" + currentBand.Index + "'><tr id='" + lo.Name + "sgr" + rowLevel + "'");
            if (lo.SelectedRows.Contains(row))
                w(" selected='true'");
            w(" groupRow='" + row.Column.Id + "'>");
            w("<td id='" + lo.Name + groupByRowClassStr + rowLevel + "_0'" + " groupRow='" + row.Column.Id + "'");
            RenderGroupByRowStyleClass(row);
            string valstr = "";
            // A null value writes neither cellValue nor unmaskedValue.
            if (row.Value == null)
                valstr = row.Band.NullTextResolved;
            else
            {
                valstr = row.Column.GetFormattedText(row.Value);
                w(" cellValue=\"" + HttpUtility.HtmlEncode(valstr) + "\"");
                // unmaskedValue carries the raw value's ToString only when the column has a
                // non-empty Format, since cellValue then holds the formatted text.
                if (row.Column.Format != null && row.Column.Format.Length > 0)
                    w(" unmaskedValue=\"" + HttpUtility.HtmlEncode(row.Value.ToString()) + "\"");
            }
            swl(">");
            indent();
			// The expander is shown when load-on-demand is set and the row allows expansion.
			// Otherwise it needs child rows and a band that is Expandable, either Yes or Default
			// with the layout default set to Yes.
			if( (lo.LoadOnDemand != LoadOnDemand.NotSet && row.ShowExpand) || ( ( row.Rows.Count > 0 ) && ( ( lo.Bands[ currentBand.Index ].Expandable == Expandable.Yes ) || ( ( lo.Bands[ currentBand.Index ].Expandable == Expandable.Default ) && ( lo.ExpandableDefault == Expandable.Yes ) ) ) ) )
            {
                string imgname = "";
                string alttext = SR.GetString("S508ExpandButton");
                // Expanded rows show the collapse image, collapsed rows the expand image; a
                // non-empty band image overrides the layout-wide one.
                if (row.Expanded)
                {
                    if (currentBand.CollapseImage == null || currentBand.CollapseImage.Length == 0)
                        imgname = lo.ImageUrls.CollapseImageResolved;
                    else
                        imgname = currentBand.CollapseImageResolved;
                }
                else
                {
                    if (currentBand.ExpandImage == null || currentBand.ExpandImage.Length == 0)
                        imgname = lo.ImageUrls.ExpandImageResolved;
                    else
                        imgname = currentBand.ExpandImageResolved;
                }
                if (imgname == null)
                    imgname = "";
                // The mousedown and mouseup events are cancelled, and the alt text is written only
                // in Section 508 mode.
                siw( "<img src=\"" + imgname + "\" border='0' onclick=\"igtbl_toggleRow('" + lo.Name + "','" + lo.Name + "sgr" + rowLevel + "');\" onmousedown=\"return igtbl_cancelEvent(event);\" onmouseup=\"return igtbl_cancelEvent(event);\"" + (lo.Section508Compliant ? " alt='" + alttext + "'" : "") + " />&nbsp;");
            }
            RenderGroupByRowImage(row);
            swl(row.Column.ConvertToBrowserFriendly(row.Text));
            outdent();
            siwl("</td></tr>");
            // The children's container row goes inside this nested table, directly after the "sgr"
            // row.
            RenderHiddenRow(row);

            siwl("</table>");
            outdent();
            siwl("</td></tr>");
        }

        /// <summary>
        /// Writes an "rh" row holding the child rows of the given row, hidden while that row is
        /// collapsed.
        /// </summary>
        internal override void RenderHiddenRow(UltraGridRow row)
        {
            siw("<tr");
            w(" id='" + lo.Name + "rh" + row.GetRowLevel(true) + "'");
            if (!lo.Grid.IsDesign)
            {
                // No style is written in design mode, nor for an expanded row in PrintingFriendly
                // mode.
                if( ( ! row.Expanded ) || ( lo.ReadOnly != ReadOnly.PrintingFriendly ) )
                {
                    w( " style='" );
                if (!row.Expanded)
                        w( "display:none;" );
				if( ( lo.ReadOnly != ReadOnly.PrintingFriendly ) && ( lo.Grid.DocumentType != RenderDtdType.Xhtml11Strict ) )
					w( "position:relative;" );
                    w( "'" );
				}
            }
            // Rows[0] is read only when HasChildRows is true; a group-by first child adds the
            // groupRow attribute.
            w(" hiddenRow='true'" + ((row.HasChildRows && (row.Rows[0] is GroupByRow)) ? " groupRow='" + ((GroupByRow)row.Rows[0]).Column.Id + "'" : "") + ">");
            swl("");
            indent();
            GroupByRow groupByRow = row as GroupByRow;
            // For a data row the container td must span the parent's layout. Indented layouts
            // write a blank expansion cell and an optional selector cell beside it, while flat
            // layouts fold both into the colspan. For example, a flat band with selectors and 4
            // ungrouped columns gives colspan 6.
            if (groupByRow == null)
            {
                int colspan = 0;
                if (currentBand.IndentationTypeResolved != IndentationType.Flat)
                {
                    siw("<td");
                    if (row.Band.HasHeaderStyle || row.Band.HasRowExpAreaStyle)
                        RenderRowExpAreaBandStyleClass(row.Band);
                    else
                        RenderRowExpAreaStyleClass();
                    swl(">" + "<img src='" + lo.ImageUrls.BlankImageResolved + "' border='0' imgType='blank' style='visibility:hidden;'" + (lo.Section508Compliant ? " alt=''" : "") + " />" + "</td>");

                    if (row.Band.RowSelectorsResolved != RowSelectors.No)
                    {
                        siw("<td");
                        RenderRowLabelStyleClass(row);
                        swl(">" + "<img src='" + lo.ImageUrls.BlankImageResolved + "' border='0' imgType='blank' style='visibility:hidden;'" + (lo.Section508Compliant ? " alt=''" : "") +" />" + "</td>");
                    }
                    siw("<td");
                }
                else
                {
                    siw("<td");
                    ++colspan;
                    if (row.Band.RowSelectorsResolved != RowSelectors.No)
                        ++colspan;
                }
                foreach (UltraGridColumn c in row.Band.Columns)
                    if (!c.IsGroupByColumn || c.Band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No)
                        ++colspan;

                string style = "width:100%;border-width:0px;";
                if (lo.ReadOnly != ReadOnly.PrintingFriendly)
                    style += "overflow:auto;";

                string header = " colspan='" + colspan + "' style=\"" + style + "\">";
                // IE versions other than IE7 also get the "-crc" class on the container cell.
                if (lo.Grid.Client.IsIE && !lo.Grid.Client.IsIE7)
                    header = " class=\"" + lo.Name + "-crc\"" + header;
                swl(header);
                // Child rows of a data row belong to the next band, so currentBand advances here
                // and is restored after RenderTable. Group-by children stay in the same band and
                // leave it unchanged.
                currentBand = lo.Bands[currentBand.Index + 1];
            }
            else
            {
				siw("<td");
				// Group-by children are indented with the band's indentation string instead of
				// extra cells.
				if( currentBand.IndentationTypeResolved == IndentationType.Flat )
					swl(" style='padding-left:0px;'>");
				else
					swl(" style='padding-left:" + currentBand.GetIndentationString(false) + ";'>");	
			}
            // Recurses into the child rows, which may render further hidden rows.
            RenderTable(row.Rows);            
            siwl("</td>");
            outdent();
            siwl("</tr>");
            if (groupByRow == null)
                currentBand = lo.Bands[currentBand.Index - 1];
        }

        /// <summary>
        /// Builds the header markup in a StringBuilder with an indent of level inchar characters,
        /// leaving the indent empty for Netscape or compact rendering. currentRows is set only
        /// while the headers are built, then the result is written in one call.
        /// </summary>
        internal override void RenderColumnsHeaders(RowsCollection rows)
        {
            StringBuilder headers = new StringBuilder(1048);
            StringBuilder indentation = new StringBuilder(128);

            if (!lo.IsNetscape() && !lo.CompactRendering)
            {
                for (int i = 0; i < level; i++)
                    indentation.Append(GridRendererBase.inchar);
            }

            this.currentRows = rows;
            RenderColumnsHeaders(headers, rows.Band, indentation.ToString());

            this.currentRows = null;
            w(headers.ToString());
        }

        /// <summary>
        /// The indent is prepended only when it is non-empty.
        /// </summary>
        private void ws(StringBuilder where, string what, string indent)
        {
            if (indent != null && indent.Length > 0)
                where.Append(indent);
            where.Append(what);
        }

        /// <summary>
        /// The newline is appended only with a non-empty indent, so compact or Netscape rendering
        /// produces header markup without line breaks.
        /// </summary>
        private void wsl(StringBuilder where, string what, string indent)
        {
            if (indent != null && indent.Length > 0)
                where.Append(indent);
            where.Append(what);
            if (indent != null && indent.Length > 0)
                where.Append(GridRendererBase.newLine);
        }
    }
}
