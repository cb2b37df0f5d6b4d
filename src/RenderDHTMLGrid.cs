/*
 * Writes the HTML for the grid's data tables: the table element with its attributes and inline
 * style, its header, body and footer sections, each row's opening tr with client-side attributes,
 * the expansion and row-selector cells, and group-by box items. RenderTable opens the table and
 * calls RenderColumnsHeaders, RenderTableData and RenderColumnsFooters in that order.
 * RenderTableData applies paging and, for each data row, calls RenderRowPreArea, RenderRowLabel
 * and RenderRowData in sequence, because RenderRowPreArea leaves the tr open for the cells that
 * follow. RenderRowLabel also records expanded and selected row ids in the shared builders
 * expandedRowsInfo and selectedRowsInfo. The style-class helpers reuse the shared sbRender buffer,
 * clearing it before each use.
 */
#region Using directives
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.Security;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.Shared;
#endregion Using directives


namespace Infragistics.WebUI.UltraWebGrid
{
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		
		#region Methods

		#region RenderDHTMLGrid

        #region Overrides

		#region RenderGroupByBoxItemColumnStyleClass
		internal override void RenderGroupByBoxItemColumnStyleClass() 
		{
			// When the merged header style is empty, nothing is written, so the element gets no
			// class attribute at all.
			if (this.lo.HeaderStyleMerged.IsEmpty()) return;

			GridItemStyle style = this.lo.HeaderStyleMerged;

			// The class name is built from the grid name, a dash and the header class string; when
			// GetStyleName returns an empty string, no attribute is written.
			string s =  GetStyleName (style, concat(this.lo.Name, DASH, this.headerClassStr));

			if (s.Length > 0)
			{
				w(concat(" class=\"",s,"\""));
			}
		}
		#endregion RenderGroupByBoxItemColumnStyleClass

		#region RenderGroupByBoxItemBand

		/// <summary>
		/// The div's id is the grid name plus "bg_" plus the band index, and groupInfo is "band:"
		/// plus the index, so a grid named G1 and band 2 give id 'G1bg_2' and groupInfo='band:2'.
		/// The markup ends with &lt;/td&gt;, so the caller must already have opened the cell.
		/// </summary>
		internal override void RenderGroupByBoxItemBand(UltraGridBand band)
		{
			w(concat(@"<div id='",this.lo.Name,@"bg_",band.Index.ToString(),@"'"));
			RenderGroupByBoxBandLabelStyleClass();
			w(concat(@" groupInfo='band:",band.Index.ToString(),@"'>"));
			w(concat("&nbsp;", band.AddButtonCaption, "&nbsp;"));
			w("</div></td>");   
		}

		#endregion
		
		#region TopTableWidth
		/// <summary>
		/// The result is the band 0 indentation (only when there are several bands and indentation
		/// is not flat), plus 22 for row selectors, plus the pixel widths of visible columns. For
		/// example, indentation 22, row selectors on and columns of 100 and 50 px give 194. It
		/// returns -1 when any column has an empty or non-pixel width.
		/// </summary>
		private int TopTableWidth()
		{	
			int res = 0;

			if (this.lo.Bands.Count > 1
				&& this.lo.Bands[0].IndentationTypeResolved != IndentationType.Flat)
			{
				res += this.lo.Bands[0].Indentation;
			}
				
			UltraGridBand band = this.lo.Bands[0];
			if (band.RowSelectorsResolved == RowSelectors.Yes)
			{
				res += 22;
			}

			// j is declared outside the loop so that, afterwards, it shows whether the scan
			// stopped early.
			int j = 0;
			for (; j < band.Columns.Count; j += 1) 
			{
				UltraGridColumn col = band.Columns[j];
				// The width checks run before the Hidden check, so even a hidden column with an
				// empty or percentage width stops the scan and forces -1.
				if (col.WidthResolved.IsEmpty) break;
				if (col.WidthResolved.Type != UnitType.Pixel) break;
				if (col.Hidden || col.ServerOnly) continue;

				// Group-by columns add their width only when the band does not hide them.
				if (!col.IsGroupByColumn 
					|| band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No)
				{
					res += (int)col.WidthResolved.Value;
				}
			}

			// An early break leaves j below the column count, which the caller reads as "width not
			// computable".
			if (j < band.Columns.Count)
			{
				return -1;
			}

			return res;
		}
		#endregion

