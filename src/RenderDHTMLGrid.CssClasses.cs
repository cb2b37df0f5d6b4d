/*
 * Writes the grid's inline stylesheet: one style block of CSS class rules built from the layout's,
 * each band's and each column's merged styles. RenderCSSClasses walks the bands (only band 0 in
 * flat view) and their columns. It writes band-prefixed classes where a band or column has its own
 * style; otherwise it raises flags that make it write one unprefixed grid-level class after the
 * loop. Most rules go through RenderCSSClass, which prefixes the selector with the layout name and
 * skips empty styles. The default item, alternate item, selected item and expandable-area classes
 * have their own writers, and browser-specific Firefox and IE print rules close the block.
 */
using System;
using System.Text;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	////////////////////////////////////////////////////////////////////////////////////////////////////
	///  Renderer for DHTML Grid
	////////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Renderer for DHTML Grid
	/// </summary>
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		/// <summary>
		/// Cache for GetGroupClassName; null means not yet resolved, and once set the value is kept
		/// for the life of this renderer object.
		/// </summary>
		private string resolvedGroupClassName = null;
		/// <summary>
		/// Passes GetStyleName the layout's merged group-by row style and a fallback name of layout
		/// name, DASH and the group-by row suffix, then returns the cached result on every later
		/// call.
		/// </summary>
		internal string GetGroupClassName()
		{
			if (this.resolvedGroupClassName == null)
				this.resolvedGroupClassName = GetStyleName(this.lo.GroupByRowStyleMerged, this.lo.Name + GridRendererBase.DASH + this.groupByRowClassStr );

			return this.resolvedGroupClassName;
		}

		/// <summary>
		///  Renders CSS classes
		/// </summary>
		internal override void RenderCSSClasses()
		{
			// do not render CSS classes for XmlHttp request
			if (this.lo.Grid.IsXmlHttpRequest)
				return;
			// Short-circuit evaluation keeps Bands[0] from being read when there are no bands, and
			// the check runs before the style tag opens, so an empty grid writes nothing at all.
			if (this.lo.Grid.Bands.Count == 0 				// no bands
				|| this.lo.Grid.Bands[0].Columns == null	// no columns
				|| this.lo.Grid.Bands[0].Columns.Count == 0
				)
				return;

			// The block opened here is closed at the end of the method; every return above happens
			// before it opens, so no unclosed tag is left.
			this.wl(this.newLine);
			this.iwl("<style type=\"text/css\">");

			// The add-new box button class is written only when the layout has an add-new box and
			// addNewIncl is set.
			if (this.lo.HasAddNewBox && this.addNewIncl)
			{
				RenderCSSClass(this.lo.AddNewBox.ButtonStyleMerged, this.addNewBoxButtonClassStr); 
			}
			
			// These flags start from the layout defaults and are raised by any band or column that
			// lacks its own style. After the loop they decide whether the unprefixed grid-level
			// class is written. For example, if ColHeadersVisibleDefault is No but band 1 shows
			// headers and has no header style, the header flag becomes true.
			bool hasAllWithEditCellClass = this.lo.AllowUpdateDefault == AllowUpdate.Yes;
			bool hasAllWithHeaderClass = this.lo.ColHeadersVisibleDefault != ShowMarginInfo.No;
			bool hasAllWithFooterClass = this.lo.ColFootersVisibleDefault == ShowMarginInfo.Yes;
			bool hasAllWithRowSelector = this.lo.RowSelectorsDefault != RowSelectors.No;
			// Raised after each band that contains at least one fixed column header.
			bool hasAllWithFixedCell = false;

			// Formula error classes for columns and footers are considered only when the layout
			// has a calc reference.
			bool hasCalc =  this.lo.HasCalcReference;

			// when grid is in non hierarchical view type, we should generate just one set of styles
			// as CSS classes of all bands are the same. This helps avoiding extensive amount of CSS classes
			// (it's a rare practice in non hierarchical layout to specify different styles for different bands)
			for(int bandNo=0, bandsCount = this.lo.ViewType==ViewType.Flat ? 1 : this.lo.Bands.Count;
				bandNo < bandsCount; 
				bandNo++)
			{
				UltraGridBand band = this.lo.Bands[bandNo];
				// Band number used as the per-band prefix, so band 2's row class is named "2",
				// DASH, itemClassStr, and RenderCSSClass then puts the layout name and DASH in
				// front.
				String bandNoStr = bandNo.ToString();

				System.Text.StringBuilder borderStyle = new System.Text.StringBuilder();
				// Builds border-width overrides from the band's resolved grid lines, zeroing the
				// sides that carry no lines. Its separators follow the layout's CompactRendering
				// flag directly. For example, Horizontal without compact output gives "
				// border-left-width:0px;\n border-right-width:0px;\n". Both adds only "\n", or
				// nothing when compact, which leaves Length at zero and suppresses the fallback
				// band classes below.
				switch(band.GridLinesResolved)
				{
					case UltraGridLines.None:
						borderStyle.Append(" border-left-width:0px;");
						borderStyle.Append(this.lo.CompactRendering ? "" : "\n ");
						borderStyle.Append("border-top-width:0px;"); 
						borderStyle.Append(this.lo.CompactRendering ? "" : "\n ");
						borderStyle.Append("border-right-width:0px;"); 
						borderStyle.Append(this.lo.CompactRendering ? "" : "\n ");
						borderStyle.Append("border-bottom-width:0px;");
						borderStyle.Append(this.lo.CompactRendering ? "" : "\n");
						break;
					case UltraGridLines.Horizontal:
						borderStyle.Append(" border-left-width:0px;");
						borderStyle.Append(this.lo.CompactRendering ? "" : "\n ");
						borderStyle.Append("border-right-width:0px;");
						borderStyle.Append(this.lo.CompactRendering ? "" : "\n");
						break;
					case UltraGridLines.Vertical:
						borderStyle.Append(" border-top-width:0px;");
						borderStyle.Append(this.lo.CompactRendering ? "" : "\n ");
						borderStyle.Append("border-bottom-width:0px;"); 
						borderStyle.Append(this.lo.CompactRendering ? "" : "\n");
						break;
					case UltraGridLines.Both:
						borderStyle.Append(this.lo.CompactRendering ? "" : "\n");
						break;
				}

				// The unprefixed default item class is written once, during the first band, before
				// any band-prefixed row class.
				if (bandNo == 0) 
					this.RenderItemCSSClass();
				// A band with its own row style gets its class. Otherwise, a band class is still
				// written from the layout row style, provided that style is non-empty and the
				// border overrides are non-empty, so the band's grid-line settings still reach its
				// rows.
				if (band.HasRowStyle)
				{
					RenderCSSClass(band.RowStyleMerged, bandNoStr + GridRendererBase.DASH + this.itemClassStr, borderStyle.ToString());
				}
				else
					if (!this.lo.RowStyleMerged.IsEmpty(true) && borderStyle.Length != 0)
					RenderCSSClass(this.lo.RowStyleMerged,  bandNoStr + GridRendererBase.DASH + this.itemClassStr, borderStyle.ToString());

				if (bandNo == 0) 
					this.RenderAlternativeItemCSSClass();
				if (band.HasRowAlternateStyle)
				{
					RenderCSSClass(band.RowAlternateStyleMerged, bandNoStr + GridRendererBase.DASH + this.altItemClassStr, borderStyle.ToString());
				}
				else
					if (this.lo.HasRowAlternateStyleDefault && borderStyle.Length != 0)
					RenderCSSClass(this.lo.RowAlternateStyleMerged, bandNoStr + GridRendererBase.DASH + this.altItemClassStr, borderStyle.ToString());

				if (bandNo == 0)
					this.RenderSelectedItemCSSClass();
				// A band with a row selector or header style gets its own row selector class with
				// centred text. Otherwise a band whose RowSelectors is Yes raises the flag for the
				// default class.
				if (band.HasRowSelectorStyle || band.HasHeaderStyle )
				{
					RenderCSSClass(band.RowSelectorStyleMerged, bandNoStr + GridRendererBase.DASH + this.rowLabelClassStr,  "text-align:center;"  );
				}
				else
					if (band.RowSelectors == RowSelectors.Yes)
					hasAllWithRowSelector = true;

				// The no-bold flag is set on the merged style object before it is written, and it
				// stays set on that object afterwards.
				if (band.HasHeaderStyle)
				{
					// even if one of the columns has bold text it should be overriden
					band.HeaderStyleMerged.renderNoBold = true;
					RenderCSSClass(band.HeaderStyleMerged, bandNoStr + GridRendererBase.DASH + this.headerClassStr);
				}
				else
					if (band.ColHeadersVisible != ShowMarginInfo.No)
					hasAllWithHeaderClass = true;

				// A band with only a header style still gets a footer class from its merged footer
				// style.
				if (band.HasFooterStyle || band.HasHeaderStyle)
				{
					RenderCSSClass(band.FooterStyleMerged, bandNoStr + GridRendererBase.DASH + this.footerClassStr); 
				}
				else
					if (band.ColFootersVisible == ShowMarginInfo.Yes)
					hasAllWithFooterClass= true;

				// A band without its own edit cell style but with AllowUpdate Yes needs the
				// default edit cell class.
				if (band.HasEditCellStyle)
				{
					RenderCSSClass(band.EditCellStyleMerged, bandNoStr + GridRendererBase.DASH + this.editCellClassStr);
				}
				else
					if (band.AllowUpdate == AllowUpdate.Yes)
					hasAllWithEditCellClass = true;

				// There is no fallback flag for selected rows; the default selected class comes
				// from RenderSelectedItemCSSClass during band 0.
				if (band.HasSelectedRowStyle)
				{
					RenderCSSClass(band.SelectedRowStyle, bandNoStr + GridRendererBase.DASH + this.selectedItemClassStr);
				}

				if (band.HasSelectedHeaderStyle)
				{
					//  UWG1366
					// even if one of the columns has bold text it should be overriden
					band.SelectedHeaderStyle.renderNoBold = true;
					RenderCSSClass(band.SelectedHeaderStyle, bandNoStr + GridRendererBase.DASH + this.selectedHeaderClassStr); 
				}
				
				// rendering expandable row area class once (it is the same for all bands)
				if( bandNo == 0 )
				{	
					// Both expandable-area writers return early in flat view or when there are
					// fewer than two bands.
					this.RenderExpAreaCSSClass();
				}
				RenderExpAreaBandCSSClass(band);

				// The unprefixed group-by, band label and selected group-by classes are written
				// once, during the first band, and only in OutlookGroupBy view.
				if (bandNo == 0 && this.lo.ViewType == ViewType.OutlookGroupBy)
				{
					RenderCSSClass(this.lo.GroupByRowStyleMerged, this.groupByRowClassStr);
					RenderCSSClass(this.lo.GroupByBox.BandLabelStyleMerged, this.groupByBoxBandLabelClassStr);
					RenderCSSClass(this.lo.SelectedGroupByRowStyleMerged, this.selectedGroupByRowClassStr);
				}

				if (this.lo.ViewType == ViewType.OutlookGroupBy)
				{
					// Band-specific group-by overrides are prefixed with the band number.
					if (band.HasGroupByRowStyle)
						this.RenderCSSClass(band.GroupByRowStyleMerged, bandNoStr + GridRendererBase.DASH + this.groupByRowClassStr);
					if (band.HasSelectedGroupByRowStyle)
						this.RenderCSSClass(band.SelectedGroupByRowStyle, bandNoStr + GridRendererBase.DASH + this.selectedGroupByRowClassStr);
				}

				// column styles
				bool hasFixed = false;
				// Per-column class names are band number, DASH, column index, DASH, suffix; band 1
				// column 3's button class is "1", DASH, "3", DASH, cellButtonClassStr. Value list
				// classes put their suffix first instead.
				for(int colIndex = 0 , colCount = band.Columns.Count;
					colIndex < colCount;
					colIndex++)
				{
					UltraGridColumn curCol = band.Columns[colIndex];
					String curColNoStr = colIndex.ToString();
					// Only the no-bold flag is set here; no class for the column's header style is
					// written in this loop.
					if (curCol.HasHeaderStyle)
						// even if one of the columns has bold text it should be overriden
						curCol.HeaderStyle.renderNoBold = true;

					// An updatable column requests the default edit cell class even when its band
					// has its own edit cell style.
					if (curCol.AllowUpdate == AllowUpdate.Yes)
						hasAllWithEditCellClass = true;

					// A value list class needs a style and at least one item.
					if (curCol.HasValueList && curCol.ValueList.HasStyle
						&& curCol.ValueList.ValueListItems.Count > 0)
					{
						RenderCSSClass(curCol.ValueList.Style, this.valueListClassStr + GridRendererBase.DASH + bandNoStr + GridRendererBase.DASH + curColNoStr);
					}

					// Button styles are written only for columns of Button type.
					if (curCol.HasCellButtonStyle && curCol.Type == ColumnType.Button)
						RenderCSSClass(curCol.CellButtonStyle, bandNoStr + GridRendererBase.DASH + curColNoStr + GridRendererBase.DASH + this.cellButtonClassStr);

					if (curCol.HasSelectedCellStyle)
						RenderCSSClass(curCol.SelectedCellStyle, bandNoStr + GridRendererBase.DASH + curColNoStr + GridRendererBase.DASH + this.selectedColumnItemClassStr);

					if (curCol.HasSelectedHeaderStyle) 
					{
						// even if one of the columns has bold text it should be overriden
						curCol.SelectedHeaderStyle.renderNoBold = true;
						RenderCSSClass(curCol.SelectedHeaderStyle, bandNoStr + GridRendererBase.DASH + curColNoStr + GridRendererBase.DASH + this.selectedColumnHeaderClassStr);
					}

					if (hasCalc)
					{
						// A column error class needs an error style and an active formula; a
						// footer error class also needs the footer's own calc reference.
						if (curCol.HasFormulaErrorStyle && curCol.FormulaHolder.HasActiveFormula)
							RenderCSSClass(curCol.FormulaErrorStyleMerged, bandNoStr + GridRendererBase.DASH + curColNoStr + GridRendererBase.DASH + this.calcErrorClassStr);

						if ( curCol.HasFooter )
						{
							ColumnFooter footer = curCol.Footer;
							if (footer.HasFormulaErrorStyle && footer.HasCalcReference && footer.FormulaHolder.HasActiveFormula)
								RenderCSSClass(footer.FormulaErrorStyleMerged, bandNoStr + GridRendererBase.DASH + curColNoStr + GridRendererBase.DASH + this.footerErrorClassStr);

						}
					}
					// A single fixed header in any column marks the whole band as having fixed
					// columns.
					hasFixed |= curCol.Header.IsFixed;
				} // loop over columns

				// Fixed cell, header and footer classes follow the same rule as rows: the band's
				// own style, or the layout default when border overrides exist.
				if (hasFixed)
				{
					// rendering fixed-locked cell/header/footer CSS classes

					if (this.lo.Bands[bandNo].HasFixedCellStyle)
					{
						RenderCSSClass(this.lo.Bands[bandNo].FixedCellStyleMerged, bandNo.ToString() + GridRendererBase.DASH + this.fixedCellClassStr, borderStyle.ToString());
					}
					else
						if (this.lo.HasFixedCellStyleDefault && borderStyle.Length != 0)
						RenderCSSClass(this.lo.FixedCellStyleMerged, bandNo.ToString() + GridRendererBase.DASH + this.fixedCellClassStr, borderStyle.ToString());

					if (this.lo.Bands[bandNo].HasFixedHeaderStyle)
					{
						RenderCSSClass(this.lo.Bands[bandNo].FixedHeaderStyleMerged, bandNo.ToString() + GridRendererBase.DASH + this.fixedHeaderClassStr, borderStyle.ToString());
					}
					else
						if (this.lo.HasFixedHeaderStyleDefault && borderStyle.Length != 0)
						RenderCSSClass(this.lo.FixedHeaderStyleMerged, bandNo.ToString() + GridRendererBase.DASH + this.fixedHeaderClassStr, borderStyle.ToString());

					if (this.lo.Bands[bandNo].HasFixedFooterStyle)
					{
						RenderCSSClass(this.lo.Bands[bandNo].FixedFooterStyleMerged, bandNo.ToString() + GridRendererBase.DASH + this.fixedFooterClassStr, borderStyle.ToString());
					}
					else
						if (this.lo.HasFixedFooterStyleDefault && borderStyle.Length != 0)
						RenderCSSClass(this.lo.FixedFooterStyleMerged, bandNo.ToString() + GridRendererBase.DASH + this.fixedFooterClassStr, borderStyle.ToString());

				} // has fixed columns

				// Carries the per-band result into the decision after the loop about writing the
				// unprefixed fixed classes.
				hasAllWithFixedCell |= hasFixed;

			} // loop over bands

			// The unprefixed fixed classes are written only if some band had a fixed column, and
			// each one only when its layout default style exists.
			if (hasAllWithFixedCell)
			{
				// rendering default fixed-locked cell/header/footer CSS classes

				if (this.lo.HasFixedCellStyleDefault)
					RenderCSSClass(this.lo.FixedCellStyleMerged, this.fixedCellClassStr);
				if (this.lo.HasFixedHeaderStyleDefault)
					RenderCSSClass(this.lo.FixedHeaderStyleMerged, this.fixedHeaderClassStr);
				if (this.lo.HasFixedFooterStyleDefault)
					RenderCSSClass(this.lo.FixedFooterStyleMerged, this.fixedFooterClassStr);
			}

			// Both conditions must hold; the class is written from EditCellStyleDefault rather
			// than a merged style.
			if (hasAllWithEditCellClass && this.lo.HasEditCellStyleDefault)
			{
				RenderCSSClass(this.lo.EditCellStyleDefault, this.editCellClassStr);
			}

			// The default row selector class also zeroes padding and margin, beyond the centring
			// used by band classes.
			if (hasAllWithRowSelector)
			{
				RenderCSSClass(this.lo.RowSelectorStyleMerged, this.rowLabelClassStr, "text-align:center;padding:0px;margin:0px;");
			}

			// The selected header default is tied to the same flag, so it is written only when
			// some headers use the unprefixed header class.
			if (hasAllWithHeaderClass)
			{
				// even if one of the columns has bold text it should be overriden
				this.lo.HeaderStyleMerged.renderNoBold = true;
				RenderCSSClass(this.lo.HeaderStyleMerged, this.headerClassStr);
				//  UWG1366
				// even if one of the columns has bold text it should be overriden
				this.lo.SelectedHeaderStyleMerged.renderNoBold = true;
				RenderCSSClass(this.lo.SelectedHeaderStyleMerged, this.selectedHeaderClassStr); 
			}

			if (hasAllWithFooterClass)
			{
				RenderCSSClass(this.lo.FooterStyleMerged, this.footerClassStr);
			}

			// For Firefox, one combined rule applies overflow hidden to six selectors built from
			// the layout name, DASH and the suffixes shown, covering item cells, alternate item
			// cells and header cells.
			if (this.lo.Browser == BrowserTarget.FireFox)
			{
				// Render FF style:
				string[] noTdSelectors = new string[] {
					"." + this.lo.Name + GridRendererBase.DASH + "no TD",
					"TD." + this.lo.Name + GridRendererBase.DASH + this.itemClassStr,
					"." + this.lo.Name + GridRendererBase.DASH + "ic TD",
					"." + this.lo.Name + GridRendererBase.DASH + "aic TD",
					"TD." + this.lo.Name + GridRendererBase.DASH + this.altItemClassStr,
					"TH." + this.lo.Name + GridRendererBase.DASH + this.headerClassStr
				};
				string[] noTdStyles = new string[] { "overflow:hidden;" };
				siwl(String.Join(", ", noTdSelectors) + "{" + String.Join("", noTdStyles) + "}");

				// With fixed headers, header cells of the hc class are also kept from wrapping.
				if (this.lo.UseFixedHeaders)
				{
					siwl("TH." + this.lo.Name + GridRendererBase.DASH + "hc { white-space:nowrap; }" );
				}        
			}

			this.wl();
			// For IE, a print media block sets overflow to visible with !important on the layout's
			// _main and _div elements. IE versions other than IE7 also add the crc class to that
			// list and give its THEAD a top padding of 1px.
			if( this.lo.Grid.Client.IsIE )
			{
				// this is done in order to prevent spilling out of elements in the grid when printing it
				siwl("@media print");
				siwl("{");
				string printStyles = "#" + this.lo.Name + "_main, #" + this.lo.Name + "_div";
				if(this.lo.Grid.Client.IsIE  && !this.lo.Grid.Client.IsIE7)
				{
					printStyles = printStyles+", ." + this.lo.Name + "-crc";
					siwl("." + this.lo.Name + "-crc THEAD");
					siwl("{");
					siwl("padding-top: 1px;");
					siwl("}");
				}

				siwl(printStyles);
				siwl("{");
				siwl("overflow: visible !important;");
				siwl("}");

				siwl("}");
			}

			// Closes the block opened at the start; every early exit happens before it opens.
			this.iwl("</style>");
		} // RenderCSSClasses

		/// <summary>
		/// Rendering same style for 'no row selector CSS class'
		/// </summary>
		private void RenderRowCellCSSClasses(RowsCollection rows)
		{
			// Recurses through child rows depth first. GetRowLevel must return at least one
			// character, because its first character is dropped and Substring(1, Length - 1)
			// throws on an empty string. A class is written only for rows with their own selector
			// style in bands whose resolved row selectors are Yes.
			for (int i = 0; i < rows.Count; i++)
			{
				string rowLvl = rows[i].GetRowLevel();
				rowLvl = rowLvl.Substring(1, rowLvl.Length - 1);
				if(rows[i].HasRowSelectorStyle && rows.Band.RowSelectorsResolved == RowSelectors.Yes)
					RenderCSSClass(rows[i].RowSelectorStyleMerged, rowLvl + GridRendererBase.DASH + this.rowLabelClassStr,  "text-align:center;"  );

				if (rows[i].HasChildRows)
					RenderRowCellCSSClasses(rows[i].Rows);
			}		
		}
		/// <summary>
		/// Outputs CSS class to rendering context
		/// </summary>
		/// <param name="style">Reference to GridItemStyle object</param>
		/// <param name="name">class name</param>
		internal override void RenderCSSClass(GridItemStyle style,  string name)
		{
			// Convenience overload that appends nothing after the style body.
			this.RenderCSSClass( style, name, String.Empty );
		}
		/// <summary>
		/// Outputs CSS class to rendering context
		/// </summary>
		/// <param name="style">Reference to GridItemStyle object</param>
		/// <param name="name">class name</param>
		/// <param name="addString">string to add at the end of the class</param>
		protected void RenderCSSClass(GridItemStyle style,  string name, string addString )
		{
			// An empty style writes nothing, not even the selector, so any addString such as
			// border overrides is dropped with it.
			if (style.IsEmpty(true))
				return;

			// The selector is a dot, the layout name, DASH and the given name. The body comes from
			// writeStyles, separated by newLine unless compact output applies, and addString
			// follows before the closing brace.
			swl( "." + this.lo.Name + GridRendererBase.DASH + name );
			swl( "{" );
			w( writeStyles( style, this.UseCompactRendering() ? "" : this.newLine ) );
			if (addString != null && addString.Length > 0)
				w( addString );
			swl( "}" );
		}

		private bool UseCompactRendering()
		{
			// True only when CompactRendering is on and the target browser check passes, for
			// example when Browser is IE6.
			return this.lo.CompactRendering && (this.lo.Browser == BrowserTarget.IE6 || (this.lo.Browser == BrowserTarget.PreIE5 && this.lo.Browser == BrowserTarget.IE5));
		}

		/// <summary>
		/// Outputs Item CSS class to rendering context
		/// </summary>
		protected void RenderItemCSSClass()
		{
			// Writes the unprefixed default item class, but only for a non-empty layout row style.
			// Borders come from GridLinesDefault; Both leaves them empty. The selector joins the
			// parts with a literal hyphen rather than DASH.
			if (this.lo.RowStyleMerged.IsEmpty(true)  )
				return;

			string borderStyle = "";
			if (this.lo.GridLinesDefault != UltraGridLines.Both)
			{
				switch (this.lo.GridLinesDefault)
				{
					case UltraGridLines.None:
						borderStyle = this.concat(
							" border-left-width:0px;", 
							this.UseCompactRendering() ? "" : "\n ", 
							"border-top-width:0px;",
							this.UseCompactRendering() ? "" : "\n ",
							"border-right-width:0px;", 
							this.UseCompactRendering() ? "" : "\n ", 
							"border-bottom-width:0px;",
							this.UseCompactRendering() ? "" : "\n"
							);
						break;
					case UltraGridLines.Horizontal:
						borderStyle = this.concat(
							" border-left-width:0px;",
							this.UseCompactRendering() ? "" : "\n ",
							"border-right-width:0px;",
							this.UseCompactRendering() ? "" : "\n"
							);
						break;
					case UltraGridLines.Vertical:
						borderStyle = this.concat(
							" border-top-width:0px;",
							this.UseCompactRendering() ? "" : "\n ",
							"border-bottom-width:0px;" , 
							this.UseCompactRendering() ? "" : "\n"
							);
						break;
				}
			}

			// Render regular (itemly) row style
			string selectorFormat = ".{0}-{1}";

			this.swl( string.Format( selectorFormat, this.lo.Name, this.itemClassStr) );
			this.swl( "{" );
			this.w( this.writeStyles( this.lo.RowStyleMerged, this.UseCompactRendering() ? "" : this.newLine ) );
			this.w( borderStyle );
			this.swl( "}" );
		}

		/// <summary>
		/// Outputs AlternativeItemCSSClass
		/// </summary>
		protected void RenderAlternativeItemCSSClass()
		{
			// Skipped unless the layout defines a default alternate row style; the border
			// overrides are built the same way as for the item class.
			if( ! this.lo.HasRowAlternateStyleDefault  )
				return;

			bool compact = this.UseCompactRendering();

			System.Text.StringBuilder borderStyle = new System.Text.StringBuilder();
			if (this.lo.GridLinesDefault != UltraGridLines.Both)
			{
				switch (this.lo.GridLinesDefault)
				{
					case UltraGridLines.None:
						borderStyle.Append(" border-left-width:0px;");
						borderStyle.Append(compact ? "" : "\n ");
						borderStyle.Append("border-top-width:0px;"); 
						borderStyle.Append(compact ? "" : "\n ");
						borderStyle.Append("border-right-width:0px;"); 
						borderStyle.Append(compact ? "" : "\n ");
						borderStyle.Append("border-bottom-width:0px;");
						borderStyle.Append(compact ? "" : "\n");
						break;
					case UltraGridLines.Horizontal:
						borderStyle.Append(" border-left-width:0px;");
						borderStyle.Append(compact ? "" : "\n ");
						borderStyle.Append("border-right-width:0px;");
						borderStyle.Append(compact ? "" : "\n");
						break;
					case UltraGridLines.Vertical:
						borderStyle.Append(" border-top-width:0px;");
						borderStyle.Append(compact ? "" : "\n ");
						borderStyle.Append("border-bottom-width:0px;"); 
						borderStyle.Append(compact ? "" : "\n");
						break;
				}
			}

			// Render regular (itemly) row style
			string selectorFormat = ".{0}-{1}";

			this.swl( string.Format( selectorFormat, this.lo.Name, this.altItemClassStr) );
			this.swl( "{" );
			this.w( this.writeStyles( this.lo.RowAlternateStyleMerged, compact ? "" : this.newLine ) );
			this.w( borderStyle.ToString() );
			this.swl( "}" );
		}

		/// <summary>
		/// Outputs selected itemly CSS class to rendering context
		/// </summary>
		protected void RenderSelectedItemCSSClass()
		{
			// Reads SelectedRowStyleDefault rather than a merged style, both for the emptiness
			// test and for the output.
			if (this.lo.SelectedRowStyleDefault.IsEmpty(true)   )
				return;

			bool compact = this.UseCompactRendering();

			string borderStyle = "";
			if (this.lo.GridLinesDefault != UltraGridLines.Both)
			{
				switch (this.lo.GridLinesDefault)
				{
					case UltraGridLines.None:
						borderStyle = this.concat(
							" border-left-width:0px;",
							compact ? "" : "\n ",
							"border-top-width:0px;",
							compact ? "" : "\n ",
							"border-right-width:0px;",
							compact ? "" : "\n ",
							"border-bottom-width:0px;",
							compact ? "" : "\n"
							);
						break;
					case UltraGridLines.Horizontal:
						borderStyle = this.concat(
							" border-left-width:0px;",
							compact ? "" : "\n ",
							"border-right-width:0px;",
							compact ? "" : "\n"
							);
						break;
					case UltraGridLines.Vertical:
						borderStyle = this.concat(
							" border-top-width:0px;",
							compact ? "" : "\n ",
							"border-bottom-width:0px;",
							compact ? "" : "\n"
							);
						break;
				}
			}

			string selectorFormat = ".{0}-{1}";

			this.swl( String.Format(selectorFormat, this.lo.Name, this.selectedItemClassStr) );
			this.swl( "{" );
			this.w( this.writeStyles( this.lo.SelectedRowStyleDefault, compact ? "" : this.newLine ) );
			this.w( borderStyle );
			this.swl( "}" );
		}

		/// <summary>
		/// Outputs expandable row area CSS class to rendering context
		/// </summary>
		protected void RenderExpAreaCSSClass()
		{
			// The grid-level expandable-area class exists only for hierarchical views with at
			// least two bands and a non-empty merged style.
			if( this.lo.RowExpAreaStyleMerged.IsEmpty(true) || this.lo.Bands.Count < 2 || this.lo.ViewType == ViewType.Flat )
				return;

			string selectorFormat = ".{0}-{1}";

			this.swl( string.Format( selectorFormat, this.lo.Name, this.expAreaClassStr ) );
			this.swl( "{" );

			this.w( this.writeStyles( this.lo.RowExpAreaStyleMerged, this.UseCompactRendering() ? "" : "\n" ) );
			this.swl( "}" );
		}

		/// <summary>
		/// Outputs expandable row area for band CSS class to rendering context
		/// </summary>
		/// <param name="band">reference to band object that need to render its CSS class</param>
		protected void RenderExpAreaBandCSSClass( UltraGridBand band )
		{
			if( band.RowExpAreaStyleMerged.IsEmpty(true) || this.lo.Bands.Count < 2 || this.lo.ViewType == ViewType.Flat )
				return;

			string selectorFormat = ".{0}-{1}-{2}";
			
			// A band class is written only if the band has its own expandable-area style or a
			// header style. Its prefix is band.Index rather than the render loop counter.
			if( !band.HasRowExpAreaStyle && !band.HasHeaderStyle )
				return;

			this.swl( string.Format( selectorFormat, this.lo.Name, band.Index.ToString(), this.expAreaClassStr ) );
			this.swl( "{" );

			this.w( this.writeStyles( band.RowExpAreaStyleMerged, this.UseCompactRendering() ? "" : "\n" ) );
			this.swl( "}" );
		}
	} // RenderDHTMLGrid
} // namespace
