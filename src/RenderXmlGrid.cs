/*
 * Renders a grid as an XML data island for client script, either as part of a full page render or
 * as the whole body of an XmlHttp response. VisitObjects picks the mode: a normal request gets
 * CSS, scripts, the <xml> block, the table frame and post scripts, while an XmlHttp request clears
 * the response, writes only the XML and ends the response. The XML is built top-down:
 * WriteUltraWebGrid writes the root, WriteHeader and WriteLayout serialize the layout and each
 * band's columns, and WriteBody recurses through rows, group rows and cells. Each method that
 * calls indent makes a matching outdent call before it returns normally. Selected and expanded row
 * ids and selected cell ids are gathered, as rows are written, into StringBuilder fields that this
 * class does not declare.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
    using System;
    using System.Text;
    using System.IO;
    using System.Collections;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Drawing;
    using System.Globalization;
    using Infragistics.WebUI.Util.Serialization;
    using System.Web;

    /// <summary>
    /// Overrides the base renderer's visiting and table-data steps and adds an XML writer for every
    /// grid part. Each Write method is protected virtual, so a subclass can change one element's
    /// markup while the traversal order stays the same.
    /// </summary>
    internal class RenderXmlGrid :RenderDHTMLGrid
    {
        /// <summary>
        /// Tag text shared by group-row content, footer content, cell content and cell values; each
        /// open constant is paired with its matching close constant around a CDATA section, so the
        /// element is always closed.
        /// </summary>
        private const string openContent = "<Content>";
        private const string closeContent = "</Content>";
        private const string openValueTag = "<Value>";
        private const string closeValueTag = "</Value>";
        protected bool allowClientSort = true;

        /// <summary>
        /// Adds no state of its own; the layout goes unchanged to the base constructor.
        /// </summary>
        public RenderXmlGrid( UltraGridLayout lo ):base(lo)
        {}

        /// <summary>
        /// Chooses between a full render and an XmlHttp render. The order matters: the response is
        /// cleared before the XML is written and ended right after it, so that in the XmlHttp case
        /// the client receives only the XML.
        /// </summary>
        public override void VisitObjects( HtmlTextWriter output )
        {
            // The writer is stored in o ahead of every rendering call in this method.
            this.o = output;

            // True for an ordinary page request and false for an XmlHttp request. Most of the
            // branches below test this value.
            bool shouldWriteAll = !this.lo.Grid.IsXmlHttpRequest;
            // The no-data message replaces the whole grid only in a full render. In an XmlHttp
            // request control falls through, and WriteUltraWebGrid then writes just the response
            // object, so the client still gets a well-formed XML reply.
            if ( ShouldEmitNoDataMessage( lo.Grid.Bands ) )
            {
                if ( shouldWriteAll )
                {
                    EmitNoDataMessage( lo.NoDataMessage );
                    return;
                }
            }

            if ( shouldWriteAll )
            {
                // Style classes and grid-specific script are needed only when the grid is built
                // from scratch; an XmlHttp reply is merged into a page that already has them.
                this.PreBuildAll();
                this.RenderCSSClasses( );
                this.RenderSpecificJavaScript();
            }
            else
            {
                // Discards anything already buffered for this response, so the XmlHttp reply body
                // starts with the XML block and carries no page markup.
                this.lo.Grid.Page.Response.Clear();
            }

			this.wl();
			// The data island id is the layout name plus "_xml"; for a layout named G1 the element
			// is <xml id="G1_xml">.
			this.swl("<xml id=\"{0}_xml\">", this.lo.Name);
            this.WriteUltraWebGrid( output, this.lo.Grid, shouldWriteAll );

            this.swl("");

            // In ASP.NET, HttpResponse.End stops the request by aborting the current thread. The
            // table frame, the flush and the post scripts below therefore run only in a full
            // render.
            if (this.lo.Grid.IsXmlHttpRequest)
            {
                this.lo.Grid.Page.Response.End();
            }

            // The frame is written after the XML block, so the XML is already in the page ahead of
            // the markup that follows it.
            this.RenderTableFrame();
            output.Flush();

            this.RenderPostJavaScript();
        }

        internal override void RenderTable( RowsCollection rows )
        {
            base.RenderTable ( rows );
        }

        /// <summary>
        /// Renders a temporary add-new row ahead of the band's data. This happens only when the
        /// band is not grouped, its add-new row is visible and placed at the top or bottom, and
        /// either the rows belong to a parent row or the band has no stationary header (for Top) or
        /// no stationary footer (for Bottom).
        /// </summary>
        internal override void RenderTableData( RowsCollection rows )
        {
            if ( !rows.Band.IsGrouped() )
                if ( rows.Band.AddNewRow.VisibleResolved == AddNewRowVisible.Yes )
                    if ( rows.Band.AddNewRow.ViewResolved == AddNewRowView.Top ||
                    rows.Band.AddNewRow.ViewResolved == AddNewRowView.Bottom )
                        if ( rows.Owner != null ||
                            ( !rows.Band.HasStationaryHeader &&
                            rows.Band.AddNewRow.ViewResolved == AddNewRowView.Top)
                            ||
                            (
                            !rows.Band.HasStationaryFooter &&
                            rows.Band.AddNewRow.ViewResolved == AddNewRowView.Bottom))
                        {
                            // A new row, not one bound to data, is used; it exists only while it
                            // is being rendered.
                            UltraGridRow newRow = new UltraGridRow();
                            newRow.IsAddNewRow = true;

                            for ( int i = 0 ; i < rows.Band.Columns.Count ; i++  )
                            {
                                // One cell per column in column order, each with that column's
                                // default value, so cell i matches column i when the row is
                                // rendered.
                                newRow.Cells.Add( new UltraGridCell( rows.Band.Columns[i].DefaultValue));
                            }

                            // Inserting at index 0 places the row inside the collection for the
                            // three render calls that follow.
                            rows.Insert( 0 , newRow, false );

                            this.RenderRowPreArea( newRow );
                            this.RenderRowLabel( newRow );
                            this.RenderRowData( newRow );

                            // Removes the temporary row again, so the collection holds only real
                            // rows once rendering is over. This must come after the render calls,
                            // because the row has to be in the collection while they run.
                            rows.RemoveAt(0);
                        }
        }

        /// <summary>
        /// The page argument is not used; the script is produced from the grid reached through lo.
        /// </summary>
        public override string RenderGeneralJavaScript(Page page)
        {
            return RenderDHTMLGrid.RenderGeneralJavaScript (this.lo.Grid);
        }

        /// <summary>
        /// Writes the XmlHTTPResponse element: numeric status, status message, tag, cancel flag
        /// and, if present, the single row that the server-side handler attached to the response.
        /// </summary>
        protected virtual void WriteXmlResponseObject( HtmlTextWriter writer, UltraWebGrid grid )
        {
            // A null status message becomes empty, so the encoding step below always receives a
            // string.
            string statusMessage =
                grid.ClientResponse.StatusMessage == null
                ? string.Empty:grid.ClientResponse.StatusMessage;
            statusMessage =
                UrlEncode( statusMessage );

            this.indent();

            this.siwl( "<XmlHTTPResponse ResponseStatus='{0}' >",
                (int)grid.ClientResponse.ResponseStatus);
			this.indent();
            // Every '+' in the encoded message is turned back into a space before it goes into the
            // element.
            this.siwl( "<StatusMessage>{0}</StatusMessage>", statusMessage.Replace("+", " "));

			// The same variable is reused for the Tag value, which gets the same null-to-empty and
			// encoding steps.
			statusMessage =
					grid.ClientResponse.Tag == null
					? string.Empty:grid.ClientResponse.Tag;
			statusMessage =
				UrlEncode( statusMessage );
			
			this.siwl( "<Tag>{0}</Tag>", statusMessage.Replace("+", " ") );

			// Boolean.ToString gives "True" or "False"; lowering it gives the "true" or "false"
			// text that the element carries.
			this.siwl( "<Cancel>{0}</Cancel>", grid.ClientResponse.Cancel.ToString().ToLower() );

            if ( grid.ClientResponse.Row != null )
            {
                // The row is written with writeKeys set, so each of its cells carries a key
                // attribute; rowsToGo is 0 here because the row stands alone and is not part of a
                // collection being counted down.
                this.WriteIndividualRow( writer ,grid.ClientResponse.Row, 0, true);
            }

            this.outdent();

            this.siwl( "</XmlHTTPResponse>" );

            this.outdent();
        }

        /// <summary>
        /// Writes the root element. A full render gets the complete header; an XmlHttp request gets
        /// an empty header, the response object on postback, and the body only when the response
        /// has no attached row.
        /// </summary>
        protected virtual void WriteUltraWebGrid( HtmlTextWriter writer, UltraWebGrid grid, bool shouldWriteAll )
        {
            this.indent();
            // The default namespace and igtbl share one URI, so prefixed and unprefixed layout
            // elements resolve alike. lit maps to a separate namespace, and xsi is declared for
            // the xsi:nil and xsi:type attributes used in content and value elements.
            this.siw("<UltraWebGrid xmlns=\"http://schemas.infragistics.com/WebGrid\" xmlns:igtbl=\"http://schemas.infragistics.com/WebGrid\" xmlns:lit=\"http://schemas.infragistics.com/WebGrid/Literal\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" id=\"");
			this.w(grid.DisplayLayout.Name);
			this.swl("\">");

            if ( !ShouldEmitNoDataMessage( lo.Grid.Bands ) )
            {
				// Layout and column definitions are written only in a full render; an XmlHttp
				// reply sends an empty Header element instead.
				if ( shouldWriteAll )
				{
                    this.WriteHeader( writer, grid.DisplayLayout );
				}
				else
				{
					// This goes straight to the writer parameter and does not pass through the
					// indented output helpers, so it has no leading indentation.
					writer.Write("<Header />");
				}
                if (this.lo.Grid.IsXmlHttpRequest)
                {
					// The response object is written only for an XmlHttp postback.
					if (grid.Page.IsPostBack)
						this.WriteXmlResponseObject( writer, grid );
					
                }
                // When the response already carries a row, the body is left out, because
                // WriteXmlResponseObject has written that row. Outside XmlHttp requests the body
                // is always written here.
                if ( !this.lo.Grid.IsXmlHttpRequest ||
                    this.lo.Grid.ClientResponse.Row == null)
                this.WriteBody( writer, grid.Rows, true );
            }
            else if (this.lo.Grid.IsXmlHttpRequest)
				if (this.lo.Grid.Page.IsPostBack)
					this.WriteXmlResponseObject( writer, this.lo.Grid );
            
            // On an XmlHttp postback with paging, a Pager element tells the client the new page
            // labels, the current page index and the page count.
            if ( this.lo.Grid.IsXmlHttpRequest && grid.Page.IsPostBack && this.lo.Pager.AllowPaging)
            {
                this.swl("<Pager Labels=\"{0}\" CurrentPageIndex=\"{1}\" PageCount=\"{2}\"/>",
                    RenderDHTMLGrid.UrlEncode(this.lo.Pager.RenderPagerLabels(this)).Replace("+", " "),
                    this.lo.Pager.CurrentPageIndex, this.lo.Pager.PageCount );
            }

			this.siwl( "</UltraWebGrid>" );

            this.outdent();
        }

        /// <summary>
        /// Wraps the serialized layout in a Header element and closes it with an Unknown element.
        /// </summary>
        protected virtual void WriteHeader( HtmlTextWriter writer, UltraGridLayout layout )
        {		
            this.indent();
            this.siwl( "<Header>" );
            this.WriteLayout( writer, layout );
			this.indent();
			this.siwl("<Unknown />");
			this.outdent();
            this.siwl( "</Header>" );
            this.outdent();
        }

        /// <summary>
        /// Serializes the layout through Serializer.SavePreset, cuts the result down to the layout
        /// element's own markup, and re-closes that element after the bands have been written
        /// inside it.
        /// </summary>
        protected virtual void WriteLayout( HtmlTextWriter writer, UltraGridLayout layout )
        {
            this.indent();

            // Style creation is turned off while the layout is serialized and turned back on at
            // the end of this method.
            lo.allowStyleCreation = false;
            StringWriter sw = new StringWriter();
            Serializer.SavePreset(lo, sw, "", "", (PresetType)(-1));
            StringBuilder sb = new StringBuilder( sw.ToString() );
            // Drops everything ahead of the layout element, so the buffer starts at
            // "<igtbl:UltraGridLayout".
            sb.Remove( 0, sb.ToString().IndexOf( "<igtbl:UltraGridLayout" ) );
            // Characters 1 to 6 are "igtbl:", so removing six characters from index 1 turns
            // "<igtbl:UltraGridLayout" into "<UltraGridLayout".
            sb.Remove( 1, 6 );
            // The closing tag "</igtbl:UltraGridLayout>" is 2 + 6 + 15 + 1 = 24 characters, so it
            // is removed in full. The element is left open for the bands and closed by hand
            // further down.
            sb.Remove (sb.ToString().IndexOf( "</igtbl:UltraGridLayout" ), 24);
            siwl(sb.ToString());

            // Bands are written inside the still-open layout element, before its closing tag, so
            // they become its children.
            this.WriteBandsCollection( writer, layout.Bands );
            
            this.indent();
			this.siwl("<Unknown />");
			this.outdent();
            
            this.siwl( "</UltraGridLayout>" );
            
            lo.allowStyleCreation = true;
            this.outdent();
        }

        /// <summary>
        /// Sets up client-side cell event handlers when the layout is editable. Every handler gets
        /// the layout name, so one client script can serve several grids on a page.
        /// </summary>
        protected virtual void WriteTableEvents( HtmlTextWriter writer, UltraGridLayout layout )
        {
            this.indent();

            if ( layout.ReadOnly == ReadOnly.No )
            {
                // Each handler attribute is preceded by litPrefix; the onfocus handler at the end
                // is written without it.
                this.siw("<TableEvents ");
                this.w(this.litPrefix);
                this.w("onSelectStart='igtbl_selectStart(event);' ");
                this.w(this.litPrefix);
                this.w("onmousedown=\"igtbl_cellClickDown(event,'");
                this.w(layout.Name);
                this.w("');\" ");
                this.w(this.litPrefix);
                this.w("onmouseup=\"igtbl_cellClickUp(event,'");
                this.w(layout.Name);
                this.w("');\" ");
                this.w(this.litPrefix);
                this.w("oncontextmenu=\"igtbl_cellContextMenu(event,'");
                this.w(layout.Name);
                this.w("');\" ");
                this.w(this.litPrefix);
                this.w("onmousemove=\"igtbl_cellMouseMove(event,'");
                this.w(layout.Name);
                this.w("');\" ");
                this.w(this.litPrefix);
                this.w("onmouseover=\"igtbl_cellMouseOver(event,'");
                this.w(layout.Name);
                this.w("');\" ");
                this.w(this.litPrefix);
                this.w("onmouseout=\"igtbl_cellMouseOut(event,'");
                this.w(layout.Name);
                this.w("');\" ");
                this.w(this.litPrefix);
                this.w("ondblclick=\"igtbl_cellDblClick(event,'");
                this.w(layout.Name);
                this.w("');\" ");
                this.w( "onfocus=\"igtbl_activate('" );
                this.w( layout.Name );
                this.w( "');\" " );
                this.swl( "/>");
            }
            else
            {
                // Read-only layouts get an empty TableEvents element, so the element is always
                // present.
                this.siwl( "<TableEvents />" );
            }
            this.outdent();
        }

        
        /// <summary>
        /// Writes the group-by box: its height, position, prompt, style, connector settings and one
        /// Item for each group-by column and each band label that the ShowBandLabels mode allows.
        /// </summary>
        protected virtual void WriteGroupByBox( HtmlTextWriter writer, UltraGridLayout layout )
        {
            writer.Write( "<GroupByBox height='" );
            // Height rules: with no frame height, the box's own style height is used if one is
            // set, otherwise height='' is written. With a frame height, the box gets "1%" unless
            // its own style sets a height, in which case the merged height is used.
            if ( layout.FrameStyle.Height.IsEmpty )
            {
                if ( !layout.GroupByBox.Style.Height.IsEmpty )
                    writer.Write( layout.GroupByBox.Style.Height.ToString() );
            }
            else
            {
                if ( layout.GroupByBox.Style.Height.IsEmpty)
                    writer.Write( "1%" );
                else
                    writer.Write( layout.GroupByBox.StyleMerged.Height.ToString()  );

            }
            writer.Write( '\'' );
            writer.Write( ' ' );

            // The where attribute is left out for a hidden box, so its absence marks it hidden.
            if ( !layout.GroupByBox.Hidden )
            {
                if ( layout.GroupByBox.Location == BoxLocation.Top )
                {
                    writer.Write( "where='top' " );
                }
                else
                {
                    writer.Write( "where='bottom' " );
                }
            }

            // The prompt is written only when it contains something other than whitespace.
            if ( layout.GroupByBox.Prompt.Trim().Length != 0 )
            {
                writer.Write( "prompt='" );
                writer.Write( layout.GroupByBox.Prompt );
                writer.Write( '\'' );
                writer.Write( ' ' );
            }
			
			writer.Write( this.litPrefix );
            writer.Write("id='");
            writer.Write( layout.Name );
            // The box id is the layout name plus "_groupBox", for example "G1_groupBox".
            writer.Write( "_groupBox' ");


            writer.Write( this.litPrefix );
            
            writer.Write( "style='overflow:auto;");
            writeStyle( layout.GroupByBox.StyleMerged, "font" );
            writeStyle( layout.GroupByBox.StyleMerged, "background" );
            writeStyle( layout.GroupByBox.StyleMerged, "border-color" );
            writeStyle( layout.GroupByBox.StyleMerged, "border-left-color" );
            writeStyle( layout.GroupByBox.StyleMerged, "border-top-color" );
            writeStyle( layout.GroupByBox.StyleMerged, "border-right-color" );
            writeStyle( layout.GroupByBox.StyleMerged, "border-bottom-color" );
            writeStyle( layout.GroupByBox.StyleMerged, "color" );
            writeStyle( layout.GroupByBox.StyleMerged, "border-style" );
            writeStyle( layout.GroupByBox.StyleMerged, "border-width" );
            writeStyle( layout.GroupByBox.StyleMerged, "border-left-width" );
            writeStyle( layout.GroupByBox.StyleMerged, "border-top-width"  );
            writeStyle( layout.GroupByBox.StyleMerged, "border-right-width" );
            writeStyle( layout.GroupByBox.StyleMerged, "border-bottom-width" );
            writeStyle( layout.GroupByBox.StyleMerged, "margin" );
            writeStyle( layout.GroupByBox.StyleMerged, "padding" );
            writeStyle( layout.GroupByBox.StyleMerged, "cursor" );
            writeStyle( layout.GroupByBox.StyleMerged, "background-image" );
            writeStyle( layout.GroupByBox.StyleMerged, "vertical-align" );
            writeStyle( layout.GroupByBox.StyleMerged, "text-overflow" );
            // The fixed width and padding come after the merged style properties in the same style
            // attribute.
            writer.Write( "width:100%;padding:5;' " );
			writer.Write( this.litPrefix );
            writer.Write( "onfocus=\"igtbl_activate('" );
            writer.Write( layout.Name );
            writer.Write( "');\" " );

			writer.Write( this.litPrefix );
            writer.Write( "groupInfo='top' " );

            // Connector style and colour are written together, and only when a connector style
            // other than None is set.
            if (layout.GroupByBox.ButtonConnectorStyle != ButtonConnectorStyle.None)
            {
                writer.Write( "btnConStyle='" );
                writer.Write( layout.GroupByBox.ButtonConnectorStyle.ToString() );
                writer.Write( "' " );
                writer.Write( "btnConColor='#" );
                writer.Write( this.tohex(layout.GroupByBox.ButtonConnectorColor.ToArgb()));
                writer.Write( "' " );
            }
            
            writer.Write( '>' );

            // Collects, band by band, the band's group-by columns followed by its label when the
            // mode allows one. Example with three bands, where band 0 groups column A, band 1
            // groups column B and band 2 groups nothing, in Default mode: items become A, band 0,
            // B, band 1, and the trailing band 1 is then removed, leaving A, band 0, B.
            ArrayList groupByItems = new ArrayList();
            
            int j = 0;
            int jCount = layout.Bands.Count;
            int groupByColumnCount;
            for ( ; j < jCount; j++ )
            {
                // The count is reset for each band, so label decisions depend only on that band's
                // own group-by columns.
                groupByColumnCount = 0;
                UltraGridColumn sortedColumn = null;
                for ( int k = 0, kCount = layout.Bands[j].SortedColumns.Count; k < kCount; k++ )
                {
                    sortedColumn = layout.Bands[j].SortedColumns[k];
                    if ( sortedColumn.IsGroupByColumn )
                    {
                        groupByItems.Add( sortedColumn );
                        groupByColumnCount++;
                    }
                }

                if ( layout.GroupByBox.ShowBandLabels == ShowBandLabels.All )
                {
                    groupByItems.Add( layout.Bands[j] );
                }
                else if ( layout.GroupByBox.ShowBandLabels == ShowBandLabels.AllWithGroupByColumnsOnly && groupByColumnCount > 0 )
                {
                    groupByItems.Add( layout.Bands[j] );
                }
                else if ( layout.GroupByBox.ShowBandLabels == ShowBandLabels.IntermediateBandsOnly ||
                    layout.GroupByBox.ShowBandLabels == ShowBandLabels.Default )
                {
                    // In IntermediateBandsOnly and Default modes, a band gets a label only when it
                    // has group-by columns and is not the last band.
                    if ( groupByColumnCount > 0 && j < jCount - 1 )
                    {
                        groupByItems.Add( layout.Bands[j] );
                    }
                }

            }

            // In these two modes a band label is never left at the end of the list; a trailing
            // band entry is dropped.
            if ( layout.GroupByBox.ShowBandLabels == ShowBandLabels.IntermediateBandsOnly ||
                layout.GroupByBox.ShowBandLabels == ShowBandLabels.Default )
            {
                if ( groupByItems.Count > 0 )
                {
                    if ( groupByItems[groupByItems.Count - 1] is UltraGridBand )
                    {
                        groupByItems.RemoveAt( groupByItems.Count - 1 );
                    }
                }
            }

            // Items keep collection order, so each band's columns come before its label. Columns
            // and bands go to the two WriteGroupByItem overloads.
            for ( int i = 0, iCount = groupByItems.Count; i < iCount; i++ )
            {
                if ( groupByItems[i] is UltraGridColumn )
                {
                    UltraGridColumn column = (UltraGridColumn)groupByItems[i];

                    this.WriteGroupByItem( writer, layout, column.Band, column );
                }
                else if ( groupByItems[i] is UltraGridBand )
                {
                    UltraGridBand band = (UltraGridBand)groupByItems[i];

                    this.WriteGroupByItem( writer, layout, band );

                }
            }

            writer.WriteLine( "</GroupByBox>" );
        }

        /// <summary>
        /// Writes a band label item. For layout G1 and band 2 the id is "G1bg_2" and groupInfo is
        /// "band:2"; the label text is the band's AddButtonCaption.
        /// </summary>
        protected virtual void WriteGroupByItem( HtmlTextWriter writer, UltraGridLayout layout , UltraGridBand band )
        {
            int bandIndex = band.Index;

            writer.Write( "<Item " );
            writer.Write( this.litPrefix );
            writer.Write( "id='" );
            writer.Write( layout.Name );
            writer.Write( "bg_" );
            writer.Write( bandIndex );
            writer.Write( "' " );
            writer.Write( this.litPrefix );
            writer.Write( "groupInfo='band:" );
            writer.Write( bandIndex );
            writer.Write( "' " );
            writer.Write( "bandLabel='" );
            writer.Write( band.AddButtonCaption );
            writer.Write( "'/>" );
        }

        /// <summary>
        /// Writes a group-by column item. For layout G1, band 2 and column 5 the id is "G1cg_2_5"
        /// and groupInfo is "col:2:5". WriteGroupByRow builds the same id for a group row's
        /// groupRow attribute.
        /// </summary>
        protected virtual void WriteGroupByItem( HtmlTextWriter writer, UltraGridLayout layout , UltraGridBand band,
            UltraGridColumn column )
        {
            int bandIndex = band.Index;
            int columnIndex = column.Index;

            writer.Write( "<Item " );
            writer.Write( this.litPrefix );
            writer.Write( "id='" );
            writer.Write( layout.Name );
            writer.Write( "cg_" );
            writer.Write( bandIndex );
            writer.Write( '_' );
            writer.Write( columnIndex );
            writer.Write( "' " );
            writer.Write( this.litPrefix );
            writer.Write( "groupInfo='col:" );
            writer.Write( bandIndex );
            writer.Write( ':' );
            writer.Write( columnIndex );
            writer.Write( "' " );
            // A templated column with a header item puts that control's rendered markup in a CDATA
            // section and returns early, so the ungroup link and sort image below are not written.
            if(column is TemplatedColumn && ((TemplatedColumn)column).HeaderItem!=null)
            {
                writer.Write("><![CDATA[");
                ((TemplatedColumn)column).HeaderItem.RenderControl(writer);
                writer.WriteLine("]]></Item>");
                return;
            }
            // An empty alt attribute is added to each image only when Section 508 compliance is
            // on.
            string alt = layout.Section508Compliant ? "alt='' " : "";

            writer.Write( '>' );

            // Only for middle-level browsers, the item starts with an ungroup image link that
            // posts "GroupByDrop:ungroup:" with the band and column indexes, for example
            // "GroupByDrop:ungroup:2:5".
            if ( layout.IsMiddleLevelBrowser() )
            {
                writer.Write( "<a href=\"javascript:igtbl_doPostBack('" );
                writer.Write( layout.Grid.UniqueID );
                writer.Write( "','GroupByDrop:ungroup:" );
                writer.Write( bandIndex );
                writer.Write( ':' );
                writer.Write( columnIndex );
                writer.Write( "');\"><img src='" );
                writer.Write( RenderDHTMLGrid.UrlEncode(layout.ImageUrls.UnGroupByImageResolved) );
                writer.Write( "' border='0' " );
                writer.Write( alt );
                writer.Write( "onmouseup=\"return igtbl_cancelEvent(event);\" /></a>" );
            }
            writer.Write( "&#xa0;" );
            writer.Write( column.HeaderText );
            writer.Write( "&#xa0;" );

            writer.Write( "<img src='" );
            // Any sort indicator other than Ascending, including none or disabled, shows the
            // descending image.
            if ( column.SortIndicator == SortIndicator.Ascending )
            {
                writer.Write( RenderDHTMLGrid.UrlEncode(layout.ImageUrls.SortAscendingResolved) );
            }
            else
            {
                writer.Write( RenderDHTMLGrid.UrlEncode(layout.ImageUrls.SortDescendingResolved) );
            }
            writer.Write( "' border='0' width='12' height='12' imgType='sort' " );
            writer.Write (alt);
            writer.Write("/>");
            writer.WriteLine( "</Item>" );
        }

        /// <summary>
        /// Writes the Frame element with its overflow text, tab index and keyboard, scroll and
        /// focus handlers. The overflow value is built in two parts: ScrollBarView chooses the
        /// property and ScrollBar chooses the value.
        /// </summary>
        protected virtual void WriteFrame( HtmlTextWriter writer, UltraGridLayout layout )
        {
            writer.Write( "<Frame overflow='" );

            // Example: Vertical with Always gives "overflow:hidden;overflow-y:scroll;". Any other
            // view with the default scroll bar gives "overflow:auto;".
            switch ( layout.ScrollBarView )
            {
                case ScrollBarView.Horizontal:
                    writer.Write("overflow:hidden;");
                    writer.Write("overflow-x:");
                    break;
                case ScrollBarView.Vertical:
                    writer.Write("overflow:hidden;");
                    writer.Write("overflow-y:");
                    break;
                default:
                    writer.Write("overflow:");
                    break;
            }
             
            switch (layout.ScrollBar)
            {
                case ScrollBar.Always:
                    writer.Write( "scroll;" );
                    break;
                case ScrollBar.Never:
                    writer.Write("hidden;");
                    break;
                default:
                    writer.Write( "auto;" );
                    break;
            }
            writer.Write( "' style='width:100%;" );
            // The frame fills its container's height only when the frame style sets a height.
            if ( layout.FrameStyle.Height != Unit.Empty)
                writer.Write ("height:100%;" );
            writer.Write( "' " );
			writer.Write( this.litPrefix );
            writer.Write( "tabIndex='" );
            writer.Write( layout.Grid.TabIndex );
            writer.Write( "' " );
			writer.Write( this.litPrefix );
            writer.Write( "hideFocus='true' " );
            if ( layout.ReadOnly == ReadOnly.No )
            {
				// Key handlers are added only when activation is allowed, while scroll and focus
				// handlers are added for any editable layout.
				if (layout.ActivationObject.AllowActivation)
				{
					writer.Write( this.litPrefix );
					writer.Write( "onkeydown=\"igtbl_onKeyDown(event,'" );
					writer.Write( layout.Name );
					writer.Write( "');\" " );
					writer.Write( this.litPrefix );
					writer.Write( "onkeyup=\"igtbl_onKeyUp(event,'" );
					writer.Write( layout.Name );
					writer.Write( "');\" " );
				}
				writer.Write( this.litPrefix );
				writer.Write( "onscroll=\"igtbl_onScroll(event,'" );
				writer.Write( layout.Name );
				writer.Write( "');\" " );
				writer.Write( this.litPrefix );
				writer.Write( "onfocus=\"igtbl_activate('" );
				writer.Write( layout.Name );
				writer.Write( "');\" " );
			}
            else if ( layout.ReadOnly == ReadOnly.LevelTwo &&
						layout.StationaryMargins != StationaryMargins.None )
            {
                writer.Write( this.litPrefix );
                writer.Write("onscroll=\"igtblro_onScrollResize('");
                writer.Write(layout.Name);
                writer.Write("');\" ");
                writer.Write( this.litPrefix );
                writer.Write("onresize=\"igtblro_onScrollResize('");
                writer.Write(layout.Name);
                writer.Write("');\" ");
            }

            writer.WriteLine ( " />" );
        }

        /// <summary>
        /// Writes one element per grid image under the image directory, each with its resolved
        /// source passed through UrlEncode. The two group arrow images also carry a use flag, fixed
        /// sizes and hidden absolute positioning.
        /// </summary>
        protected virtual void WriteImageUrlCollection( HtmlTextWriter writer, ImageUrls images )
        {
            writer.Write( "<ImageUrls baseUrl='" );
            writer.Write( images.ImageDirectory );
            writer.WriteLine( "'>" );

            writer.Write( "<Blank " );
            writer.Write( this.litPrefix );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.BlankImageResolved) );
            writer.WriteLine( "' />" );

            writer.Write( "<Collapse " );
            writer.Write( this.litPrefix );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.CollapseImageResolved) );
            writer.WriteLine( "' />" );

            writer.Write( "<CurrentEditRow " );
            writer.Write( this.litPrefix );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.CurrentEditRowImageResolved) );
            writer.WriteLine( "' />" );

            writer.Write( "<CurrentRow " );
            writer.Write( this.litPrefix );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.CurrentRowImageResolved) );
            writer.WriteLine( "' />" );

            writer.Write( "<Expand " );
            writer.Write( this.litPrefix );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.ExpandImageResolved) );
            writer.WriteLine( "' />" );

            writer.Write( "<GridCorner " );
            writer.Write( this.litPrefix );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.GridCornerImageResolved) );
            writer.WriteLine( "' />" );

            writer.Write( "<GroupBy " );
            writer.Write( this.litPrefix );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.GroupByImageResolved) );
            writer.WriteLine( "' />" );

            // The group arrows are in use in OutlookGroupBy view, or when any band allows column
            // moving on the server or the client.
            bool useGroups = false;
            {
                if ( this.lo.ViewType == ViewType.OutlookGroupBy )
                {
                    useGroups = true;
                }
                else
                {
                    BandsCollection list = this.lo.Bands;

                    int i = 0, iCount = list.Count;
                    bool allowsColumnMoving;

                    // The loop's iterator copies the band's result into useGroups before testing
                    // again, so the loop stops right after the first band that allows moving.
                    // Example: bands allowing No, OnClient, OnServer stop after the second band
                    // with useGroups true.
                    for ( ; ( !useGroups ) && i < iCount; useGroups = allowsColumnMoving, i++ )
                    {
                        allowsColumnMoving =
                            list[i].AllowColumnMovingResolved == AllowColumnMoving.OnServer ||
                            list[i].AllowColumnMovingResolved == AllowColumnMoving.OnClient;
                    }
                }
            }
            // The use flag is written as "1" or "0", and the same value goes on both the down and
            // up arrows.
            writer.Write( "<GroupDownArrow use='" );
            writer.Write( useGroups ? "1" : "0" );
            writer.Write( "' " );
            writer.Write( this.litPrefix );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.GroupDownArrowResolved) );
            writer.Write( "' " );
            writer.Write( this.litPrefix );
            writer.Write( "border='0px' " );
            writer.Write( this.litPrefix );
            writer.Write( "width='10px' " );
            writer.Write( this.litPrefix );
            writer.Write( "height='12px' " );
            writer.Write( this.litPrefix );
            writer.Write( "id='" );
            writer.Write( this.lo.Name );
            // The down-arrow image gets the id suffix "_pimgUp" and the up-arrow image "_pimgDn",
            // both after the layout name.
            writer.Write( "_pimgUp' " );
            if (this.lo.Section508Compliant)
            {
                writer.Write( this.litPrefix );
                writer.Write( "alt='' " );
            }
            writer.Write( this.litPrefix );
            writer.Write( "style='overflow:hidden;position:absolute;left:0px;top:0px;display:none;' />" );

            writer.Write( "<GroupUpArrow use='" );
            writer.Write( useGroups ? "1" : "0" );
            writer.Write( "' " );
            writer.Write( this.litPrefix );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.GroupUpArrowResolved) );
            writer.Write( "' " );
            writer.Write( this.litPrefix );
            writer.Write( "border='0px' " );
            writer.Write( this.litPrefix );
            writer.Write( "width='10px' " );
            writer.Write ("height='12px' " );
            writer.Write( this.litPrefix );
            writer.Write( "id='");
            writer.Write( this.lo.Name );
            writer.Write( "_pimgDn' " );
            if (this.lo.Section508Compliant)
            {
                writer.Write( this.litPrefix );
                writer.Write( "alt='' " );
            }
            writer.Write( this.litPrefix );
            writer.Write( "style='overflow:hidden;position:absolute;left:0px;top:0px;display:none;' />" );

            writer.Write( "<NewRow " );
            writer.Write( this.litPrefix );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.NewRowImageResolved) );
            writer.WriteLine( "' />" );

            writer.Write( "<RowLabelBlank " );
            writer.Write( this.litPrefix );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.RowLabelBlankImageResolved) );
            writer.WriteLine( "' />" );

            writer.Write( "<SortAscending " );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.SortAscendingResolved) );
            writer.WriteLine( "' />" );

            writer.Write( "<SortDescending " );
            writer.Write( this.litPrefix );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.SortDescendingResolved) );
            writer.WriteLine( "' />" );

            writer.Write( "<UnGroupBy " );
            writer.Write( this.litPrefix );
            writer.Write( "src='" );
            writer.Write( RenderDHTMLGrid.UrlEncode(images.UnGroupByImageResolved) );
            writer.WriteLine( "' />" );

            writer.WriteLine( "</ImageUrls>" );
        }

        /// <summary>
        /// Writes the bands and their count. In Flat view only the first band is written, so num is
        /// 1 and bands[0] must exist; otherwise every band is written in index order.
        /// </summary>
        protected virtual void WriteBandsCollection( HtmlTextWriter writer, BandsCollection bands )
        {
            this.indent();

			this.siw( "<Bands" );
			int num = (( this.lo.ViewType == ViewType.Flat))? 1 : bands.Count;
            this.w(" num='");
            this.w(num.ToString());
            this.w("'");
            this.swl( ">" );

            for ( int i = 0; i < num; i++ )
            {
                WriteBand( writer, bands[i] );
            }
            
            this.siwl( "</Bands>" );
      
            this.outdent();
        }

        /// <summary>
        /// Writes one band's definition: sizes, key field, header event handlers, columns, an
        /// optional row selector, and a Wrapper that carries table spacing and cell event handlers.
        /// </summary>
        protected virtual void WriteBand( HtmlTextWriter writer, UltraGridBand band )
        {
            this.indent();
            this.siw( "<Band" );


			this.w( " " );
			this.w( this.litPrefix );
			this.w( "bandNo='" );
			this.w( band.Index.ToString() );
			this.w( "'" );

            this.w( " rowHeight='" );
            // An empty band row height falls back to the default on lo; column width below follows
            // the same rule.
            if ( band.DefaultRowHeight.IsEmpty )
            {
                this.w( this.lo.RowHeightDefault.ToString() );
            }
            else
            {
                this.w( band.DefaultRowHeight.ToString() );
            }
            this.w( "' " );

            // Only the Separate border-collapse mode is written, so leaving the attribute out
            // means the other mode.
            if ( band.BorderCollapseResolved == BorderCollapse.Separate )
            {
                this.w(" BorderCollapse='Separate'");
            }

            this.w( " colWidth='" );
            if ( band.DefaultColWidth.IsEmpty )
            {
                this.w( this.lo.ColWidthDefault.ToString() );
            }
            else
            {
                this.w( band.DefaultColWidth.ToString() );
            }
            this.w( "' " );


            

            this.w( "expandable='" );
            this.w( band.Expandable.ToString() );
            this.w( "' ");

            // DataKeyField is written only when it holds something other than whitespace.
            if ( band.DataKeyField != null && band.DataKeyField.Trim().Length > 0)
            {
                this.w(this.litPrefix);
                this.w("DataKeyField='");
                this.w( band.DataKeyField.ToString() );
                this.w( "' " );
            }

            // Editable bands without a stationary header get full header mouse handlers, while
            // read-only bands get a smaller read-only set. A band with a stationary header in an
            // editable layout gets none of these here.
            if ( !band.HasStationaryHeader && this.lo.ReadOnly == ReadOnly.No )
            {
                this.w( this.litPrefix );
                this.w( "onmousedown=\"igtbl_headerClickDown(event,'" );
                this.w( this.lo.Name );
                this.w( "');\" " );
                this.w( this.litPrefix );
                this.w( "onmouseup=\"igtbl_headerClickUp(event,'" );
                this.w( this.lo.Name);
                this.w( "');\" " );
                this.w( this.litPrefix );
                this.w( "onmouseout=\"igtbl_headerMouseOut(event,'" );
                this.w( this.lo.Name );
                this.w( "');\" " );
                this.w( this.litPrefix );
                this.w( "onmousemove=\"igtbl_headerMouseMove(event,'" );
                this.w( this.lo.Name );
                this.w( "');\" " );
                this.w( this.litPrefix );
                this.w( "onmouseover=\"igtbl_headerMouseOver(event,'" );
                this.w( this.lo.Name );
                this.w( "');\" " );
                this.w( this.litPrefix );
                this.w( "oncontextmenu=\"igtbl_headerContextMenu(event,'" );
                this.w( this.lo.Name );
                this.w( "');\" " );
            }
            else if ( this.lo.ReadOnly == ReadOnly.LevelOne || this.lo.ReadOnly == ReadOnly.LevelTwo )
            {
                this.w( this.litPrefix );
                this.w( "onmousedown=\"igtblro_headerClickDown(event);\" " );
                this.w( this.litPrefix );
                this.w( "onmouseup=\"igtblro_headerClickUp(event,'" );
                this.w( this.lo.Name );
                this.w( "');\" " );
                this.w( this.litPrefix );
                this.w( "onmousemove=\"igtblro_headerMouseMove(event);\" " );
            }
            
            this.swl( ">" );
            this.WriteColumnsCollection( writer, band.Columns );
            this.indent();

            // A RowSelector element is written when the grid is hierarchical (more than one band,
            // not Flat) or the band shows row selectors. Indentation belongs to the first case and
            // width to the second.
            if ((this.lo.Bands.Count > 1
                && this.lo.ViewType != ViewType.Flat)
                || band.RowSelectorsResolved != RowSelectors.No)
			{
				bool rowSelectorContainsImage = false;
				this.siw( "<RowSelector " );

				if (this.lo.Bands.Count > 1 
					&& this.lo.ViewType != ViewType.Flat)
				{
					this.w( "indentation='" );
					this.w( band.IndentationResolved.ToString() );
					this.w( "' " );
				}
			
				if (band.RowSelectorsResolved != RowSelectors.No)
				{
					this.w( "width='" );
					// Without an explicit row selector width, the band's indentation is used as
					// the width.
					if (!band.RowSelectorStyleMerged.Width.IsEmpty)
					{
						this.w( band.RowSelectorStyleMerged.Width.ToString() );
					}
					else
					{
						this.w( band.IndentationResolved.ToString() );
					}
					this.w( "' " );
				}

				// The grid-corner click handler goes on the first band's selector in a multi-band
				// grid. The flag records that the handler is already attached, so the corner image
				// below does not repeat it.
				if (band.Index == 0 
					&& this.lo.Bands.Count > 1 
					&& this.lo.ClientSideEvents.GridCornerImageClickHandler != null)
				{
					this.w( this.litPrefix );
					this.w( "onclick=\"" );
					this.w( this.lo.ClientSideEvents.GridCornerImageClickHandler );
					this.w( "('" );
					this.w( this.lo.Name );
					this.w( "');\" " );
					rowSelectorContainsImage = true;
				}
			
				this.w( this.litPrefix );
				this.w( "height='" );

				// Selector height follows the merged header height when one is set, otherwise the
				// band's resolved row height, so the selector lines up with the header row.
				if (!band.HeaderStyleMerged.Height.IsEmpty)
				{
					this.w( band.HeaderStyleMerged.Height.ToString() );
				}
				else
				{
					this.w( band.RowHeightResolved.ToString() );
				}
				this.w( "' " );
			
				this.swl( ">" );
				this.indent();
				// The first band of a multi-band grid shows the grid-corner image if one is set;
				// every other case gets the blank image marked imgType='blank'.
				if (band.Index == 0 
					&& this.lo.Bands.Count > 1 && this.lo.ImageUrls.GridCornerImage != null)
				{
					this.siw( "<img src='" );
					this.w( RenderDHTMLGrid.UrlEncode(this.lo.ImageUrls.GridCornerImageResolved) );
					this.w( "' " );
				
					if (!rowSelectorContainsImage && this.lo.ClientSideEvents.GridCornerImageClickHandler != null)
					{
						this.w( "onclick=\"" );
						this.w( this.lo.ClientSideEvents.GridCornerImageClickHandler );
						this.w( "('" );
						this.w( this.lo.Name );
						this.w( "');\" " );
						rowSelectorContainsImage = true;
					}
				
					if (this.lo.Section508Compliant)
						this.w("alt='' ");

					this.swl( "border='0' />" );
				}
				else
				{
					this.siw( "<img src='" );
					this.w( RenderDHTMLGrid.UrlEncode(this.lo.ImageUrls.BlankImageResolved) );
					this.swl( "' border='0' imgType='blank' alt='' />" );
				}
				this.outdent();
				this.siwl( "</RowSelector>" );
            }

            this.siw( "<Wrapper " );
            this.w( this.litPrefix );
            this.w( "id='" );
            // Only the first band's wrapper gets an id, "G_" plus the layout name, for example
            // "G_G1"; other bands get an empty id.
            if ( band.Index == 0 )
            {
                this.w( "G_" );
                this.w( this.lo.Name );
                this.w( "' ");
            }
            else
                this.w("' ");
            this.w( this.litPrefix );
            this.w( "border='0' " );
            this.w( this.litPrefix );
            this.w( "cellpadding='" );
            this.w( band.CellPaddingResolved.ToString() );
            this.w( "' " );
            this.w( this.litPrefix );
            this.w( "cellspacing='" );
            this.w( band.CellSpacingResolved.ToString() );
            this.w( "' " );

            this.w( this.litPrefix );
            this.w( "bandNo='" );
            this.w( band.Index.ToString() );
            this.swl( "'>" );
            {
                // The table event handlers are written inside every band's wrapper, using the
                // whole layout rather than the band.
                this.WriteTableEvents( writer, this.lo );
            }
            siwl ( "</Wrapper>" );
            this.outdent();
            this.siwl( "</Band>" );
      
            this.outdent();

        }

        /// <summary>
        /// Writes the columns element with its count, then each column in index order.
        /// </summary>
        protected virtual void WriteColumnsCollection( HtmlTextWriter writer, ColumnsCollection columns)
        {
            this.indent();
            int count = columns.Count;

            // Counts both read-only levels as read-only. The value is computed once and passed to
            // every column, where it controls the resizable and sortable header attributes.
            bool isRo = this.lo.ReadOnly == ReadOnly.LevelOne ||
                this.lo.ReadOnly == ReadOnly.LevelTwo;

            int bandIndex = columns.Band.Index;

            this.siw( "<Columns" );
            this.w(" num='");
            this.w(count.ToString());
            this.w("'");
            this.swl( ">" );

            for ( int i = 0; i < count; i++ )
            {
                this.WriteColumn( writer, columns[i] , isRo, bandIndex);
            }

            this.siwl( "</Columns>" );
            this.outdent();

            return;

        }

        /// <summary>
        /// Writes one column's definition: id, flags, rule, casing, group-by and multiline
        /// settings, key, index, CSS class and style, then its header and footer.
        /// </summary>
        protected virtual void WriteColumn( HtmlTextWriter writer, UltraGridColumn column ,
            bool isRo, int bandIndex )
        {
            this.indent();

            this.siw( "<Column" );

            int columnIndex = column.Index;
            bool isResizable = false;

            // The id is layout name, "c_", band index, "_", column index; for layout G1, band 0,
            // column 3 it is "G1c_0_3". WriteColumnHeader writes the same id and WriteGroupByRow
            // reuses it for the ref attribute.
            string columnId =
                string.Format( "{0}c_{1}_{2}" , this.lo.Name, bandIndex, columnIndex );

            this.w( " " );
            this.w( this.litPrefix );
            this.w( "id='" );
            this.w( columnId );
            this.w( "'" );
            
            // A group-by column is marked grouped only when the band does not resolve to showing
            // its group-by columns.
            if (column.IsGroupByColumn && column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
            {
                this.w(" grouped='true'");
            }

	    if ( column.ServerOnly )
	    {
		    this.w( " serverOnly='true'" );
	    }

            if ( column.WidthResolved != Unit.Empty )
            {
				this.w( " " );
				this.w( this.litPrefix );
				this.w( "width='" );
                this.w( column.WidthResolved.ToString() );
                this.w( "'" );
            }

            // Only non-default column types get a rule attribute; any type not listed maps to
            // "NotSet".
            if ( column.Type != ColumnType.Default )
            {
                this.w( " rule='" );

                switch ( column.Type )
                {
                    case ColumnType.Button:
                        this.w( "Button" );
                        break;
                    case ColumnType.CheckBox:
                        this.w( "CheckBox" );
                        break;
                    case ColumnType.DropDownList:
                        this.w( "DropDownList" );
                        break;
                    case ColumnType.HyperLink:
                        this.w( "HyperLink" );
                        break;
                    case ColumnType.Custom:
                        this.w( "Custom" );
                        break;
                    default:
                        this.w( "NotSet" );
                        break;
                }

                this.w( "'" );
            }

            if ( column.Case != Case.NotSet )
            {
                this.w( " casing='" );

                switch ( column.Case )
                {
                    case Case.Lower:
                        this.w( "Lower" );
                        break;
                    case Case.Upper:
                        this.w( "Upper" );
                        break;
                    default:
                        this.w( "Unchanged" );
                        break;
                }

                this.w( "'" );
            }

            if ( column.AllowGroupBy != AllowGroupBy.Default )
            {
                this.w( " allowGroupBy='" );

                switch ( column.AllowGroupBy )
                {
                    case AllowGroupBy.Yes:
                        this.w( "yes" );
                        break;
                    case AllowGroupBy.No:
                        this.w( "no" );
                        break;
                    default:
                        this.w( "default" );
                        break;
                }

                this.w( "'" );
            }

            if ( column.CellMultiline != CellMultiline.Default )
            {
                this.w( " cellMultiline='" );

                switch ( column.CellMultiline )
                {
                    case CellMultiline.Yes:
                        this.w( "yes" );
                        break;
                    case CellMultiline.No:
                        this.w( "no" );
                        break;
                    default:
                        this.w( "default" );
                        break;
                }

                this.w( "'" );
            }

            if ( column.Hidden )
            {
				this.w( " hidden='true'" );
            }

            // The key goes in double quotes and is HTML-encoded, so quotes or angle brackets in a
            // key cannot break the attribute.
            this.w( " key=\"" );
            this.w( System.Web.HttpUtility.HtmlEncode(column.Key) );
            this.w( "\"" );

            {
                this.w( " index='" );
                this.w( column.Index.ToString() );
                this.w( "'" );

                // Starts from the column's own cell style class. With fixed headers, a fixed
                // column may gain a band-level or layout-level fixed-cell class in front of it.
                string theCssClass = column.HasCellStyle ? column.CellStyle.CssClass : "";
                if (this.lo.UseFixedHeaders)
                {
                    if (!column.Header.Fixed)
                    {
                        // For a non-fixed column with a class, a separating space is appended
                        // after the class.
                        theCssClass = theCssClass + (theCssClass.Length > 0 ? " " : "");
                    }
                    else
                    {
                        if (column.Header.IsFixed)
                        {
                            // The band's fixed-cell style is used when the band or the layout has
                            // one. Its style name is built from the layout name, the band index
                            // and fixedCellClassStr, joined with DASH, and placed before any
                            // existing class.
                            if (column.Band.HasFixedCellStyle || column.Band.Layout.HasFixedCellStyleDefault)
                            {
                                string[] classParts = new string[3];
                                classParts[0] = this.GetStyleName(column.Band.FixedCellStyleMerged,
                                    this.lo.Name + GridRendererBase.DASH + column.Band.Index.ToString() + GridRendererBase.DASH + fixedCellClassStr);

                                classParts[1] = theCssClass.Length > 0 ? " " : "";
                                classParts[2] = theCssClass;

                                theCssClass = this.concat(classParts);
                            }
                        }

                        // The layout-wide fixed-cell class is a fallback, used only when the
                        // column is fixed and no class has been found by this point.
                        if (column.Header.IsFixed &&
                            theCssClass.Length == 0 &&
                            this.lo.HasFixedCellStyleDefault)
                        {
                            string[] classParts = new string[3];
                            classParts[0] = this.GetStyleName(this.lo.FixedCellStyleMerged,
                                this.lo.Name + GridRendererBase.DASH + fixedCellClassStr);

                            classParts[1] = theCssClass.Length > 0 ? " " : "";
                            classParts[2] = theCssClass;

                            theCssClass = this.concat(classParts);
                        }
                    }
                }
                if (theCssClass.Length > 0)
                {
                    this.w(" class='{0}'", theCssClass);
                }
                if (column.HasCellStyle)
                {
                    this.w(" style='{0}'", this.writeStyles(column.CellStyle, ""));
                }
            
                // Non-fixed columns in a fixed-header layout are marked nonfixed.
                if (this.lo.UseFixedHeaders && !column.Header.Fixed)
                {
                    this.w(" nonfixed='true'");
                }

                this.swl( ">" );

                {
                    // isResizable is still false here; WriteColumnHeader changes only its own copy
                    // of the value.
                    this.WriteColumnHeader( writer, column, isRo, isResizable);
                    this.WriteColumnFooter ( writer, column );
                }

                this.siwl( "</Column>" );
            }

            this.outdent();
        }

        /// <summary>
        /// Writes a column header: column number, id, title, read-only resize and sort markers,
        /// size attributes, click action, sort indicator and header image details, then its content
        /// and styles.
        /// </summary>
        protected virtual void WriteColumnHeader( HtmlTextWriter writer, UltraGridColumn column,
            bool isRo, bool isResizable )
        {
            this.indent();

	        this.siw( "<Header " );
            int columnIndex = column.Index;
            int bandIndex = column.Band.Index;

			this.w( this.litPrefix );
			this.w( "columnNo='" );
			this.w( columnIndex.ToString() );
			this.w( "' " );
            this.w( this.litPrefix );
            this.w( "id='" );
            this.w( this.lo.Name );
            this.w( "c_" );
            this.w( column.Band.Index.ToString() );
            this.w( "_" );
            this.w( columnIndex.ToString() );
            this.w( "' " );

            if (column.Header.Title != null && column.Header.Title.Length > 0)
            {
                this.w(this.litPrefix);
                // The title is passed through UrlEncode, with '+' turned back into spaces, before
                // it goes between double quotes.
                this.w("title=\"" + RenderDHTMLGrid.UrlEncode(column.Header.Title).Replace('+',' ') + "\" ");
            }
            
            // In a read-only layout, a freely sizable column is marked resizable. The local flag
            // is set too, so the attribute is written a second time further down, without
            // litPrefix.
            if ( isRo 
				&& column.AllowResizeResolved == AllowSizing.Free )
            {
				this.w( this.litPrefix );
                this.w( "resizable='true' " );
                isResizable = true;
            }

            // Read-only sortable headers get "band_column", for example "0_3", as their sortable
            // value.
            if ( isRo )
            {
                if ( column.HeaderClickActionResolved == HeaderClickAction.SortSingle ||
                    column.HeaderClickActionResolved == HeaderClickAction.SortMulti )
                {
					this.w( this.litPrefix );
                    this.w( "sortable='" );
                    this.w( bandIndex.ToString() );
                    this.w( "_" );
                    this.w( columnIndex.ToString() );
                    this.w( "' " );
                }
            }

            GridItemStyle style = column.Band.HeaderStyleMerged;

            if ( !style.IsEmpty() )
            {
                bool rightAdjust = false;

                // Explicit width and height are written when the band shows row selectors, or when
                // it has a stationary header in an editable or level-two read-only multi-band grid
                // outside design mode. The width falls back to "auto" and the height to the band's
                // row height.
                if ( column.Band.RowSelectorsResolved != RowSelectors.No ||
					( column.Band.HasStationaryHeader &&
						( this.lo.ReadOnly == ReadOnly.No ||
							(this.lo.ReadOnly == ReadOnly.LevelTwo) ) &&
					this.lo.Bands.Count > 1 &&
                    ( this.lo.Grid.Page.Site == null ||
                    this.lo.Grid.Page.Site.DesignMode == false ) ) )
                {
					this.w( this.litPrefix );
					this.w( "width='" );
					this.w( column.WidthResolved.IsEmpty ? 
						"auto" : column.WidthResolved.ToString() );

					this.w( "' " );

					this.w( this.litPrefix );
					this.w( "height='" );
					this.w( column.Band.HeaderStyleMerged.Height.IsEmpty ? 
						column.Band.RowHeightResolved.ToString() : 
						column.Band.HeaderStyleMerged.Height.ToString() );
					this.w( "' " );
					rightAdjust = true;
                }

                if ( rightAdjust &&
                    column.Band.Index == 0 && column.Band.HasHeaderStyle )
                {
                    this.GetStyleName(style, this.lo.Name + GridRendererBase.DASH + "0" + GridRendererBase.DASH + headerClassStr );
                }
                else
                {
                    this.GetStyleName(style, this.lo.Name + GridRendererBase.DASH + headerClassStr );
                }
            }

            // Select is the click action the attribute leaves out; every other action is written
            // by name.
            if ( column.HeaderClickActionResolved != HeaderClickAction.Select )
            {
                this.w( "clickAction='" );
                switch ( column.HeaderClickActionResolved )
                {
                    case HeaderClickAction.NotSet:
                        this.w( "NotSet" );
                        break;
                    case HeaderClickAction.SortSingle:
                        this.w( "SortSingle" );
                        break;
                    case HeaderClickAction.SortMulti:
                        this.w( "SortMulti" );
                        break;
                    default:
                        this.w( "Select" );
                        break;
                }

                this.w( "' " );
            }

            if ( isResizable )
            {
                this.w( "resizable='true' " );
            }

            // The sort indicator is written only for sortable columns whose click action sorts.
            if ( column.IsSortable() )
            {
                if ( column.HeaderClickActionResolved == HeaderClickAction.SortMulti ||
                    column.HeaderClickActionResolved == HeaderClickAction.SortSingle )
                {
                    this.w( "sortIndicator='" );
                    switch ( column.SortIndicator )
                    {
                        case SortIndicator.Disabled:
                            this.w( "Disabled" );
                            break;
                        case SortIndicator.Ascending:
                            this.w( "Ascending" );
                            break;
                        case SortIndicator.Descending:
                            this.w( "Descending" );
                            break;
                        default:
                            this.w( "None" );
                            break;
                    }
                    this.w( "' " );
                }
            }

			// Header image alt text and URL are passed through UrlEncode, with '+' turned back
			// into spaces; width and height are written only when set.
			if (column.Header.Image.AlternateText != null && column.Header.Image.AlternateText.Length > 0)
			{
                this.w(" ImageAltText=\"" + RenderDHTMLGrid.UrlEncode(column.Header.Image.AlternateText).Replace('+',' ') + "\"");
			}

			if (column.Header.Image.Url != null && column.Header.Image.Url.Length > 0)
			{
                this.w(" ImageUrl=\"" + RenderDHTMLGrid.UrlEncode(column.Header.Image.Url).Replace('+',' ') + "\"");
			}

			if (!column.Header.Image.Width.IsEmpty)
			{
                this.w(" ImageWidth=\"" + column.Header.Image.Width.ToString() + "\"");
			}

			if (!column.Header.Image.Height.IsEmpty)
			{
                this.w(" ImageHeight=\"" + column.Header.Image.Height.ToString() + "\"");
			}
			
			this.swl( ">" );
            // Content comes before styles inside the Header element.
            this.WriteColumnHeaderContent( writer, column );
            this.WriteColumnHeaderStyles( writer, column );
            this.siwl( "</Header>" );

            this.outdent();

        }

        /// <summary>
        /// Writes the header's content element. A null header text gives an xsi:nil element;
        /// otherwise the text goes in CDATA, led by a group-by link for middle-level browsers or
        /// replaced by a templated column's header control.
        /// </summary>
        protected virtual void WriteColumnHeaderContent( HtmlTextWriter writer, UltraGridColumn column )
        {
            this.indent();

            if ( column.HeaderText == null )
            {
                this.siwl( "<Content xsi:nil='true' />" );
            }
            else
            {
                if ( column.AllowGroupBy == AllowGroupBy.Yes &&
                    this.lo.IsMiddleLevelBrowser() )
                {
                    // The link posts "GroupByDrop:group:" with band, column, "true", "band" and
                    // the band index again, for example "GroupByDrop:group:0:3:true:band:0".
                    this.siw( "<Content><![CDATA[" );
                    this.w( "<a href=\"javascript:igtbl_doPostBack('" );
                    this.w( this.lo.Grid.UniqueID );
                    this.w( "','GroupByDrop:group:" );
                    this.w( column.Band.Index.ToString() );
                    this.w( ":" );
                    this.w( column.Index.ToString() );
                    this.w( ":true:band:" );
                    this.w( column.Band.Index.ToString() );
                    this.w( "');\" >" );
                    this.w( "<img src='" );
                    this.w( this.lo.ImageUrls.GroupByImageResolved );
                    this.w( "' border='0' " );
                    if ( this.lo.Section508Compliant )
                    {
                        this.w( "alt='' " );
                    }
                    this.w( "onmouseup='return igtbl_cancelEvent(event);' />" );
                    this.w( "</a>" );
                    // The no-break wrapper is applied when the column has a cell style whose Wrap
                    // is set.
                    this.WriteHeaderText(writer, column.HeaderText, column.HasCellStyle && column.CellStyle.Wrap);
                }
                else if(column is TemplatedColumn && ((TemplatedColumn)column).HeaderItem!=null) {
                    this.siw("<Content><![CDATA[");
                    ((TemplatedColumn)column).HeaderItem.RenderControl(writer);
                }
                else
                {
                    this.siw( "<Content xsi:type='string'><![CDATA[" );
                    this.WriteHeaderText(writer, column.HeaderText, column.HasCellStyle && column.CellStyle.Wrap);
                }
                this.swl( "]]></Content>" );
            }

            this.outdent();

        }

        /// <summary>
        /// Surrounds the text with &lt;nobr&gt; tags when the flag is set; otherwise the text is
        /// written alone.
        /// </summary>
        protected virtual void WriteHeaderText(HtmlTextWriter writer, string text, bool isUnbreakable)
        {
            if (isUnbreakable)
                this.w("<nobr>");
            this.w(text);
            if (isUnbreakable)
                this.w("</nobr>");
        }

        /// <summary>
        /// A Styles element is written only when the layout's default header style has a height;
        /// otherwise the header has no Styles child.
        /// </summary>
        protected virtual void WriteColumnHeaderStyles( HtmlTextWriter writer, UltraGridColumn column)
        {
            this.indent();

            if ( this.lo.HeaderStyleDefault.Height != Unit.Empty )
            {
                this.siw( "<Styles><DefaultStyle><Dimensions><Height>" );
                this.w( this.lo.HeaderStyleDefault.Height.ToString() );
                this.swl( "</Height></Dimensions></DefaultStyle></Styles>" );
            }

            this.outdent();

        }

        /// <summary>
        /// Writes a column footer: a wrap flag, optional size attributes, a total type, an id,
        /// content and styles.
        /// </summary>
        protected virtual void WriteColumnFooter( HtmlTextWriter writer, UltraGridColumn column )
        {
            this.indent();
			
            this.siw( "<Footer" );

            // wrap='false' is written only when the merged footer style does not wrap.
            if ( !column.FooterStyleMerged.Wrap )
            {
				this.w( " wrap='false'" );
            }
            
            GridItemStyle style = column.Band.FooterStyleMerged;

			
            if ( !style.IsEmpty() )
            {
                bool rightAdjust = false;

                // Uses the same conditions as the header, with a stationary footer in place of a
                // stationary header. Here the width comes from the band's indentation, not from
                // the column width.
                if ( column.Band.RowSelectorsResolved != RowSelectors.No ||
					( column.Band.HasStationaryFooter &&
						( this.lo.ReadOnly == ReadOnly.No ||
							(this.lo.ReadOnly == ReadOnly.LevelTwo) ) &&
					this.lo.Bands.Count > 1 &&
                    ( this.lo.Grid.Page.Site == null ||
                    this.lo.Grid.Page.Site.DesignMode == false ) ) )
                {
					this.w( " " );
					this.w( this.litPrefix );
					this.w( "width='" );
					this.w( column.Band.IndentationResolved.ToString() );
					this.w( "' " );
					this.w( this.litPrefix );
					this.w( "height='" );
					this.w( column.Band.FooterStyleMerged.Height.IsEmpty ?
						column.Band.RowHeightResolved.ToString() : 
						column.Band.FooterStyleMerged.Height.ToString() );
					this.w( "'" );


                    rightAdjust = true;
                }

                if ( rightAdjust &&
                    column.Band.Index == 0 && column.Band.HasHeaderStyle )
                {
                    this.GetStyleName(style, this.lo.Name + GridRendererBase.DASH + "0" + GridRendererBase.DASH + footerClassStr );
                }
                else
                {
                    this.GetStyleName(style, this.lo.Name + GridRendererBase.DASH + footerClassStr );
                }

            
            }

            // Totals not listed map to "Text"; NotSet leaves the attribute out.
            if ( column.FooterTotal != SummaryInfo.NotSet )
            {
                this.w( " footerTotal='" );
                switch ( column.FooterTotal )
                {
                    case SummaryInfo.Avg:
                        this.w( "Avg" );
                        break;
                    case SummaryInfo.Count:
                        this.w( "Count" );
                        break;
                    case SummaryInfo.Max:
                        this.w( "Max" );
                        break;
                    case SummaryInfo.Min:
                        this.w( "Min" );
                        break;
                    case SummaryInfo.Sum:
                        this.w( "Sum" );
                        break;
                    default:
                        this.w( "Text" );
                        break;

                }
                this.w( "'" );
            }

            this.w( " " );
            this.w( this.litPrefix );
            // The footer id is layout name, "f_", band index, "_", column index; for layout G1,
            // band 0, column 3 it is "G1f_0_3".
            this.w( "id='" );
            this.w( this.lo.Name );
            this.w( "f_" );
            this.w( column.Band.Index.ToString() );
            this.w( "_" );
            this.w( column.Index.ToString() );
            this.w( "' " );

            this.swl( ">" );

            this.indent();

            string footerText = column.FooterText;
            // Footer text that is null or only whitespace gives an xsi:nil content element.
            if ( footerText == null || footerText.Trim().Length == 0 )
            {
                this.siwl( "<Content xsi:nil='true' />" );
            }
            else
            {
                this.siw( "<Content xsi:type='string'>" );
                this.w ( "<![CDATA[");
                this.w (footerText);
                this.w( "]]>" );
                this.swl( closeContent );
            }
            this.outdent();

            this.WriteColumnFooterStyles(writer, column);
            this.siwl( "</Footer>" );

            this.outdent();
        }

        protected virtual void WriteColumnFooterStyles( HtmlTextWriter writer, UltraGridColumn column )
        {

            // As with headers, a Styles element appears only when the layout's default footer
            // style has a height.
            if ( this.lo.FooterStyleDefault.Height != Unit.Empty )
            {
                this.indent();
                this.siw( "<Styles><DefaultStyle><Dimensions><Height>" );
                this.w( this.lo.FooterStyleDefault.Height.ToString() );
                this.swl( "</Height></Dimensions></DefaultStyle></Styles>" );
                this.outdent();
            }
        }

        /// <summary>
        /// Writes one child element per layout-level style the layout has, each under the tag name
        /// the client expects. A style the layout does not have leaves no element.
        /// </summary>
        protected virtual void WriteLayoutStyles( HtmlTextWriter writer, UltraGridLayout layout )
        {
            writer.WriteLine( "<Styles>" );

            if ( layout.HasRowAlternateStyleDefault )
            {
                this.WriteLayoutStyle( writer, layout.RowAlternateStyleMerged, "AlternateStyle" );
            }

            if ( layout.HasRowExpAreaStyleDefault )
            {
                this.WriteLayoutStyle( writer, layout.RowExpAreaStyleMerged, "ExpAreaStyle" );
            }

            if ( layout.HasRowSelectorStyleDefault )
            {
                this.WriteLayoutStyle( writer, layout.RowSelectorStyleMerged, "SelectorStyle" );

            }

            if ( layout.HasRowStyleDefault )
            {
                this.WriteLayoutStyle( writer, layout.RowStyleMerged, "DefaultStyle" );
            }

            if ( layout.HasSelectedRowStyleDefault )
            {
                this.WriteLayoutStyle( writer, layout.SelectedRowStyleMerged, "SelectedStyle" );
            }

            if ( layout.HasHeaderStyleDefault )
            {
                this.WriteLayoutStyle( writer, layout.HeaderStyleMerged, "HeaderStyle" );
            }

            if ( layout.HasSelectedHeaderStyleDefault )
            {
                this.WriteLayoutStyle( writer, layout.SelectedHeaderStyleMerged, "SelectedHeaderStyle" );
            }

            if ( layout.HasFooterStyleDefault )
            {
                this.WriteLayoutStyle( writer, layout.FooterStyleMerged, "FooterStyle" );
            }

            if ( layout.HasGroupByRowStyleDefault )
            {
                this.WriteLayoutStyle( writer, layout.GroupByRowStyleMerged, "GroupByStyle" );
            }

            if ( layout.HasSelectedGroupByRowStyleDefault )
            {
                this.WriteLayoutStyle( writer, layout.SelectedGroupByRowStyleMerged, "SelectedGroupByStyle");
            }

            if (layout.HasEditCellStyleDefault)
            {
                this.WriteLayoutStyle(writer, layout.EditCellStyleDefault, "EditCellStyle");
            }

            writer.WriteLine( "</Styles>" );
        }

        /// <summary>
        /// Converts a style into nested elements: background, border, class, cursor, custom rules,
        /// dimensions, font, foreground and the margin and padding boxes. An element appears only
        /// when its part of the style is set.
        /// </summary>
        protected virtual void WriteLayoutStyle( HtmlTextWriter writer, GridItemStyle style, string tagName )
        {
            writer.Write( '<' );
            writer.Write( tagName );
            writer.WriteLine( '>' );

            // A solid background colour wins over a background image. The image is used only when
            // no colour other than empty or transparent is set.
            if ( !style.BackColor.IsEmpty && style.BackColor != Color.Transparent ||
                style.BackgroundImage != null && style.BackgroundImage.Trim().Length != 0 )
            {
                writer.WriteLine("<BackColor>");
                if ( !style.BackColor.IsEmpty && style.BackColor != Color.Transparent )
                {
                    writer.Write( "<SolidBrush>" );
                    if ( style.BackColor.IsNamedColor )
                        writer.Write( style.BackColor.Name );
                    else
                    {
                        writer.Write('#');
                        writer.Write( this.tohex( style.BackColor.ToArgb() ) );
                    }
                    writer.WriteLine("</SolidBrush>");
                }
                else
                {
                    writer.Write( "<TextureBrush>" );
                    writer.Write( "url(" );
                    writer.Write( style.BackgroundImage );
                    writer.Write( ')' );
                    writer.WriteLine( "</TextureBrush>" );
                }
                writer.WriteLine( "</BackColor>" );
            }

            bool hasSideColors = false;
            bool hasSideWidths = false;
            bool hasBorder = false;
            
            // Border parts are gathered first and wrapped in <Border> only when at least one part
            // is present.
            StringBuilder border = new StringBuilder( 256 );

            if ( style.HasBorderDetails )
            {
                Infragistics.WebUI.Shared.BorderDetails bd = style.BorderDetails;

                // The colour, width and name arrays share one order (Bottom, Left, Right, Top), so
                // index i refers to the same side in all three.
                Color[] colors =
                {
                    bd.ColorBottom,
                    bd.ColorLeft,
                    bd.ColorRight,
                    bd.ColorTop
                };

                Unit[] widths =
                {
                    bd.WidthBottom,
                    bd.WidthLeft,
                    bd.WidthRight,
                    bd.WidthTop
                };

                string[] names = { "Bottom", "Left", "Right", "Top" };

                for ( int i = 0, iCount = colors.Length; i < iCount; i++ )
                {
                    Color c = colors[i];

                    if ( !c.IsEmpty && c != Color.Transparent )
                    {
                        border.Append( '<' );
                        border.Append( names[i] );
                        border.Append( '>' );
                        if ( c.IsNamedColor )
                            border.Append( c.Name );
                        else
                        {
                            border.Append( '#' );
                            border.Append( this.tohex( c.ToArgb() ) );
                        }
                        border.Append( '<' );
                        border.Append( '/' );
                        border.Append( names[i] );
                        border.Append( '>' );
                        hasSideColors = true;
                        hasBorder = true;
                    }

                }

                for ( int i = 0, iCount = widths.Length; i < iCount; i++ )
                {
                    Unit u = widths[i];

                    if ( !u.IsEmpty )
                    {
                        border.Append( '<' );
                        border.Append( names[i] );
                        border.Append( '>' );
                        border.Append( u.ToString() );
                        border.Append( '<' );
                        border.Append( '/' );
                        border.Append( names[i] );
                        border.Append( '>' );
                        hasSideWidths = true;
                        hasBorder = true;
                    }
                }
            }

            // Without any per-side colour, an overall border colour goes at the front of the
            // buffer. 12 is the length of "<Color><All>", so the colour and closing tags land
            // right after that opening text.
            if ( !hasSideColors )
            {
                Color c = style.BorderColor;

                if ( !c.IsEmpty && c != Color.Transparent )
                {
                    border.Insert( 0, "<Color><All>" );

                    if ( c.IsNamedColor )
                        border.Insert( 12, style.BorderColor.Name + "</All></Color>" );
                    else
                        border.Insert( 12, "#" + this.tohex( style.BorderColor.ToArgb() ) + "</All></Color>" );

                    hasBorder = true;
                }
            }

            // The overall border width is used only when no per-side width was found.
            if ( !hasSideWidths )
            {
                if ( !style.BorderWidth.IsEmpty )
                {
                    border.Append( "<Width><All>" );
                    border.Append( style.BorderWidth.ToString() );
                    border.Append( "</All></Width>" );
                    hasBorder = true;
                }
            }

			if (style.BorderStyle != BorderStyle.NotSet)
			{
				border.Append( "<Style><All>" );
				border.Append( this.borderStyleToString( style.BorderStyle ) );
				border.Append( "</All></Style>" );
				hasBorder = true;
			}
			
			if ( hasBorder )
            {
                border.Insert( 0, "<Border>" );
                border.Append( "</Border>" );

                writer.Write( border.ToString() );
            }

            if ( style.CssClass != null && style.CssClass.Trim().Length > 0 )
            {
                writer.Write( "<Class>" );
                writer.Write( style.CssClass );
                writer.Write( "</Class>" );
            }

			
            if ( style.Cursor != Infragistics.WebUI.Shared.Cursors.NotSet )
            {
                writer.Write( "<Cursor>" );
                writer.Write( style.Cursor.ToString() );
                writer.Write( "</Cursor>" );
            }

            if ( style.CustomRules != null && style.CustomRules.Trim().Length > 0 )
            {
                writer.Write( "<CustomRules>" );
                writer.Write( style.CustomRules );
                writer.Write( "</CustomRules>" );
            }

            // Dimensions are written only when a width or height is set, height first.
            bool hasWidth = !style.Width.IsEmpty;
            bool hasHeight = !style.Height.IsEmpty;

            if ( hasWidth || hasHeight )
            {
                writer.Write( "<Dimensions>" );
                if ( hasHeight )
                {
                    writer.Write( "<Height>" );
                    writer.Write( style.Height.ToString() );
                    writer.WriteLine( "</Height>" );
                }
                if ( hasWidth )
                {
                    writer.Write( "<Width>" );
                    writer.Write( style.Width.ToString() );
                    writer.WriteLine( "</Width>" );
                }

                writer.Write( "</Dimensions>" );
            }
            
            // FontInfo always has a name, while each flag and the size appear only when set.
            if ( !style.IsFontEmpty() )
            {
                writer.Write( "<FontInfo " );

                writer.Write( "name='" );
                writer.Write( style.Font.Name );
                writer.Write( "' " );

                if ( style.Font.Bold )
                {
                    writer.Write( "bold='1' " );
                }

                if ( style.Font.Italic )
                {
                    writer.Write( "italic='1' " );
                }

                if ( style.Font.Overline )
                {
                    writer.Write( "overline='1' " );
                }

                if ( style.Font.Strikeout )
                {
                    writer.Write( "strikeout='1' " );
                }

                if ( style.Font.Underline )
                {
                    writer.Write( "underline='1' " );
                }

                if ( !style.Font.Size.IsEmpty )
                {
                    writer.Write( "size='" );
                    writer.Write( style.Font.Size.ToString() );
                    writer.Write( "' " );
                }
				writer.Write("/>");
            }



            if ( !style.ForeColor.IsEmpty && style.ForeColor != Color.Transparent )
            {
                writer.WriteLine( "<ForeColor>" );
                writer.Write( "<SolidBrush>" );
                if ( style.ForeColor.IsNamedColor )
                    writer.Write( style.ForeColor.Name );
                else
                {
                    writer.Write('#');
                    writer.Write( this.tohex( style.ForeColor.ToArgb() ) );
                }

                writer.WriteLine( "</SolidBrush>" );
                writer.WriteLine( "</ForeColor>" );
            }


            // A margin with all four sides equal is collapsed to one All value; otherwise each
            // non-empty side is written separately.
            if ( style.Margin != null && !style.Margin.IsEmpty() )
            {
                if ( style.Margin.Top == style.Margin.Bottom &&
                    style.Margin.Left == style.Margin.Right &&
                    style.Margin.Top == style.Margin.Left )
                {
                    writer.Write( "<Margin><All>" );
                    writer.Write( style.Margin.Top.ToString() );
                    writer.WriteLine( "</All></Margin>" );
                }
                else
                {
                    writer.Write( "<Margin>" );

                    if ( !style.Margin.Bottom.IsEmpty )
                    {
                        writer.Write( "<Bottom>" );
                        writer.Write( style.Margin.Bottom.ToString() );
                        writer.Write( "</Bottom>" );
                    }

                    if ( !style.Margin.Left.IsEmpty )
                    {
                        writer.Write( "<Left>" );
                        writer.Write( style.Margin.Left.ToString() );
                        writer.Write( "</Left>" );
                    }

                    if ( !style.Margin.Right.IsEmpty )
                    {
                        writer.Write( "<Right>" );
                        writer.Write( style.Margin.Right.ToString() );
                        writer.Write( "</Right>" );
                    }

                    if ( !style.Margin.Top.IsEmpty )
                    {
                        writer.Write( "<Top>" );
                        writer.Write( style.Margin.Top.ToString() );
                        writer.Write( "</Top>" );
                    }


                    writer.WriteLine( "</Margin>" );
                }
            }



            // Padding follows the same rule as margin: equal sides collapse to All, otherwise only
            // non-empty sides are written.
            if ( style.Padding != null && !style.Padding.IsEmpty() )
            {
                if ( style.Padding.Top == style.Padding.Bottom &&
                    style.Padding.Left == style.Padding.Right &&
                    style.Padding.Top == style.Padding.Left )
                {
                    writer.Write( "<Padding><All>" );
                    writer.Write( style.Padding.Top.ToString() );
                    writer.WriteLine( "</All></Padding>" );
                }
                else
                {
                    writer.Write( "<Padding>" );

                    if ( !style.Padding.Bottom.IsEmpty )
                    {
                        writer.Write( "<Bottom>" );
                        writer.Write( style.Padding.Bottom.ToString() );
                        writer.Write( "</Bottom>" );
                    }

                    if ( !style.Padding.Left.IsEmpty )
                    {
                        writer.Write( "<Left>" );
                        writer.Write( style.Padding.Left.ToString() );
                        writer.Write( "</Left>" );
                    }

                    if ( !style.Padding.Right.IsEmpty )
                    {
                        writer.Write( "<Right>" );
                        writer.Write( style.Padding.Right.ToString() );
                        writer.Write( "</Right>" );
                    }

                    if ( !style.Padding.Top.IsEmpty )
                    {
                        writer.Write( "<Top>" );
                        writer.Write( style.Padding.Top.ToString() );
                        writer.Write( "</Top>" );
                    }


                    writer.WriteLine( "</Padding>" );
                }
            }

            writer.Write( '<' );
            writer.Write( '/' );
            writer.Write( tagName );
            writer.WriteLine( '>' );
        }

        /// <summary>
        /// Writes the pager appearance: alignment, mode, page size, link colour and style, custom
        /// labels, next, previous and pattern text, and a style element.
        /// </summary>
        protected virtual void WritePagerAppearance( HtmlTextWriter writer, Pager pagerApp )
        {
            writer.Write( "<PagerAppearance id='pgr' align='" + pagerApp.Alignment.ToString() + "'" );
			// Quick mode with its page count is used only when quick pages are set and the style
			// mode is QuickPages; otherwise the mode is the lower-cased style mode name.
			if( pagerApp.QuickPages != 0 && pagerApp.StyleMode == PagerStyleMode.QuickPages)
				writer.Write(" qp='" + pagerApp.QuickPages + "' mode='Quick");
			else
				writer.Write(" mode='" + pagerApp.StyleMode.ToString().ToLower() );
            writer.Write( "' size='" + pagerApp.PageSize.ToString()  );

				// When link colour changes, the size attribute is closed and a style attribute
				// with the fore colour is opened. The "' " that follows closes that value, so the
				// changes compose into well-formed attributes.
				if (pagerApp.ChangeLinksColor)
				{
                    writer.Write( "' " );
                    this.w( this.litPrefix );
                    this.w( "style='" );
                    writer.Write("color:#" + this.tohex(pagerApp.PagerStyleMerged.ForeColor.ToArgb()));
				}
        	string style = writeStyles(pagerApp.Style,"" );
            writer.Write( "' " );
            writer.Write( "style='" );
			writer.Write( style );
			writer.Write( "' loc='" + pagerApp.PagerAppearance.ToString().ToLower() + "'");
            writer.WriteLine( ">" );
            if ( pagerApp.AllowCustomPaging && pagerApp.CustomLabels != null )
            {
                writer.WriteLine( "<CustomLabels>" );
                int labelIndex = 0;
                // Custom labels get ids numbered from zero: "pgL0", "pgL1" and so on.
                foreach ( string label in pagerApp.CustomLabels )
                {
                    writer.Write( "<Label id='pgL" + (labelIndex++) + "'>" );
                    writer.Write( label );
                    writer.WriteLine( "</Label>" );
                }
                writer.WriteLine( "</CustomLabels>" );
            }
            if ( pagerApp.StyleMode == PagerStyleMode.PrevNext )
            {
                writer.Write( "<Next>" );
                writer.Write( pagerApp.NextText );
                writer.WriteLine( "</Next>" );
            }

            if ( pagerApp.Pattern != null && pagerApp.Pattern.Length > 0 )
            {
                writer.Write( "<Pattern>" );
                writer.Write( pagerApp.Pattern );
                writer.WriteLine( "</Pattern>" );
            }

            if ( pagerApp.StyleMode == PagerStyleMode.PrevNext )
            {
                writer.Write( "<Prev>" );
                writer.Write( pagerApp.PrevText );
                writer.WriteLine( "</Prev>" );
            }
			if (pagerApp.HasStyle)
			{
				writer.WriteLine( "<Style>" );
				// An empty style height is set to 1% only while the style is written and is put
				// back afterwards, so the pager's own settings are left unchanged.
				Unit oldHeight = pagerApp.Style.Height;
				if (pagerApp.Style.Height.IsEmpty)
				{
					pagerApp.Style.Height = new Unit( "1%" );
				}
				this.WriteLayoutStyle( writer, pagerApp.Style, "DefaultStyle" );
				pagerApp.Style.Height = oldHeight;
				writer.WriteLine( "</Style>" );
			}
			else
			{
				writer.WriteLine("<Style><Dimensions><Height>1%</Height></Dimensions></Style>");
			}

			writer.WriteLine( "<Unknown />" );
            writer.WriteLine( "</PagerAppearance>" );
        }

        /// <summary>
        /// Wraps the top-level rows in a Body element closed by an Unknown element.
        /// </summary>
        protected virtual void WriteBody( HtmlTextWriter writer, RowsCollection rows, bool topLevel )
        {
            this.indent();

            this.siwl( "<Body>" );

            this.WriteRowsCollection( writer, rows );

            this.indent();
			this.siwl("<Unknown />");
			this.outdent();
            this.siwl( "</Body>" );
            this.outdent();
        }

        /// <summary>
        /// Writes a rows collection: the rows admitted by paging, recursing into child rows, then
        /// an optional footers block with one footer per band column.
        /// </summary>
        protected virtual void WriteRowsCollection( HtmlTextWriter writer, RowsCollection rows )
        {
            this.indent();

            this.siw( "<Rows" );

            if ( rows.Count > 0 )
            {
                if ( rows[0] is GroupByRow )
                {
                    this.w( "" );
                }
            }

            this.swl( ">" );

            // Only a collection with no owner row is top-level, so paging applies only to the
            // grid's own rows and never to child rows.
            bool toplevel = rows.Owner == null;

            int i = 0;
            int start = 0;
            int end = -1;
            // end stays -1 without paging, which admits every row. pageSize is 10 until paging
            // replaces it.
            int pageSize = 10;
            
            if ( toplevel == true && this.lo.Pager.AllowPaging &&
                this.lo.Pager.AllowCustomPaging == false )
            {
                int pageIndex = this.lo.Pager.CurrentPageIndex;
                pageSize = this.lo.Pager.PageSize;

                // Page indexes count from 1: page 3 with size 10 gives start 20 and end 30, so
                // rows 20 to 29 are written.
                start = ( pageIndex - 1 ) * pageSize;

                if ( this.lo.Pager.AllowCustomPaging )
                {
                    start = 0;
                }

                end = start + pageSize;
            }

            int rowCount = rows.Count;
            for ( ; i < rowCount; i++ )
            {
                UltraGridRow row = rows[i];
                // A row is written when it falls inside the page window or when there is no
                // window. The last clause also admits any row below pageSize when internal row
                // management is off or the request is XmlHttp.
                if ((i >= start && i < end) || end == -1
                    || ((this.lo.EnableInternalRowsManagement == false || this.lo.Grid.IsXmlHttpRequest)
                    && i < pageSize))
                {
                    // rowsToGo counts down to the end of the collection: with 5 rows, the first
                    // row gets 5 and the last gets 1.
                    this.WriteIndividualRow( writer, row, rowCount - i);
                }
            }

            // Footers are written when the band shows them or the layout default is anything but
            // No.
            if ( rows.Band.ColFootersVisible == ShowMarginInfo.Yes ||
                this.lo.ColFootersVisibleDefault != ShowMarginInfo.No )
            {
                this.indent();
                this.siwl( "<Footers>" );
                for ( int j = 0; j < rows.Band.Columns.Count; j++ )
                {
                    UltraGridColumn col = rows.Band.Columns[j];

                    this.indent();
                    this.siw( "<Footer>" );
                    this.w ("<![CDATA[");
                    // A templated footer receives its summary before it renders, and it renders to
                    // o, not through the helper calls used elsewhere.
                    if (col is TemplatedColumn && ((TemplatedColumn)col).FooterItem != null) {
                        ((TemplatedColumn)col).FooterItem.FooterSummary = ColumnFooterSummary(rows, col, col.FooterTotal);
                        ((TemplatedColumn)col).FooterItem.RenderControl(this.o);
                    } else {
                        string str = rows.GetFooterText(col.Index);

                        if (str != null)
                        {
                            // Empty or single-space footer text gives an empty CDATA section and
                            // skips to the next column. This path closes its own element and
                            // outdents before continuing.
                            if (str.Length == 0 || str.Equals(" "))
                            {
                                this.w("");
                                this.w("]]>");
                                this.swl("</Footer>");
                                this.outdent();
                                continue;
                            }
                        }

                        if (!col.FooterStyleMerged.Wrap)
                            this.w("<nobr>");

                        this.w(str);

                        if (!col.FooterStyleMerged.Wrap)
                            this.w("</nobr>");
                    }
                    this.w ("]]>");
                    this.swl( "</Footer>" );
                    this.outdent();
                }
                this.siwl( "</Footers>" );
                this.outdent();
            }

            this.indent();
			this.outdent();
            this.siwl( "</Rows>" );
            this.outdent();

        }

        protected virtual void WriteIndividualRow( HtmlTextWriter writer, UltraGridRow row, 
            int rowsToGo)
		{
            this.WriteIndividualRow(writer, row, rowsToGo, false);
		}

        /// <summary>
        /// Writes one data row: level, paging-adjusted index, style, key, flags and sizes, then its
        /// cells and child rows. Expanded and selected row ids are recorded on the way. Group rows
        /// are handed to WriteGroupByRow instead.
        /// </summary>
        protected virtual void WriteIndividualRow( HtmlTextWriter writer, UltraGridRow row, 
            int rowsToGo, bool writeKeys)
        {
            if (row is GroupByRow)
            {
                this.WriteGroupByRow(writer, (GroupByRow)row, rowsToGo);
                return;
            }

            this.indent();
            string levelStr = row.GetRowLevel();

            this.siw( "<Row " );


			this.w( this.litPrefix );
			this.w( "level=\"" );
			// A child row's level starts with its parent's page row level, without its first
			// character, followed by "_"; a top-level row has no prefix.
			this.w( row.ParentRow == null ? "" : row.ParentRow.GetPageRowLevel( this.lo ).Substring (1) + "_" );
			int rowIndex = row.Index;

            
			// For top-level rows beyond page 1 under internal row management and non-custom
			// paging, the index is made relative to the page: page 3, size 10, index 25 gives 5.
			if ( row.ParentRow == null && this.lo.Pager.AllowPaging && this.lo.Pager.CurrentPageIndex > 1 &&
				this.lo.EnableInternalRowsManagement && !this.lo.Pager.AllowCustomPaging
				)
				rowIndex = row.Index - (this.lo.Pager.CurrentPageIndex - 1) * this.lo.Pager.PageSize;

			this.w( "" );
			// indexToStart is added only for first-band rows; child rows keep their own index.
			this.w( (rowIndex + (row.Band.Index == 0 ? this.lo.Grid.indexToStart : 0)).ToString() );
            this.w( "\"" );
            
            if ( row.HasStyle )
            {
                this.w( " " );
                this.w( this.litPrefix );
                this.w( "rowStyle=\"" + this.writeStyles( row.Style, "" ) + "\"" );
            }

            if (row.HasRowSelectorStyle || row.Band.HasRowSelectorStyle)
            {
                this.w(" ");
                this.w(this.litPrefix);
                this.w("rowSelectStyle=\"" + this.writeStyles( row.RowSelectorStyleMerged, "" ) + "\"" );
            }
			
            if ( row.DataKey != null )
            {
                this.w( " " );
				this.w( this.litPrefix );
                this.w( "DataKey=\"" );
                if (row.DataKey is object[])
                {
                    string separator = "\u0007";

                    object[] keyValues = (object[]) row.DataKey;

                    string str = "";
                    for (int i = 0; i < keyValues.Length; i++)
                    {
                        str += keyValues[i] == null ? "" :  keyValues[i].ToString();
                        if (i < keyValues.Length - 1)
                            str += separator;
                        
                    }

                    this.w( UrlEncode( str ).Replace("+"," ") );
                }
                else
                {
                    this.w( row.DataKey == null ? "" :UrlEncode (row.DataKey.ToString()).Replace("+"," ") );
                }
                this.w( "\"" );
            }

            if ( row.Hidden )
            {
                this.w( " " );
				this.w( this.litPrefix );
				this.w( "hidden=\"true\"" );
            }

			if (!row.HeightResolved.IsEmpty)
			{
                this.w( " " );
				this.w( this.litPrefix );
                this.w( "" + "height=\"" + row.HeightResolved.ToString() + "\"" );
			}
            if ( row.Selected )
            {
                this.w( " " );
				this.w( this.litPrefix );
				this.w( "selected=\"true\"" );
            }

            if (row.Band.AllowRowNumberingResolved != RowNumbering.None)
            {
                this.w(" ");
                this.w(this.litPrefix);
                this.w("rowNumber=\"" + row.GetRowNumber().ToString());
                this.w("\"");
            }

            if ( this.lo.HasRowAlternateStyleDefault && row.IsAlternate () )
            {
                this.w( " " );
				this.w( this.litPrefix );
				this.w( "alt=\"true\"" );
            }

			// A row is marked expandable when it says so, or when it has no child rows but the
			// next band allows adding and shows an add-new row, so a child can still be added
			// under it.
			if (row.ShowExpand ||
				( !row.HasChildRows
				&& row.Band.Index < this.lo.Bands.Count - 1
				&& this.lo.Bands[row.Band.Index + 1].AllowAddResolved != AllowAddNew.No
				&& this.lo.Bands[row.Band.Index + 1].AddNewRow.VisibleResolved != AddNewRowVisible.No
				)
				)
			{
				this.w(" showExpand=\"true\"");
			}

            // The builder is created on first use. Each id is wrapped in QUOTE and separated by
            // COMMA, and the list keeps growing across every row written by this renderer.
            if ( row.Expanded )
            {
                if ( expandedRowsInfo == null )
                    expandedRowsInfo = new StringBuilder ();
                if ( expandedRowsInfo.Length > 0 )
                    expandedRowsInfo.Append ( GridRendererBase.COMMA );
                expandedRowsInfo.Append ( GridRendererBase.QUOTE );
                expandedRowsInfo.Append ( row.GetRowId () );
                expandedRowsInfo.Append ( GridRendererBase.QUOTE );
            }

            if ( row.Selected )
            {
                if ( selectedRowsInfo == null )
                    selectedRowsInfo = new StringBuilder ();
                if ( selectedRowsInfo.Length > 0 )
                    selectedRowsInfo.Append ( GridRendererBase.COMMA );
                selectedRowsInfo.Append ( GridRendererBase.QUOTE );
                selectedRowsInfo.Append ( row.GetRowId () );
                selectedRowsInfo.Append ( GridRendererBase.QUOTE );
            }

            // Sizing is written as the enum's numeric value, and only when it differs from both
            // Default and the band's resolved sizing.
            if ( row.Sizing != RowSizing.Default && row.Sizing != row.Band.RowSizingResolved )
            {
				this.w( " " );
				this.w( this.litPrefix );
                this.w( "sizing=\"");

                this.w( ((int)row.Sizing).ToString());
                this.w( "\"" );
            }

            // XHTML 1.0 Transitional documents get an extra height attribute whose name comes from
            // the grid.
            if (row.Band.Grid.DocumentType == RenderDtdType.Xhtml10Transitional)
            {
                this.w(" ");
                this.w(this.litPrefix);
                this.w("" + this.lo.Grid.dtdRowHeightAttribute + "=\"");
                this.w( row.GetHeightResolvedDTD(true).ToString() );
                this.w("\"");
            }

            this.swl( ">" );

            // Cells come before child rows, so a row's nested Rows element follows its Cells
            // element.
            this.WriteCellsCollection( writer, row.Cells, rowsToGo, writeKeys );
            if ( row.HasChildRows )
                this.WriteRowsCollection( writer, row.Rows );

            this.siwl( "</Row>" );
            this.outdent();
		}

        /// <summary>
        /// Writes a group row with its level, column references, flags and colour, then its text,
        /// child rows and group value. Each attribute after the first opens with a quote that
        /// closes the previous value, and the final bandNo attribute closes the last one. Any
        /// attribute added here must follow that pattern.
        /// </summary>
        protected virtual void WriteGroupByRow( HtmlTextWriter writer, GroupByRow row, 
            int rowsToGo)
        {
            this.indent();
            string levelStr = row.GetRowLevel( true );
            this.siw( "<Group " );

			this.w( this.litPrefix );
			this.w( "level=\"" );
            this.w( row.ParentRow == null ? "" : row.ParentRow.GetPageRowLevel( this.lo ).Substring (1) + "_" );
			this.w( "");
			this.w( (row.Index + (row.Band.Index == 0 ? this.lo.Grid.indexToStart : 0)).ToString() );

            UltraGridColumn groupColumn = row.Column;
            // ref matches the grouped column's id from WriteColumn ("G1c_0_2"), and groupRow
            // matches the column's group-by box item id ("G1cg_0_2").
            string groupId = 
                string.Format( "{0}c_{1}_{2}" , this.lo.Name, groupColumn.Band.Index, groupColumn.Index );
	
			this.w( "\" ref=\"");
			this.w( groupId );

            string groupByDropId =
                string.Format("{0}cg_{1}_{2}", this.lo.Name, groupColumn.Band.Index, groupColumn.Index);
            this.w("\" ");
            this.w(this.litPrefix);
            this.w("groupRow=\"");
            this.w(groupByDropId);

            if ( row.DataKey != null )
            {
                this.w("\" " );
                this.w( this.litPrefix );
                this.w( "DataKey=\"" );
                this.w( UrlEncode( row.DataKey.ToString() ).Replace("+"," ") );
            }
            
            if ( row.Hidden )
            {
                this.w( "\" " );
                this.w( this.litPrefix );
                this.w( "hidden=\"true" );
            }

            if ( row.Selected )
            {
                this.w( "\" " );
                this.w( this.litPrefix );
                this.w("selected=\"true" );
            }

            if (row.Band.AllowRowNumberingResolved != RowNumbering.None)
            {
                this.w("\" ");
                this.w(this.litPrefix);
                this.w("rowNumber=\"" + row.GetRowNumber().ToString());
            }

            if (row.ShowExpand)
                this.w("\" showExpand=\"true");

            if ( row.Expanded )
            {
                if ( expandedRowsInfo == null )
                    expandedRowsInfo = new StringBuilder ();
                if ( expandedRowsInfo.Length > 0 )
                    expandedRowsInfo.Append ( GridRendererBase.COMMA );
                expandedRowsInfo.Append ( GridRendererBase.QUOTE );
                expandedRowsInfo.Append ( row.GetRowId () );
                expandedRowsInfo.Append ( GridRendererBase.QUOTE );
            }

            if ( row.Selected )
            {
                if ( selectedRowsInfo == null )
                    selectedRowsInfo = new StringBuilder ();
                if ( selectedRowsInfo.Length > 0 )
                    selectedRowsInfo.Append ( GridRendererBase.COMMA );
                selectedRowsInfo.Append ( GridRendererBase.QUOTE );
                selectedRowsInfo.Append ( row.GetRowId () );
                selectedRowsInfo.Append ( GridRendererBase.QUOTE );
            }

            if ( row.Sizing != RowSizing.Default && row.Sizing != row.Band.RowSizingResolved )
            {
                this.w( "\" " );
                this.w( this.litPrefix );
                this.w( "sizing=\"");

                this.w( ((int)row.Sizing).ToString());
            }
		
            // The band's group-by row colour is used first, then the layout default; empty and
            // transparent colours do not count, and with neither no bgcolor is written.
            string backColor = "";

            if (row.Band.HasGroupByRowStyle && 
                row.Band.GroupByRowStyle.BackColor != System.Drawing.Color.Empty &&
                row.Band.GroupByRowStyle.BackColor != System.Drawing.Color.Transparent )
            {
                string[] colorParts = new string[2];
                colorParts[0] = "#";
                colorParts[1] = this.tohex( row.Band.GroupByRowStyle.BackColor.ToArgb() );

                backColor = this.concat(colorParts);
            }
            else if ( row.Band.Layout.HasGroupByRowStyleDefault &&
                row.Band.Layout.GroupByRowStyleDefault.BackColor != System.Drawing.Color.Empty &&
                row.Band.Layout.GroupByRowStyleDefault.BackColor != System.Drawing.Color.Transparent )
            {
                string[] colorParts = new string[2];
                colorParts[0] = "#";
                colorParts[1] = this.tohex( row.Band.Layout.GroupByRowStyleDefault.BackColor.ToArgb() );

                backColor = this.concat(colorParts);
            }

            if ( backColor.Length > 0 )
            {
                this.w( "\" " );
                this.w( this.litPrefix );
                this.w( "bgcolor=\"" );
                this.w( backColor );
            }

            this.w( "\" " );
            this.w( this.litPrefix );
            this.w( "bandNo=\"" );
            this.w( row.Band.Index.ToString() );
            this.swl( "\">" );

            string groupText = row.Text;
            if ( groupText != null )
            {
                this.indent();
                this.siw( openContent );
                this.w(  "<![CDATA[" );
                // Any "]]>" in the text would end the CDATA section early, so it is rewritten:
                // "a]]>b" becomes "a&#x5D;]>b".
                groupText = groupText.Replace("]]>", "&#x5D;]>");

                this.w( groupText );
                this.w( "]]>" );
                this.swl( closeContent );
                this.outdent();
            }

            // Child rows come before the group's Value element.
            if ( row.HasChildRows )
            {
                this.WriteRowsCollection( writer, row.Rows );
            }

            object val = row.Value;
            if ( val != null )
            {
                this.indent();
                this.siw( openValueTag );

                this.w( "<![CDATA[" );
                string valueText = val.ToString().Replace("]]>", "&#x5D;]>");
                this.w( valueText );
                this.w( "]]>" );
                this.swl( closeValueTag );

                this.outdent();
            }
            this.siwl( "</Group>" );
            this.outdent();

        }

        protected virtual void WriteCellsCollection( HtmlTextWriter writer, CellsCollection cells, int rowsToGo)
        {
            this.WriteCellsCollection(writer, cells, rowsToGo, false);
        }

        /// <summary>
        /// Writes a row's cells, leaving out server-only columns, in the band's stored column order
        /// when one exists and otherwise in cell order.
        /// </summary>
        protected virtual void WriteCellsCollection( HtmlTextWriter writer, CellsCollection cells, 
            int rowsToGo, bool writeKeys)
        {
            this.indent();
            
            this.siwl( "<Cells>" );

            if (cells.Row.Band.columnsOrder != null && cells.Row.Band.columnsOrder.Length > 0)
            {
                // The order is ';'-separated column keys, and an empty entry falls back to the
                // column at that position: "B;;A" gives key B, column 1, key A.
                string[] colOrder = cells.Row.Band.columnsOrder.Split(new char[] {';'});

                UltraGridColumn col = null;
                for (int i = 0; i < colOrder.Length; i++)
                {
                    if (colOrder[i].Length > 0)
                        col = cells.Row.Band.Columns.FromKey(colOrder[i]);
                    else
                        col = cells.Row.Band.Columns[i];

                    // The cell is looked up by the column's index, so cells and columns must line
                    // up by index.
                    if (!col.ServerOnly)
                        this.WriteIndividualCell(writer, cells[col.Index], rowsToGo, writeKeys);

                }
            }
			else
			{
				int x = 0;
				int cellCount = cells.Count;

				for ( ; x < cellCount; x++ )
				{
					UltraGridColumn column = cells[x].Column;

					if ( !column.ServerOnly )
					{
						WriteIndividualCell (writer, cells[x], rowsToGo, writeKeys);
					}
				}
			}

            this.siwl( "</Cells>" );
            this.outdent();
        }

        protected virtual void WriteIndividualCell( HtmlTextWriter writer, UltraGridCell cell, 
            int rowsToGo)
        {
            this.WriteIndividualCell(writer, cell, rowsToGo, false);
        }

        /// <summary>
        /// Writes one cell: CSS class and style merged from row and cell, editing flag, unmasked,
        /// data or template text attributes, title and optional key, then its content and value
        /// elements.
        /// </summary>
        protected virtual void WriteIndividualCell( HtmlTextWriter writer, UltraGridCell cell, 
            int rowsToGo, bool writeKey)
        {
            this.indent();
            UltraGridColumn column = cell.Column;

            int cellNumber = cell.Column.Index;

            // The id is layout name, "rc", the row level and "_" plus the column index; it is
            // recorded only for selected cells, with the same QUOTE and COMMA format as rows.
            string rcId = string.Format( "{0}rc{1}_{2}", this.lo.Name,
                cell.Row.GetRowLevel(), cellNumber );
            
            if ( cell.Selected )
            {
                if ( selectedCellsInfo == null )
                    selectedCellsInfo = new StringBuilder ();
                if ( selectedCellsInfo.Length > 0 )
                    selectedCellsInfo.Append ( GridRendererBase.COMMA );
                selectedCellsInfo.Append ( GridRendererBase.QUOTE );
                selectedCellsInfo.Append ( rcId );
                selectedCellsInfo.Append ( GridRendererBase.QUOTE );
            }
            this.siw( "<Cell" );

            if (( cell.HasStyle && !cell.Style.IsEmpty() ) || 
				( cell.Row.HasStyle &&  !cell.Row.Style.IsEmpty() ) )
			{
				string theClass = string.Empty;
				string theStyle = string.Empty;

				// The row's class and style come first and the cell's are appended, so cell rules
				// follow row rules in the combined attributes.
				if ( cell.Row.HasStyle )
				{
					if ( cell.Row.Style.CssClass != null && cell.Row.Style.CssClass.Length > 0 )
					{
						theClass = cell.Row.Style.CssClass;
					}

					if ( !cell.Row.Style.IsEmpty() )
					{
						theStyle = this.writeStyles( cell.Row.Style, "" );
					}
				}
				
				if ( cell.HasStyle )
				{
					if ( cell.Style.CssClass != null && cell.Style.CssClass.Length > 0 )
					{
						theClass = theClass + ( theClass.Length > 0 ? " " : "" ) +
							cell.Style.CssClass;
					}

					if ( !cell.Style.IsEmpty() )
					{
						theStyle = theStyle + this.writeStyles( cell.Style, "" );
					}
				}

				if ( theClass.Length > 0 )
				{
					this.w( " class='{0}'", theClass );
				}
				if ( theStyle.Length > 0 )
				{
					this.w( " style='{0}'", theStyle );
				}
			}


            if ( cell.AllowEditing != AllowEditing.Default )
            {
				// The editing setting is written lower-cased, and only when it differs from
				// Default.
				this.wf( " {0}allowedit='{1}'", this.litPrefix, cell.AllowEditing.ToString().ToLower(CultureInfo.CurrentCulture ) );
            }

            if (cell.Value != null)
            {
                // && binds tighter than ||, so the DropDownList exclusion applies only to the
                // format or editor test. Any DateTime, float, double or decimal value outside
                // en-US culture takes this branch whatever the column type.
                if (((column.Format != null && column.Format.Length != 0) || (column.editorControl != null && column.editorControl.CanRenderType(System.Type.GetType(column.DataType)))) &&
                    column.Type != ColumnType.DropDownList || 
                    (
                    CultureInfo.CurrentCulture.Name != "en-US" &&
                    ( cell.Value is DateTime ||
                    cell.Value is float ||
                    cell.Value is double ||
                    cell.Value is decimal) ))
                {

                    // The five listed formats use the column's formatted text; any other case uses
                    // US-culture text passed through HtmlEncode, so the client always gets one
                    // fixed culture.
                    if (column.Format != null &&
                        (column.editorControl == null || !column.editorControl.CanRenderType(System.Type.GetType(column.DataType))) &&
                        ( column.Format.Equals("MM/dd/yyyy") ||
                            column.Format.Equals("MM/dd/yy") ||
                            column.Format.Equals("hh:mm") ||
                            column.Format.Equals("HH:mm") ||
                            column.Format.Equals("hh:mm tt")))
                    {
                        this.wf(" unmaskedValue=\"{0}\"", column.GetFormattedText(cell.Value));

                        if ((column is TemplatedColumn) && ((TemplatedColumn)column).CellTemplate != null)
                        {
                            this.wf(" igCellText=\"{0}\"", column.GetFormattedText(cell.Value));
                        }
                    }
                    else
                    {
                        string encodedValue = System.Web.HttpUtility.HtmlEncode(column.GetCulturedText(cell.Value, UltraWebGrid.USCulture));

                        this.wf(" unmaskedValue=\"{0}\"", encodedValue);

                        if ((column is TemplatedColumn) && ((TemplatedColumn)column).CellTemplate != null)
                        {
                            this.wf(" igCellText=\"{0}\"", encodedValue);
                        }
                    }
                }
                else if ((column is TemplatedColumn) && ((TemplatedColumn)column).CellTemplate != null)
                {
                    // Templated columns outside the branch above still get US-culture cell text
                    // for the client.
                    this.wf(" igCellText=\"{0}\"", System.Web.HttpUtility.HtmlEncode(column.GetCulturedText(cell.Value, UltraWebGrid.USCulture)));
                }
				else if (column.Type == ColumnType.DropDownList && cell.Value.ToString() != cell.Text)
				{
					this.wf(" igDataValue=\"{0}\"", System.Web.HttpUtility.HtmlEncode(column.GetCulturedText(cell.Value, UltraWebGrid.USCulture)));
				}
                
            }

			// An explicit cell title wins; otherwise, under Section 508 compliance, the title is
			// "header: formatted value".
			if (cell.Title != null && cell.Title.Length > 0)
			{
				this.wf(" title=\"{0}\" ", System.Web.HttpUtility.HtmlEncode(cell.Title));
			}
			else if (this.lo.Section508Compliant)
				this.wf(" title=\"{0}: {1}\" ", System.Web.HttpUtility.HtmlEncode(column.HeaderText), System.Web.HttpUtility.HtmlEncode(column.GetFormattedText(cell.Value)));

            // Only the XmlHttp response row sets this, so ordinary cells carry no key attribute.
            if (writeKey)
            {
                this.wf(" {0}key=\"{1}\"", litPrefix, System.Web.HttpUtility.HtmlEncode(cell.Key) );
            }
            this.swl( ">" );

            this.WriteCellContent( writer, cell );

            this.WriteCellValue( writer, cell );

            this.siwl( "</Cell>" );
            this.outdent();

        }

        /// <summary>
        /// Writes the cell's displayed markup in CDATA: a checkbox, an always-visible button, or
        /// the rendered cell text.
        /// </summary>
        protected virtual void WriteCellContent( HtmlTextWriter writer, UltraGridCell cell )
        {
            this.indent();

            this.siw( openContent );
            this.w(  "<![CDATA[" );
            string theText = string.Empty;
            if ( cell.Column.Type == ColumnType.CheckBox )
            {
                bool isChecked = false;
                if ( cell.Value is bool )
                {
                    isChecked = (bool)cell.Value;
                }
                else
                {
                    // For non-bool values, null, an empty or "false" string, or display text of
                    // "false" or "0" means unchecked; anything else, such as a value "no" with
                    // text "no", means checked.
                    if (( cell.Value == null ) ||
                        (
                        cell.Value is string &&
                        ( cell.Value.ToString().Length == 0 ||
                        cell.Value.ToString().ToLower(CultureInfo.CurrentCulture).Equals( "false" ) )
                        )
                        || cell.Text.ToLower(CultureInfo.CurrentCulture).Equals("false")
                        || cell.Text.Equals("0"))
                    {
                        isChecked = false;
                    }
                    else
                    {
                        isChecked = true;
                    }
                }
                theText = this.RenderCellCheckbox (cell, isChecked);
            }
            else if ( cell.Column.Type == ColumnType.Button &&
                cell.Column.CellButtonDisplay == CellButtonDisplay.Always)
            {
                theText = this.RenderCellButton (cell);
            }
            else
            {
                theText = this.GetRenderedCellText(cell);
            }
			// "]]>" is rewritten so the cell text cannot end the CDATA section early.
			theText = theText.Replace("]]>", "&#x5D;]>");
			this.w (theText);

            this.w( "]]>" );
            
            this.swl( closeContent );

            this.outdent();

        }

        /// <summary>
        /// Writes the cell's value element: xsi:nil for null, otherwise the value as text passed
        /// through HtmlEncode, in a fixed format or US culture.
        /// </summary>
        protected virtual void WriteCellValue( HtmlTextWriter writer , UltraGridCell cell )
        {
            this.indent();

            UltraGridColumn column = cell.Column;

            string encText = null;
            string cellText = null;

            if ( cell.Value == null )
            {
                this.siwl( "<Value xsi:nil='true' />" );
            }
            else
            {
                this.siw( openValueTag );
                if ( (column.Format != null && column.Format.Length != 0) ||
					(column.editorControl != null && column.editorControl.CanRenderType(System.Type.GetType(column.DataType))) )
				{
					if (column.Type != ColumnType.DropDownList)
					{
                        // Without a capable editor, the five listed formats use the column's
                        // formatted text. Every other value, including any drop-down column value,
                        // uses US-culture text, with DateTime values going through
                        // DateTime.ToString.
                        if ((column.editorControl == null || !column.editorControl.CanRenderType(System.Type.GetType(column.DataType))) &&
                            ( column.Format.Equals("MM/dd/yyyy") ||
                            column.Format.Equals("MM/dd/yy") ||
                            column.Format.Equals("hh:mm") ||
                            column.Format.Equals("HH:mm") ||
                            column.Format.Equals("hh:mm tt")))
                        {
                            encText = column.GetFormattedText(cell.Value);

                            encText = System.Web.HttpUtility.HtmlEncode(encText);

                            this.w(encText);
                        }
						else
						{
                            cellText = cell.Value != null && cell.Value is DateTime ?
                                ((DateTime)cell.Value).ToString(UltraWebGrid.USCulture)
                                : column.GetCulturedText(cell.Value, UltraWebGrid.USCulture);

                            cellText = System.Web.HttpUtility.HtmlEncode(cellText);

                            this.w(cellText);

						}
					}
                    else
                    {
                        cellText = cell.Value != null && cell.Value is DateTime ?
                            ((DateTime)cell.Value).ToString(UltraWebGrid.USCulture)
                            : column.GetCulturedText(cell.Value, UltraWebGrid.USCulture);

                        cellText = System.Web.HttpUtility.HtmlEncode(cellText);

                        this.w(cellText);
                    }
                }
                else
                {									
                    // With no format and no capable editor, the value still goes out in US-culture
                    // text, so the client reads one culture whatever the server's culture is.
                    cellText = cell.Value != null && cell.Value is DateTime ?
                        ((DateTime)cell.Value).ToString(UltraWebGrid.USCulture) :
						column.GetCulturedText(cell.Value, UltraWebGrid.USCulture);

                    {
                        cellText = System.Web.HttpUtility.HtmlEncode(cellText);
                    }

                    this.w( cellText );

                }
                this.swl( closeValueTag );
            }

            this.outdent();

        }
    }
}