		#region RenderTable
	    internal override void RenderTable(RowsCollection rows) 
		{
			indent();

			// Layout defaults to fixed and switches to auto for tables of group-by rows, or when
			// TableLayout is not Fixed outside design mode.
			string style = "table-layout:fixed;";
			if (rows[0] != null && rows[0] is GroupByRow)
			{
				style = "table-layout:auto;";
			}
			if (lo.TableLayout != TableLayout.Fixed && !lo.Grid.IsDesign)
			{
				style = "table-layout:auto;";
			}



			siw("<table");

			int width;

			// The top-level table gets id 'G_' plus the grid name; nested tables get the grid name
			// plus 't' plus the owner row's level.
			w(rows.Owner == null ? concat(" id='G_",lo.Name,"'") : concat(" id='",lo.Name,"t",((UltraGridRow)(rows.Owner)).GetRowLevel(true),"'"));
			wf(" bandNo='{0}'",currentBand.Index);

			if (this.lo.Grid.Browser == BrowserLevel.UpLevel 
				&& this.lo.StationaryMarginsOutlookGroupBy) 
			{
				wf(" StationaryMarginsOutlookGroupBy='{0}'",this.lo.StationaryMarginsOutlookGroupBy);
			}

			w(lo.Section508Compliant ? concat(" summary='", currentBand.BaseTableName != null ? currentBand.BaseTableName : "", "'") : "");
			// Group-by tables get width 100%. Height 100% is written only when neither the band
			// nor the grid sets a default row height and the frame has a height.
			wf("{0}{1} border='0' cellpadding='{2}' cellspacing='{3}'",
				rows[0] != null && rows[0] is GroupByRow ? " width='100%'" : "",
				currentBand.DefaultRowHeight != Unit.Empty
				|| lo.RowHeightDefault != Unit.Empty 
				|| Unit.Empty == lo.FrameStyle.Height ? "" : " height='100%'",
				currentBand.CellPaddingResolved,
				currentBand.CellSpacingResolved
				);
			// This opens the style attribute, and everything written up to the closing quote goes
			// inside it. Collapse is used only when cell spacing is zero or less and the band does
			// not ask for Separate borders.
			w(concat(" style='",style, 
				(currentBand.CellSpacingResolved <= 0) && (currentBand.BorderCollapseResolved != BorderCollapse.Separate) ? "border-collapse:collapse;" : ""));

			// Only the top band gets an explicit width: the exact pixel sum from TopTableWidth, or
			// 100% when that returns -1 and the frame has a width.
			if (currentBand.Index == 0)
			{
				width = TopTableWidth();

				if (width != -1)
				{
					w(concat("width:", width.ToString() + "px;"));
				}
				else
				{
					if (Unit.Empty != lo.FrameStyle.Width)
					{
						w("width:100%;");
					}
				}

				if (lo.IsNetscape())
				{
					if (lo.Grid.Height.IsEmpty) 
					{
						w("height:100%;");
					}
				}
			}

			if (lo.ReadOnly != ReadOnly.PrintingFriendly && this.lo.Grid.DocumentType != RenderDtdType.Xhtml11Strict ) 
			{
				w("position:relative;");
			}

			w("'");

			// Mouse and selection handlers are attached only to the top-level table; nested tables
			// get none.
			if (null == rows.Owner)
			{
				RenderTableEvent();
			}

			swl(">");
			// The indent/outdent calls pair up so that the first indent() of this method is
			// balanced by the final outdent().
			indent();

			RenderColumnsHeaders(rows);

			siw("<tbody");
			swl(">");

			indent();
			RenderTableData(rows);

			outdent();

			siwl("</tbody>");

			RenderColumnsFooters(rows);

			outdent();
			siwl("</table>");
			outdent();
		}
		#endregion

