/*
 * Builds two JavaScript array literals from the grid's server-side settings: one per band named
 * igtbl_<name>_Columns_<band>, and one of client event handlers named igtbl_<name>_Events.
 * RenderColumnArray goes through the band's columns in index order, and each column becomes one
 * nested array whose fields have no names, so a value is identified only by its position. Text
 * values pass through EscapeJsString or UrlEncode before they are quoted. FindControlNearGrid and
 * FindControlOnPage resolve a column's editor control ID. RenderClientSideEventsArray pairs each
 * handler name with a flag taken from the grid's server event state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Globalization;
using Infragistics.WebUI;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebCombo;
using Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.UltraWebGrid
{
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		/// <summary>
		/// Column fragments follow the opening "igtbl_G1_Columns_0 = [" line (grid G1, band 0)
		/// between indent and outdent, with one line per column, and the literal closes with "];".
		/// Resolving a custom editor also writes EditorClientID back onto the column.
		/// </summary>
		internal override void RenderColumnArray( int bandNo )
		{
			this.iwl("igtbl_" + this.lo.Name + "_Columns_" + bandNo.ToString() + " = [");
			indent();

			UltraGridBand band = lo.Bands[bandNo];

        #region Border Collapse
			if(band.GridLinesResolved != UltraGridLines.Both) 
			{
				switch(band.GridLinesResolved) 
				{
					case UltraGridLines.None:
						break;
					case UltraGridLines.Horizontal:
						break;
					case UltraGridLines.Vertical:
						break;
				}				
			}
        #endregion

			for(int i = 0; i < band.Columns.Count; i++)
			{
				UltraGridColumn column = band.Columns[i];

				string columnStyle = this.ResolveStyleString(column, 0);
				
				string columnFooterStyle = this.ResolveColumnFooterStyleString(column, 0);

				columnFooterStyle = this.ResolveColumnFooterStyleString(column, 0);
				
				// Spaces in key, header text and header image strings become '+' if UrlEncode
				// form-encodes them, and the Replace turns them back into spaces. For example
				// "Unit Price" becomes "Unit+Price" and then "Unit Price", while other characters
				// stay percent-encoded. Booleans are lowercased to JavaScript true/false, and
				// enums are cast to their int values. Each of the three style class fields is
				// either empty or an optional CssClass plus a space, then
				// "<grid>-<band>-<column>-<suffix>". For example, CssClass "btn" on column 2 of
				// band 0 in grid G1 gives "btn G1-0-2-" followed by cellButtonClassStr.
				this.iw("[" + GridRendererBase.QUOTE + this.UrlEncode(column.Key == null ? string.Empty : column.Key).Replace("+", " ") + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + this.UrlEncode(column.HeaderText == null ? string.Empty : column.HeaderText).Replace("+", " ") + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						column.DataTypeInt().ToString() + GridRendererBase.COMMA +
						((int)column.CellMultiline).ToString() + GridRendererBase.COMMA + 
						column.Hidden.ToString().ToLower(CultureInfo.CurrentCulture) + GridRendererBase.COMMA + 
						((int)column.AllowGroupBy).ToString() + GridRendererBase.COMMA +
						((int)column.AllowResize).ToString() + GridRendererBase.COMMA +
						((int)column.AllowUpdate).ToString() + GridRendererBase.COMMA +
						((int)column.Case).ToString() + GridRendererBase.COMMA + 
						column.FieldLen.ToString() + GridRendererBase.COMMA +
						((int)column.CellButtonDisplay).ToString() + GridRendererBase.COMMA + 
						((int)column.HeaderClickAction).ToString() + GridRendererBase.COMMA + 
						column.IsGroupByColumn.ToString().ToLower(CultureInfo.CurrentCulture) + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + RenderDHTMLGrid.EscapeJsString(column.Format) + GridRendererBase.QUOTE + GridRendererBase.COMMA + 
						column.Selected.ToString().ToLower(CultureInfo.CurrentCulture) + GridRendererBase.COMMA +
						((int)column.SortIndicator).ToString() + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + RenderDHTMLGrid.EscapeJsString(column.NullText) + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + (column.HasCellButtonStyle ? (column.CellButtonStyle.CssClass != null && column.CellButtonStyle.CssClass.Length != 0 ? column.CellButtonStyle.CssClass + " " : "") + this.lo.Name + GridRendererBase.DASH + column.Band.Index.ToString() + GridRendererBase.DASH + column.Index.ToString() + GridRendererBase.DASH + this.cellButtonClassStr : "") + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + (column.HasSelectedCellStyle ? (column.SelectedCellStyleMerged.CssClass != null && column.SelectedCellStyleMerged.CssClass.Length != 0 ? column.SelectedCellStyleMerged.CssClass + " " : "") + this.lo.Name + GridRendererBase.DASH + column.Band.Index.ToString() + GridRendererBase.DASH + column.Index.ToString() + GridRendererBase.DASH + this.selectedColumnItemClassStr : "") + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + (column.HasSelectedHeaderStyle ? (column.SelectedHeaderStyleMerged.CssClass != null && column.SelectedHeaderStyleMerged.CssClass.Length != 0 ? column.SelectedHeaderStyleMerged.CssClass + " " : "") + this.lo.Name + GridRendererBase.DASH + column.Band.Index.ToString() + GridRendererBase.DASH + column.Index.ToString() + GridRendererBase.DASH + this.selectedColumnHeaderClassStr : "") + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						((int)column.Type).ToString() + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + RenderDHTMLGrid.EscapeJsString(column.ValueList.Prompt) + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						"[");

				// render the value list entries
				if(column.Type == ColumnType.DropDownList) 
				{
					// Only DropDownList columns get value list entries; every other column type
					// leaves this inner array empty. Each item becomes a [value, text] pair, with
					// no comma after the last pair.
					for(int j = 0; j < column.ValueList.ValueListItems.Count; j++) 
					{
						ValueListItem item = column.ValueList.ValueListItems[j];
						// The value falls back from DataValue to DisplayText to "". DateTime
						// values use UltraWebGrid.USCulture, so the text does not depend on the
						// server culture.
						if(item.DataValue != null && item.DataValue.ToString().Length > 0)
							this.w("[" + GridRendererBase.QUOTE + RenderDHTMLGrid.EscapeJsString((item.DataValue is DateTime) ? ((DateTime)item.DataValue).ToString(UltraWebGrid.USCulture) : item.DataValue.ToString()) + GridRendererBase.QUOTE + GridRendererBase.COMMA);
						else if(item.DisplayText != null && item.DisplayText.Length > 0)
							this.w("[" + GridRendererBase.QUOTE + RenderDHTMLGrid.EscapeJsString(item.DisplayText) + GridRendererBase.QUOTE + GridRendererBase.COMMA);
						else
							this.w("[" + GridRendererBase.QUOTE + "" + GridRendererBase.QUOTE + GridRendererBase.COMMA);
						
						// The text is DisplayText unless DisplayStyle is DataValue, in which case
						// the DataValue string is used. For example, DataValue 5 with DisplayText
						// "Five" gives ["5","Five"], or ["5","5"] under DataValue display style.
						if(item.DisplayText != null && item.DisplayText.Length > 0 && column.ValueList.DisplayStyle != ValueListDisplayStyle.DataValue)
							this.w(GridRendererBase.QUOTE + RenderDHTMLGrid.EscapeJsString(item.DisplayText) + GridRendererBase.QUOTE + "]" +
								(j == column.ValueList.ValueListItems.Count - 1 ? string.Empty : GridRendererBase.COMMA));
						else if (item.DataValue != null && item.DataValue.ToString().Length > 0)
							this.w(GridRendererBase.QUOTE + RenderDHTMLGrid.EscapeJsString(item.DataValue.ToString()) + GridRendererBase.QUOTE + "]" +
								(j == column.ValueList.ValueListItems.Count - 1 ? string.Empty : GridRendererBase.COMMA));
						else
							this.w(GridRendererBase.QUOTE + GridRendererBase.QUOTE + "]" +
								(j == column.ValueList.ValueListItems.Count - 1 ? string.Empty : GridRendererBase.COMMA));
					}
				}
				// The combo ID drops ':' and turns '_' into 'x', so "ctl00_Combo1" becomes
				// "ctl00xCombo1". It is emitted only when the custom-editor branch below does not
				// apply.
				string webComboId = "";
				if(column.ValueList.WebCombo != null)
				{
					webComboId = column.ValueList.WebCombo.ClientID.Replace(":","");
					webComboId = webComboId.Replace("_", "x");
				}

				// An editor that cannot be found is ignored, and so is one whose CanEditType
				// rejects the column's data type. A control that does not implement
				// IProvidesEmbeddableEditor stops rendering with a localized exception naming the
				// editor ID and the column. An empty EditorClientID from the provider falls back
				// to the control's ClientID.
				if (column.EditorControlID!= null && column.EditorControlID.Length>0)
				{
					Control ctrl = RenderDHTMLGrid.FindControlNearGrid(lo.Grid, column.EditorControlID);
					if (ctrl!=null)
					{
						IProvidesEmbeddableEditor editorProvider = ctrl as Infragistics.WebUI.Shared.IProvidesEmbeddableEditor;

						if (editorProvider != null)
						{
							if (editorProvider.CanEditType(Type.GetType(column.DataType)))
							{
								column.EditorClientID = editorProvider.EditorClientID;
								if (column.EditorClientID == null || column.EditorClientID.Length == 0)
									column.EditorClientID = ctrl.ClientID;
							}
						}
						else
						{
							throw new Exception (
								string.Format(SR.GetString("LE_EmbeddableEditorNotIProvideEmbeddableEditor"), 
								column.EditorControlID,
								column.Id));
						}
					}
				}

				// Bit flags for the templates the column defines: header 1, cell 2, footer 4. For
				// example, header and cell templates give 3.
				int templates = 0;
				TemplatedColumn templatedColumn = column as Infragistics.WebUI.UltraWebGrid.TemplatedColumn;
				if (templatedColumn != null)
				{
					if (templatedColumn.HeaderTemplate != null)
						templates |= 1;

					if (templatedColumn.CellTemplate != null)
						templates |= 2;

					if (templatedColumn.FooterTemplate != null)
						templates |= 4;
				}
				
				// A null default value falls back to the resolved null text. DateTime defaults use
				// USCulture like the value list, and the result is escaped so it can sit inside
				// quotes.
				string columnDefaultValue = string.Empty;
				if (column.DefaultValue == null)
					columnDefaultValue = column.NullTextResolved;
				else if (column.DefaultValue is DateTime)
					columnDefaultValue = ((DateTime)column.DefaultValue).ToString(UltraWebGrid.USCulture);
				else
					columnDefaultValue = column.DefaultValue.ToString();

				columnDefaultValue = RenderDHTMLGrid.EscapeJsString(columnDefaultValue);

				// Closes the value list array, adds the value list style name, editor ID, default
				// value and template flags, then opens the validator ID array.
				this.w("]" + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + this.GetStyleName(column.ValueList.Style, this.lo.Name + GridRendererBase.DASH + this.valueListClassStr + GridRendererBase.DASH + band.Index.ToString() + GridRendererBase.DASH + i.ToString()) + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + (column.Type == ColumnType.Custom && column.EditorClientID != null && column.EditorClientID.Length>0  ? column.EditorClientID : webComboId) + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + columnDefaultValue + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						templates.ToString().ToLower(CultureInfo.CurrentCulture) + GridRendererBase.COMMA +
						"["
						);

				// Each validator entry on the column is checked against every page validator. A
				// validator's ClientID is emitted only if its ID matches, it shares the grid's
				// naming container ID, and it is enabled with client script on. hasValidators puts
				// commas only between IDs, and a validator listed twice on the column is emitted
				// twice.
				bool hasValidators = false;
				for(int j = 0; j < column.Validators.Count; j++)
				{
					for (int k = 0; k < this.lo.Grid.Page.Validators.Count; k++)
					{
						if (this.lo.Grid.Page.Validators[k] is System.Web.UI.WebControls.BaseValidator)
						{
							System.Web.UI.WebControls.BaseValidator validator = (System.Web.UI.WebControls.BaseValidator)this.lo.Grid.Page.Validators[k];

							if (column.Validators[j].Value == validator.ID && this.lo.Grid.NamingContainer.ID == validator.NamingContainer.ID &&
								validator.Enabled && validator.EnableClientScript)
							{
								if (hasValidators)
									this.w(GridRendererBase.COMMA);

								hasValidators = true;

								this.w(GridRendererBase.QUOTE + validator.ClientID + GridRendererBase.QUOTE);
							}
						}
					}
				}

				// Style text is concatenated in order: the grid fixed-cell default, then the band
				// fixed-cell style, then the column cell style. The fixed-cell parts are added
				// only when fixed headers are in use and this column's header is fixed.
				StringBuilder styles = new StringBuilder();

				if (this.lo.UseFixedHeaders && column.Header.Fixed)
				{
					// Render grid and band level cell fixed styles into its own 
					// appendable string
					if (this.lo.HasFixedCellStyleDefault)
						styles.Append(this.writeStyles(this.lo.FixedCellStyleDefault, ""));
				
					if (column.Band.HasFixedCellStyle)
						styles.Append(this.writeStyles(column.Band.FixedCellStyle, ""));
				}

				// Render column level cell style after the grid and band level cell
				// styled styles
				if (column.HasCellStyle)
					styles.Append(this.writeStyles(column.CellStyle, ""));

				// The final fields close the validator array and the column array. In the wrap
				// field && binds before ||, so it is true when the column cell style wraps or when
				// the band's merged row style wraps.
				this.w("]" + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + (column.HasCellStyle ? column.CellStyle.CssClass : "") + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + styles.ToString() + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + column.WidthResolved.ToString() + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						column.AllowNull.ToString().ToLower() + GridRendererBase.COMMA +
						(column.HasCellStyle && column.CellStyle.Wrap || column.Band.RowStyleMerged.Wrap).ToString().ToLower() + GridRendererBase.COMMA +
						column.ServerOnly.ToString().ToLower() + GridRendererBase.COMMA +  
						GridRendererBase.QUOTE + columnStyle + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + ((this.lo.Browser != BrowserTarget.IE5 || !column.HasCellButtonStyle || column.CellButtonStyle.Width.IsEmpty && column.CellButtonStyle.Height.IsEmpty) ? (column.CellButtonStyle.Width.IsEmpty ? "width:100%;" : "") + (column.CellButtonStyle.Height.IsEmpty ? "height:100%;" : "") : "") + GridRendererBase.QUOTE + GridRendererBase.COMMA +
                        column.Header.Fixed.ToString().ToLower() + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + columnFooterStyle + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						((int)column.Header.FixedHeaderIndicator).ToString() + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + (column.HasFooter && column.Footer.Caption != null && column.Footer.Caption.Length > 0 ? RenderDHTMLGrid.EscapeJsString(column.Footer.Caption) : "") + GridRendererBase.QUOTE + GridRendererBase.COMMA + 
						GridRendererBase.QUOTE + this.ResolveStyleString(column, 1) + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + this.ResolveColumnFooterStyleString(column, 1) + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						column.Header.StyleMerged.Wrap.ToString().ToLower() + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + this.UrlEncode(column.Header.Image.Url == null ? string.Empty : column.Header.Image.Url).Replace("+", " ")  + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + this.UrlEncode(column.Header.Image.AlternateText == null ? string.Empty : column.Header.Image.AlternateText).Replace("+", " ")  + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + column.Header.Image.Height.ToString()  + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						GridRendererBase.QUOTE + column.Header.Image.Width.ToString()  + GridRendererBase.QUOTE + GridRendererBase.COMMA +
						column.MergeCells.ToString().ToLower() +
						"]");
				// No comma follows the last column, so the closing "];" comes right after it.
				if(i < band.Columns.Count - 1) w(GridRendererBase.COMMA);
				this.wl();
			}
			this.outdent();
			this.iwl("];");
		}

		/// <summary>
		/// Null becomes "". Backslash, both quote kinds and CR/LF are escaped so the text stays
		/// inside one quoted literal. '&lt;' and '&gt;' become \x3C and \x3E, so "&lt;/script&gt;"
		/// is emitted as \x3C/script\x3E. U+2028 and U+2029 are line terminators in older
		/// JavaScript string literals. For example, He said "hi" becomes He said \"hi\".
		/// </summary>
		private static string EscapeJsString(string value)
		{
			if (value == null)
				return string.Empty;
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '"': sb.Append("\\\""); break;
					case '\'': sb.Append("\\'"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '<': sb.Append("\\x3C"); break;
					case '>': sb.Append("\\x3E"); break;
					case '\u2028': sb.Append("\\u2028"); break;
					case '\u2029': sb.Append("\\u2029"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// The search starts at the grid's parent and climbs to the first UserControl, HtmlForm or
		/// Page. It returns null if there is no such ancestor, including when the grid has no
		/// parent.
		/// </summary>
		internal static Control FindControlNearGrid (UltraWebGrid grid, string controlID)
		{
			Control container = grid.Parent;

			while (container != null && (!(container is System.Web.UI.UserControl) && !(container is System.Web.UI.HtmlControls.HtmlForm) && !(container is System.Web.UI.Page)))
			{
				container = container.Parent;
			}
			if (container != null)
			{
				// Passing false keeps the search from entering user controls that sit directly in
				// this container's collection.
				return RenderDHTMLGrid.FindControlOnPage (container.Controls, controlID, false);
			}
			return null;
		}

		/// <summary>
		/// Searches into user controls at every level.
		/// </summary>
		internal static Control FindControlOnPage(ControlCollection controls, string controlID)
		{
			return RenderDHTMLGrid.FindControlOnPage(controls, controlID, true);
		}
      
		/// <summary>
		/// Depth-first and pre-order: a control is tested by UniqueID, then by ID, before its
		/// children, and the first match wins. The flag applies only to this collection, because
		/// the recursive call goes through the two-argument overload, which scans user controls at
		/// deeper levels.
		/// </summary>
		internal static Control FindControlOnPage(ControlCollection controls, string controlID, bool scanUserControls)
		{
			for(int i=0; i<controls.Count; i++)
			{
				if(controls[i].UniqueID == controlID)
					return controls[i];

				if(controls[i].ID == controlID)
					return controls[i];

				if (!(controls[i] is UserControl) || scanUserControls)
				{
					if (controls[i].Controls!=null && controls[i].Controls.Count > 0)
					{
						Control ctrl = RenderDHTMLGrid.FindControlOnPage(controls[i].Controls, controlID);
						if (ctrl!=null)
						return ctrl;
					}
				}
			}

			return null;
		}

		private void wfCSE ( StringBuilder str, string name, int flag, string separator  )
		{
			// Each entry has the form ["handlerName", flag] followed by the separator, for example
			// ["myHandler", 1], with a trailing comma.
			wf("[\"{0}\", {1}]{2}", name, flag, separator );
		}
		
		/// <summary>
		/// Entries come in a fixed order, one per handler property, and their position is what
		/// identifies them. A flag of 1 means the matching grid method, such as UpdateCellHandled,
		/// returned true. Several entries always carry 0 whatever the grid reports.
		/// </summary>
		internal override void RenderClientSideEventsArray()
		{
			UltraWebGrid grid = this.lo.Grid;
			ClientSideEvents evts = this.lo.ClientSideEvents;
			StringBuilder str = null;

			this.iwl("igtbl_" + this.lo.Name + "_Events = [");

			indent();
			
			this.wi();
			wfCSE( str, evts.AfterCellUpdateHandler, (grid.UpdateCellHandled() ? 1 : 0), COMMA );
			wfCSE( str, evts.AfterColumnMoveHandler, 0, COMMA );
			wfCSE( str, evts.AfterColumnSizeChangeHandler, 0, COMMA );
			wfCSE( str, evts.AfterEnterEditModeHandler, 0, COMMA );
			wfCSE( str, evts.AfterExitEditModeHandler, 0, COMMA );
			wfCSE( str, evts.AfterRowActivateHandler, (grid.ActiveRowChangeHandled() ? 1 : 0), COMMA );
			wfCSE( str, evts.AfterRowCollapsedHandler, (grid.CollapseRowHandled() ? 1 : 0), COMMA );
			wfCSE( str, evts.AfterRowDeletedHandler, (grid.DeleteRowHandled() ? 1 : 0), COMMA );
			wfCSE( str, evts.AfterRowTemplateCloseHandler, 0, COMMA );
			wfCSE( str, evts.AfterRowTemplateOpenHandler, 0, COMMA );
			wfCSE( str, evts.AfterRowExpandedHandler, (grid.ExpandRowHandled() ? 1 : 0), COMMA );
			// Bit 1 is set when AddRowHandled returns true and bit 2 when MoveRowHandled does.
			// Both give 3.
			wfCSE( str, evts.AfterRowInsertHandler, (grid.AddRowHandled() ? 1 : 0) | (grid.MoveRowHandled() ? 2 : 0), COMMA );
			wfCSE( str, evts.AfterRowSizeChangeHandler, 0, COMMA );
			// Selection flags combine cells 1, rows 2 and columns 4. For example, rows and columns
			// handled without cells gives 6.
			wfCSE( str, evts.AfterSelectChangeHandler, (grid.SelectedCellsChangeHandled() ? 1 : 0) | (grid.SelectedRowsChangeHandled() ? 2 : 0) | (grid.SelectedColumnsChangeHandled() ? 4 : 0), COMMA );
			wfCSE( str, evts.AfterSortColumnHandler, (grid.SortColumnHandled() ? 1 : 0), COMMA );
			// DO Not Mark the Event as being toggled if the Event has been wired
			// via the designer
			wfCSE( str, evts.BeforeCellChangeHandler, 0, COMMA );
			wfCSE( str, evts.BeforeCellUpdateHandler, 0, COMMA );
			wfCSE( str, evts.BeforeColumnMoveHandler, 0, COMMA );
			wfCSE( str, evts.BeforeColumnSizeChangeHandler, 0, COMMA );
			wfCSE( str, evts.BeforeEnterEditModeHandler, 0, COMMA );
			wfCSE( str, evts.BeforeExitEditModeHandler, 0, COMMA );
			wfCSE( str, evts.BeforeRowActivateHandler, 0, COMMA );
			wfCSE( str, evts.BeforeRowCollapsedHandler, 0, COMMA );
			wfCSE( str, evts.BeforeRowDeletedHandler, 0, COMMA );
			wfCSE( str, evts.BeforeRowTemplateCloseHandler, 0, COMMA );
			wfCSE( str, evts.BeforeRowTemplateOpenHandler, 0, COMMA );
			// DO Not Mark the Event as being toggled if the Event has been wired
			// via the designer
			wfCSE( str, evts.BeforeRowExpandedHandler, (this.lo.LoadOnDemand == LoadOnDemand.None ? 0 : 1), COMMA );
			wfCSE( str, evts.BeforeRowInsertHandler, 0, COMMA );
			wfCSE( str, evts.BeforeRowSizeChangeHandler, 0, COMMA );
			wfCSE( str, evts.BeforeSelectChangeHandler, 0, COMMA );
			wfCSE( str, evts.BeforeSortColumnHandler, 0, COMMA );
			wfCSE( str, evts.ClickCellButtonHandler, (grid.ClickCellButtonHandled() ? 1 : 0), COMMA );
			wfCSE( str, evts.CellChangeHandler, (grid.ActiveCellChangeHandled() ? 1 : 0), COMMA );
			wfCSE( str, evts.CellClickHandler, (grid.ClickHandled() ? 1 : 0), COMMA );
			wfCSE( str, evts.ColumnDragHandler, 0, COMMA );
			wfCSE( str, evts.ColumnHeaderClickHandler, (grid.ClickHandled() ? 1 : 0), COMMA );
			wfCSE( str, evts.DblClickHandler, (grid.DblClickHandled() ? 1 : 0), COMMA );
			wfCSE( str, evts.EditKeyDownHandler, 0, COMMA);
			wfCSE( str, evts.EditKeyUpHandler, 0, COMMA);
			// DO Not Mark the Event as being toggled if the Event has been wired
			// via the designer
			wfCSE( str, evts.InitializeLayoutHandler, 0, COMMA );
			wfCSE( str, evts.InitializeRowHandler, 0, COMMA );
			wfCSE( str, evts.KeyDownHandler, 0, COMMA );
			wfCSE( str, evts.KeyUpHandler, 0, COMMA );
			wfCSE( str, evts.MouseDownHandler, 0, COMMA );
			wfCSE( str, evts.MouseOverHandler, 0, COMMA );
			wfCSE( str, evts.MouseOutHandler, 0, COMMA );
			wfCSE( str, evts.MouseUpHandler, 0, COMMA );
			wfCSE( str, evts.RowSelectorClickHandler, (grid.ClickHandled() ? 1 : 0), COMMA );
			wfCSE( str, evts.TemplateUpdateCellsHandler, 0, COMMA );
			wfCSE( str, evts.TemplateUpdateControlsHandler, 0, COMMA );
			wfCSE( str, evts.ValueListSelChangeHandler, 0, COMMA );
			wfCSE( str, evts.BeforeRowUpdateHandler, 0, COMMA );
			wfCSE( str, evts.AfterRowUpdateHandler, (grid.UpdateRowHandled() ? 1 : 0), COMMA );
			wfCSE( str, evts.BeforeXmlHttpRequest, 0, COMMA );
			wfCSE( str, evts.AfterXmlHttpResponseProcessed, 0, COMMA );
			wfCSE( str, evts.XmlHTTPResponseHandler, (grid.XmlHTTPRequestHandled() ? 1 : 0), COMMA );
			// The last entry passes an empty separator, so no comma comes before the closing "];".
			wfCSE( str, evts.GridCornerImageClickHandler, 0, string.Empty);

			outdent();
			this.iwl("];");
		}
    }
}