		#region RenderStatusLineArea
		/// <summary>
		/// Writes the area below the rows. The stationary footer appears only for ReadOnly None or
		/// LevelTwo, the group-by box only in OutlookGroupBy view when it sits at the bottom and is
		/// visible, and the add-new box only when addNewIncl is set and its location is Bottom.
		/// </summary>
		internal override void RenderStatusLineArea() 
		{
			if (currentBand.HasStationaryFooter) 
			{
				if (ReadOnly.None == this.lo.ReadOnly || ReadOnly.LevelTwo == this.lo.ReadOnly) 
					RenderFooterStationary();
			}

			if (ViewType.OutlookGroupBy == this.lo.ViewType && 
				BoxLocation.Bottom == this.lo.GroupByBox.Location 
				&& !this.lo.GroupByBox.Hidden)
			{
				RenderGroupByBox();
			}

			if (addNewIncl && BoxLocation.Bottom == this.lo.AddNewBox.Location) 
			{
				RenderAddNewBox();
			}
		}
		#endregion

		#region RenderTableData
		internal override void RenderTableData(RowsCollection rows) 
		{
			int i = 0;
			
			int startRow = 0;
			// An endRow of -1 means no paging window, and every row is rendered.
			int endRow = -1;
			int pageSize = 10;

			bool firstLevel = rows.Owner == null;

			// Paging applies only to top-level rows with built-in paging, and the page index is
			// treated as 1-based: page 3 with size 10 gives startRow 20 and endRow 30.
			if (firstLevel && this.lo.Pager.AllowPaging && !this.lo.Pager.AllowCustomPaging)
			{
				int pageIndex = this.lo.Pager.CurrentPageIndex;
				pageSize = this.lo.Pager.PageSize;			
		
				startRow = (pageIndex - 1) * pageSize;

				if (this.lo.Pager.AllowCustomPaging)
				{
					startRow = 0;
				}

				endRow = startRow + pageSize;
			}

			this.allowClientSort = true;

			int tableWidth = 0;
			// The width passed to group-by rows is computed only when the frame width is not a
			// percentage. It adds 22 for non-flat indentation, 22 for row selectors and the pixel
			// widths of visible columns, and any column without a pixel width resets it to 0.
			if (rows.Count > 0 && rows[0] is GroupByRow)
			{
				if (this.lo.FrameStyle.Width.Type != UnitType.Percentage)
				{
					if (this.lo.Bands.Count > 0 
						&& rows.Band.IndentationTypeResolved != IndentationType.Flat) tableWidth += 22;
					if (currentBand.RowSelectorsResolved == RowSelectors.Yes) tableWidth += 22;
					for (int j = 0 ; j < currentBand.Columns.Count ; j += 1) 
					{
						if (!currentBand.Columns[j].WidthResolved.IsEmpty &&
							currentBand.Columns[j].WidthResolved.Type == UnitType.Pixel) 
						{
							if (currentBand.Columns[j].Hidden || currentBand.Columns[j].ServerOnly
								||  currentBand.Columns[j].IsGroupByColumn 
								&& currentBand.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No )
							{
								continue;
							}

							tableWidth += (int)currentBand.Columns[j].WidthResolved.Value;
							continue;
						}
						tableWidth = 0;
						break;
					}

					// Starting from the band indentation, one more step is added for each hidden
					// group-by column in SortedColumns, scanning back from the last one until the
					// column of the first group-by row is reached. With indentation 20, sorted
					// group-by columns [A,B,C] and rows grouped by B: C adds 20, then B breaks,
					// giving 40.
					if (tableWidth > 0)
					{
						int indentation = currentBand.IndentationResolved;
						for (int j = currentBand.SortedColumns.Count - 1; j >= 0; j --) 
						{
							if ( currentBand.SortedColumns[j].IsGroupByColumn
								&& currentBand.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
							{
								if ((rows[0] as GroupByRow).Column == currentBand.SortedColumns[j]) break;

								indentation += currentBand.IndentationResolved;
							}
						}
						tableWidth += indentation;
					}
				}
			}

			
			// A top add-new row is rendered only for ungrouped bands, and at top level only when
			// the band has no stationary header. It is built as a transient row holding each
			// column's default value, inserted at index 0 while its markup is written, then
			// removed so the collection ends unchanged.
			if (!rows.Band.IsGrouped()
				&& rows.Band.AddNewRow.VisibleResolved == AddNewRowVisible.Yes
				&& rows.Band.AddNewRow.ViewResolved == AddNewRowView.Top)
			{
				if (rows.Owner != null || !rows.Band.HasStationaryHeader)
				{
					UltraGridRow addNewRow = new UltraGridRow();
					addNewRow.IsAddNewRow = true;

					for (int j=0;j<rows.Band.Columns.Count;j++)
					{
						addNewRow.Cells.Add(new UltraGridCell(rows.Band.Columns[j].DefaultValue));
					}

					rows.Insert(0,addNewRow,false);

					this.RenderRowPreArea(addNewRow);
					this.RenderRowLabel(addNewRow);
					this.RenderRowData(addNewRow);

					rows.RemoveAt(0);
				}
			}

			// A row is rendered when its index falls in the page window, when there is no window,
			// or when internal rows management is off and its index is below pageSize.
			foreach (UltraGridRow row in rows) 
			{				
				if (i >= startRow && i < endRow 
					|| endRow == -1 
					|| !this.lo.EnableInternalRowsManagement && i<pageSize )
				{				
					// Data rows get their tr, label cells and data cells in that order. A hidden
					// child row follows when the row has children, the next band exists and is
					// visible, and the view is not flat.
					if (!(row is GroupByRow)) 
					{
						RenderRowPreArea(row);
						RenderRowLabel(row);
						RenderRowData(row);

						if (row.Rows.Count > 0 
							&& lo.Bands[currentBand.Index + 1] != null 
							&& !lo.Bands[currentBand.Index + 1].Hidden
							&& ViewType.Flat != this.lo.ViewType) 
						{
							RenderHiddenRow(row);
						}
					} 
					else 
					{
						// Group-by rows receive the width computed above, which is 0 when no pixel
						// width could be derived.
						RenderRowGroupBy((GroupByRow)row, tableWidth);
					}
				}

				// i counts every row, including skipped ones, so the window bounds refer to
				// positions in the whole collection.
				i += 1;
			}

			// The bottom add-new row mirrors the top one: it is appended, rendered and removed,
			// and at top level it needs the band to have no stationary footer.
			if (!rows.Band.IsGrouped()
				&& rows.Band.AddNewRow.VisibleResolved == AddNewRowVisible.Yes
				&& rows.Band.AddNewRow.ViewResolved == AddNewRowView.Bottom)
			{
				if (rows.Owner != null || !rows.Band.HasStationaryFooter)
				{
					UltraGridRow addNewRow = new UltraGridRow();
					addNewRow.IsAddNewRow = true;

					for (int j=0;j<rows.Band.Columns.Count;j++)
					{
						addNewRow.Cells.Add(new UltraGridCell(rows.Band.Columns[j].DefaultValue));
					}

					rows.Add(addNewRow,false,false);

					this.RenderRowPreArea(addNewRow);
					this.RenderRowLabel(addNewRow);
					this.RenderRowData(addNewRow);

					rows.Remove(addNewRow);
				}
			}
		}
		#endregion

		#region RenderTableEvent
		/// <summary>
		/// Client handlers are written only when the grid is fully editable, and each call passes
		/// the event and the grid name; the mouse-wheel handler is added only with fixed headers.
		/// </summary>
		internal override void RenderTableEvent() {
			if (lo.ReadOnly != ReadOnly.None) return;
			w(concat(" onSelectStart='igtbl_selectStart(event,\"",lo.Name,"\");'"));
			w(concat(" onmousedown='igtbl_cellClickDown(event,\"",lo.Name,"\");'"));
			w(concat(" onmouseup='igtbl_cellClickUp(event,\"",lo.Name,"\");'"));
			w(concat(" oncontextmenu='igtbl_cellContextMenu(event,\"",lo.Name,"\");'"));
			w(concat(" onmousemove='igtbl_cellMouseMove(event,\"",lo.Name,"\");'"));
			w(concat(" onmouseover='igtbl_cellMouseOver(event,\"",lo.Name,"\");'"));
			w(concat(" onmouseout='igtbl_cellMouseOut(event,\"",lo.Name,"\");'"));
			w(concat(" ondblclick='igtbl_cellDblClick(event,\"",lo.Name,"\");'"));
			if (lo.UseFixedHeaders) 
			{
				w(concat(" onmousewheel='igtbl_mouseWheel(event,\"",lo.Name,"\");'"));
			}
		}
		#endregion


		#region RenderRow

		#region RenderRowPreArea


		/// <summary>
		/// Opens the row's tr and raises the indentation without closing the tr; the cells and the
		/// closing tag come from later calls.
		/// </summary>
		internal override void RenderRowPreArea(UltraGridRow row) 
		{
			siw("<tr");
			
			
			string levStr = String.Empty;

			// An add-new row's id is the grid name plus "anr" plus the parent row level, which is
			// empty at top level (so "G1anr"). Other rows use the grid name plus "r" plus their
			// level.
			if (row.IsAddNewRow)
			{
				if (row.ParentRow != null) levStr = row.ParentRow.GetRowLevel(true);
				w(concat(" id='",lo.Name,"anr",levStr,"'"));
			}
			else
			{
				levStr = row.GetRowLevel();
				w(concat(" id='",lo.Name,"r",levStr,"'"));
			}

			// The row's CSS class is carried in rowClass only when sorting happens on the client.
			if (row.Band.AllowSortingResolved == AllowSorting.OnClient && row.HasStyle && row.Style.CssClass.Length > 0) 
			{
				w(" rowClass='");
				w(row.Style.CssClass);
				w("'");
			}
		
			if (row.HeightResolved != Unit.Empty || row.Hidden) 
			{
				w(" style='");
				if (row.HeightResolved != Unit.Empty) w(concat("height:",row.HeightResolved.ToString(),";"));
				if (row.Hidden) w("display:none;");
				w("'");
			}

			// Array keys are joined by commas, with null elements left empty, so {5, null, "x"}
			// becomes "5,,x". The value is URL-encoded, with '+' turned back into spaces, and the
			// attribute name is prefixed with litPrefix.
			if (row.DataKey != null) 
			{
				string dataKey;
				if (row.DataKey is object[]) 
				{
					object[] dataKeys = (object[])row.DataKey;
					
					StringBuilder dataKeyStr = new StringBuilder();

					for (int ik = 0; ik < dataKeys.Length; ik += 1) 
					{
						if (ik > 0) dataKeyStr.Append(COMMA);
						if (dataKeys[ik] != null) dataKeyStr.Append(dataKeys[ik].ToString());
					}

					dataKey = dataKeyStr.ToString();
				} 
				else 
				{
					if (row.DataKey == null) dataKey = "";
					else dataKey = row.DataKey.ToString();
				}
				wf(" {0}DataKey='{1}'",
					            litPrefix,
					            UrlEncode(dataKey).Replace("+", " "));
			}

			if (this.lo.SelectedRows.Contains(row)) w(" selected='true'"); 
			if (this.lo.HasRowAlternateStyleDefault && row.IsAlternate()) w(" alt='true'");

			// The level attribute is the page row level without its first character, written for
			// OutlookGroupBy view or when paging past page 0.
			if (ViewType.OutlookGroupBy == this.lo.ViewType 
				|| this.lo.Pager.AllowPaging && this.lo.Pager.CurrentPageIndex > 0)
			{
				w(concat(" level='", row.GetPageRowLevel(this.lo).Substring(1), "'"));
			}

			// Sizing is written as the enum's integer value, and only when the row overrides the
			// band's resolved sizing.
			if (row.Sizing != RowSizing.Default 
				&& row.Sizing != row.Band.RowSizingResolved)
			{
				w(concat(" sizing='", ((int)(row.Sizing)).ToString(), "'"));
			}

			// The expand flag is also set for a row without child rows when the next band allows
			// adding and shows its add-new row, so the row can be expanded to add a child.
			if (row.ShowExpand 
				||
				(!row.HasChildRows 
				&& row.Band.Index < lo.Bands.Count - 1
				&& lo.Bands[row.Band.Index + 1].AllowAddResolved != AllowAddNew.No
				&& lo.Bands[row.Band.Index + 1].AddNewRow.VisibleResolved != AddNewRowVisible.No))
			{
				w(" showExpand='true'");
			}

			if (row.IsAddNewRow)
			{
				w(" addNewRow='true'");
			}

            // Row events go inside the tr tag, before its closing '>'.
            RenderRowEvent(row);

			swl(">");
			indent();
		}
		#endregion

		#region RegisterRowClientObject

		/// <summary>
		/// Register row info for client-side part of the grid.
		/// </summary>
		/// <param name="row">UltraGridRow.</param>
		private void RegisterRowClientObject(UltraGridRow row)
		{
			// Both builders are created on first use and gather quoted, comma-separated row ids
			// across every row this renderer registers, for example "a","b".
			if(row.Expanded)
			{
				if(this.expandedRowsInfo == null)
				{
					this.expandedRowsInfo = new StringBuilder();
				}

				if(this.expandedRowsInfo.Length > 0)
				{
					this.expandedRowsInfo.Append(COMMA);
				}

				this.expandedRowsInfo.Append(QUOTE);
				this.expandedRowsInfo.Append(row.GetRowId());
				this.expandedRowsInfo.Append(QUOTE);
			}
			if(row.Selected)
			{
				if(this.selectedRowsInfo == null)
				{
					this.selectedRowsInfo = new StringBuilder();
				}

				if(this.selectedRowsInfo.Length > 0)
				{
					this.selectedRowsInfo.Append(COMMA);
				}

				this.selectedRowsInfo.Append(QUOTE);
				this.selectedRowsInfo.Append(row.GetRowId());
				this.selectedRowsInfo.Append(QUOTE);
			}
		}
		#endregion

		#region RenderRowLabel

		/// <summary>
		/// Registers the row's client state first, then writes the expansion cell (only with
		/// several bands outside flat view), then the row-selector cell unless selectors are off.
		/// </summary>
		internal override void RenderRowLabel(UltraGridRow row) 
		{
			RegisterRowClientObject(row);
			
			string rowLevel = row.GetRowLevel();

			if (this.lo.Bands.Count > 1 
				&& ViewType.Flat != this.lo.ViewType) 
			{
				siw("<td");
				UltraGridBand band = row.Band;
				if (band.HasHeaderStyle 
					|| band.HasRowExpAreaStyle) RenderRowExpAreaBandStyleClass(band);
				else RenderRowExpAreaStyleClass();
				
				// With zero indentation the cell is hidden on Netscape up-level browsers; a
				// positive indentation sets the cell width.
				if ( currentBand.IndentationResolved == 0 && lo.IsNetscapeUpLevelBrowser()) w(" style='display:none'");
				if (currentBand.IndentationResolved > 0) wf(" width='{0}'",currentBand.GetIndentationString(false));
				if (row.HeightResolved != Unit.Empty) wf(" height='{0}'",row.HeightResolved.ToString());
				w(">");

				// Expandability is judged against currentBand's child band, while the add-new
				// check uses the child of the row's own band.
				int childBandIndex = currentBand.Index + 1;
				int rowChildBandIndex = band.Index + 1;

				// With load on demand, ShowExpand alone is enough to draw a button, because child
				// rows need not be present yet.
				bool hasChild = lo.LoadOnDemand != LoadOnDemand.None && row.ShowExpand;
				bool childBandExists = (lo.Bands[childBandIndex] != null);
				bool childRowsExist = (childBandExists && row.Rows.Count > 0);
				// The band must be expandable, either explicitly or by Default with the grid
				// default Yes; child rows must exist, and the child band must not be hidden.
				bool expandable = ((currentBand.Expandable == Expandable.Yes
					|| currentBand.Expandable == Expandable.Default 
					&& lo.ExpandableDefault == Expandable.Yes) 
					&& childRowsExist && !lo.Bands[childBandIndex].Hidden);
                
				bool hasAdd = ((lo.Bands[rowChildBandIndex] != null) 
					&& lo.Bands[rowChildBandIndex].AllowAddResolved != AllowAddNew.No
					&& lo.Bands[rowChildBandIndex].AddNewRow.VisibleResolved != AddNewRowVisible.No && !row.IsAddNewRow);

				if (hasChild || (childRowsExist && expandable != false || hasAdd)) 
				{
					string buttonImage = "";
					string expandImage = "";
					string collapseImage = "";
					string expandAlt = SR.GetString("S508ExpandButton");
					  
					
					if (currentBand.ExpandImage == null || currentBand.ExpandImage.Length == 0) expandImage = lo.ImageUrls.ExpandImageResolved;
					else expandImage = currentBand.ExpandImageResolved;

					if (currentBand.CollapseImage == null || currentBand.CollapseImage.Length == 0) collapseImage = lo.ImageUrls.CollapseImageResolved;
					else collapseImage = currentBand.CollapseImageResolved;

					// The collapse image shows when the row is expanded and always in design mode;
					// band images override the grid-level URLs when they are set.
					if (row.Expanded || lo.Grid.IsDesign) buttonImage = collapseImage;
					else buttonImage = expandImage;

					if (buttonImage == null) buttonImage = "";

					// The onclick is omitted for LevelZero and PrintingFriendly. Editable grids
					// call igtbl_toggleRow with the grid name and row id, while other read-only
					// levels call igtblro_toggleRow and also pass the expand and collapse image
					// URLs.
					w(concat("<img src=\"",buttonImage, "\" border='0'", 
						(this.lo.ReadOnly != ReadOnly.LevelZero 
						&&  this.lo.ReadOnly != ReadOnly.PrintingFriendly) 
						? concat(" onclick=\"", this.lo.ReadOnly == ReadOnly.None 
						? "igtbl_toggleRow" : "igtblro_toggleRow","('",
						lo.Name,"','",
						lo.Name,"r",rowLevel,"'",this.lo.ReadOnly == ReadOnly.None 
						? "" : concat(",'",expandImage,"','",collapseImage,"'"),");\"") : "",
						lo.Section508Compliant ? concat(" alt='",expandAlt,"'") : "", " />"));
				} 
				else 
				{
					// Without a button, a hidden blank image still fills the cell so the column
					// keeps its layout.
					wf("<img src='{0}' border='0' imgType='blank' style='visibility:hidden;'{1} />",
                        lo.ImageUrls.BlankImageResolved,
                        (this.lo.Section508Compliant ? " alt=''" : "")
                        );
				}
				siw("</td>");
			}

			if (row.Band.RowSelectorsResolved != RowSelectors.No) 
			{
				// The selector cell id is the grid name plus "anl" plus the parent level for
				// add-new rows, or the grid name plus "l" plus the row level otherwise. Its width
				// defaults to 22px.
				siw(concat("<td", 
						row.IsAddNewRow 
						?concat(" id='",lo.Name,"anl",(row.ParentRow != null ? row.ParentRow.GetRowLevel(true) : string.Empty),"'")
						:concat(" id='",lo.Name,"l",rowLevel,"'")));
				RenderRowLabelStyleClass(row);
				wf(" width='{0}'",row.Band.RowSelectorStyleMerged.Width.IsEmpty ? "22px" : row.Band.RowSelectorStyleMerged.Width.ToString());
				if (row.HeightResolved != Unit.Empty) wf(" height='{0}'",row.HeightResolved.ToString());
				w(">");

				string newRowImage = lo.ImageUrls.NewRowImageResolved; 

				// Cell content goes in this order of precedence: the row number (only when it is
				// above -1), the new-row image for add-new rows, the row-label blank image if one
				// is set, or else a hidden blank image.
				if (row.Band.AllowRowNumberingResolved != RowNumbering.None && !row.IsAddNewRow) 
				{
					long number = row.GetRowNumber();
					if (number > -1) 
					{
						w(number.ToString());
					}
				} 
				else if (row.IsAddNewRow) 
				{
					wf("<img src='{0}' border='0' imgType='newRow'{1} />",
						newRowImage,
						(this.lo.Section508Compliant ? " alt=''" : ""));
				} 
				else if (lo.ImageUrls.RowLabelBlankImage != null) 
				{
                    wf("<img src='{0}' border='0' imgType='blank'{1} />",
                        lo.ImageUrls.RowLabelBlankImageResolved,
						 (this.lo.Section508Compliant ? " alt=''" : ""));
                } 
                else
                { 					
					wf("<img src='{0}' border='0' imgType='blank' style='visibility:hidden;'{1} />",
                        lo.ImageUrls.BlankImageResolved,
						 (this.lo.Section508Compliant ? " alt=''" : ""));
				}
				siw("</td>");
			}
		}
		#endregion

		#region RenderRowExpAreaStyleClass


		internal override void RenderRowExpAreaStyleClass() 
		{
			// The shared buffer is cleared first so text from an earlier call is not written
			// again; output happens only when a class was produced.
			sbRender.Remove(0,sbRender.Length);
			RenderRowExpAreaStyleClass(sbRender);
			if (sbRender.Length > 0) w(sbRender.ToString());
		}
		


		internal override void RenderRowExpAreaStyleClass(StringBuilder res) 
		{
			// Appends a class attribute to the supplied builder, named from the grid name, a dash
			// and the expansion-area class string.
			if (this.lo.RowExpAreaStyleMerged.IsEmpty()) return;

			GridItemStyle style = this.lo.RowExpAreaStyleMerged;

			string s =  GetStyleName (style, concat(this.lo.Name, DASH, this.expAreaClassStr));
			if (s.Length > 0) 
				res.Append(String.Format(" class=\"{0}\"", s));
		}
		#endregion

		#region RenderRowExpAreaStyleClass(band)
		internal override void RenderRowExpAreaBandStyleClass(UltraGridBand band) 
		{
			sbRender.Remove(0,sbRender.Length);
			RenderRowExpAreaBandStyleClass(sbRender, band);
			if (sbRender.Length > 0) w(sbRender.ToString());
		}
		

		internal override void RenderRowExpAreaBandStyleClass(StringBuilder res, UltraGridBand band) 
		{
			if (band.RowExpAreaStyleMerged.IsEmpty() )return;

			GridItemStyle style = band.RowExpAreaStyleMerged;

			// The per-band name inserts the band index, so grid G1 and band 2 give "G1-2-"
			// followed by the expansion-area class string.
			string s = GetStyleName (style, concat(this.lo.Name, DASH, band.Index.ToString(),DASH,this.expAreaClassStr));
			
			if (s.Length > 0) 
				res.Append(String.Format(" class=\"{0}\"", s));
		}
		#endregion

		#region RenderRowLabelStyleClass
		internal override void RenderRowLabelStyleClass(UltraGridRow row) 
		{
			// Writes whatever ResolveRowLabelStyleString returns for the row, unchanged.
			w(this.ResolveRowLabelStyleString(row));
		}
		#endregion 

		#endregion RenderRow

		#endregion

		#endregion

		#endregion
	}



	
}
