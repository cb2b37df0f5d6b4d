using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

using Infragistics.WebUI.Misc;
using Infragistics.WebUI.UltraWebGrid.Data;
using Infragistics.WebUI.UltraWebGrid.DocumentObject;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Misc.Serialization;
using Infragistics.WebUI.UltraWebGrid.Resources;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// UltraGridLayout object contains data and settings about layout
	/// </summary>
	public class UltraGridLayout : IStateManager, global::Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization
	{
		#region Private consts

		internal const string JS_Path ="Infragistics.WebUI.UltraWebGrid.js.";				      // Namespace path to embedded Js files
		internal const string Xsl_Path ="Infragistics.WebUI.UltraWebGrid.xsl.";				      // Namespace path to embedded Xsl files
		internal const string JS_FileNameDef ="ig_WebGrid";					   // Javascript embedded file name. Do not change this name it is used to create the Js file names. Has to start with Alpha.
		internal const string JS_extDef =".js";						 // File name extension
		internal const string JS_dl ="_dl";									      // browser level file name subext depending on the browser level
		internal const string JS_dom ="_dom";			 			  	    // browser level file name subext depending on the browser level
		internal const string JS_srt ="_srt";				      // browser level file name subext depending on the browser level
		internal const string JS_nn ="_nn";							      // browser level file name subext depending on the browser level
		internal const string JS_ie ="_ie";											// browser level file name subext depending on the browser level
		internal const string JS_an ="_an";									      // browser level file name subext depending on the browser level
		internal const string JS_kb ="_kb";									      // browser level file name subext depending on the browser level
		internal const string JS_ml ="_ml";									      // browser level file name subext depending on the browser level
		internal const string JS_ie6 ="_ie6";							// browser level file name subext depending on the browser level
		internal const string JS_gb ="_gb";								      // browser level file name subext depending on the browser level
		internal const string JS_ft ="_ft";								      // browser level file name subext depending on the browser level
		internal const string JS_ro ="_ro";									      // browser level file name subext depending on the browser level
		internal const string JS_ro2 ="_ro2";					   // browser level file name subext depending on the browser level
		internal const string JS_xml ="_xml";					         // browser level file name subext depending on the browser level
		internal const string JS_cb ="_cb";				// browser level file name subext depending on the browser level

		internal const string groupByRowDescriptionMaskDefault ="[caption] : [value] ([count])";	   // default value for base text string displayed in the group by row
		internal const string javaScriptFileNameDefault = null;						   // default javascript file name
		internal const string javaScriptFileNameCommonDefault = null;				   // default common javascript file
		internal const string nullTextDefault ="";							   // defualt nuell text

		#endregion Private consts
		
		private const int defaultCentury = 1900;
		internal const string noDataMessage = "No Data To Display";

		/// <summary>
		/// Must equal the number of slots that SaveViewState fills and LoadViewState reads, indexes
		/// 0 through 29. LoadViewState throws when a saved array has any other length. Adding a
		/// saved sub-object therefore means raising this count and adding the slot in
		/// SaveViewState, LoadViewState and TrackViewState together.
		/// </summary>
		private const int expectedViewStateLength = 30;							      // number of statebags 

		#region Private Members
		
		internal bool trial = false;

		internal int scrollLeft;
		internal int scrollTop;
		internal int browserLevel;

		internal bool bDesignTime = false;									      // set true if handling from the design time

		internal GridItemStyle frameStyle;									      // frame style default
		private ImageUrls imageUrls;										      // image urls default
		internal GridItemStyle rowAlternateStyleDefault;							      // row alternate style default
		private GridItemStyle rowAlternateStyleMerged;								   // run time merged row alternate style
		private ClientSideEvents clientSideEvents;							      // client side events default
		internal GridItemStyle editCellStyleDefault;								      // edit cell style default
		internal GridItemStyle footerStyleDefault;								      // footer style default
		private GridItemStyle footerStyleMerged;								   // run time merged footer style
		internal GridItemStyle headerStyleDefault;								      // header style default
		private GridItemStyle headerStyleMerged;								   // run time merged header style
		internal GridItemStyle rowSelectorStyleDefault;								   // row selector style default
		private GridItemStyle rowSelectorStyleMerged;						      // runtime merged row selector style
		internal GridItemStyle selectedHeaderStyleDefault;							   // selected header style default
		private GridItemStyle selectedHeaderStyleMerged;						   // run time merged selected header style
		internal GridItemStyle rowStyleDefault;										   // row style default
		private GridItemStyle rowStyleMerged;									   // run time merged row style
		internal GridItemStyle groupByRowStyleDefault;								   // group by row style default
		private GridItemStyle groupByRowStyleMerged;						      // run time merged group by row style
		internal GridItemStyle selectedGroupByRowStyleDefault;						   // selected group by row style default
		private GridItemStyle selectedGroupByRowStyleMerged;					   // run time merged selected group by style
		internal GridItemStyle selectedRowStyleDefault;								   // selected row style default
		private GridItemStyle selectedRowStyleMerged;							   // run time merged selected row style
		private string name = string.Empty;											   // grid name		
		internal AllowDelete allowDeleteDefault = AllowDelete.No;				   // allow delete default
		internal UltraGridRow activeRow;											   // active row - that is a row when last cell in it has been selected
		private UltraGridCell activeCell;										      // current cell
		private long currentRowNumber = 0;										      // current row number used in the default row number template
		internal ViewType viewType = ViewType.Flat;								   // current view type - flat, hierarchical or OutlookGroupBy
		private UltraWebGrid grid;											         // reference to the grid object
		private string position;								   // position in the brower - determined from the incoming Js hash table
		private string left;									   // position in the brower - determined from the incoming Js hash table
		private string top;									      // position in the brower - determined from the incoming Js hash table
		private AddNewBox addNewBox;										      // add new box default
		private ActivationObject activationObject;							      // activation object default
		internal GridItemStyle rowExpAreaStyleDefault;								   // row exp area style default
		private GridItemStyle rowExpAreaStyleMerged;						      // run time merged row exp area style
		private Strings strings;											   // stings object with string localization defaults
		private StateChanges stateChanges;							      // state changes defaults
		internal GridItemStyle fixedCellStyleDefault;							      // fixed cell style default
		private GridItemStyle fixedCellStyleMerged;								   // run time merged fixed cell style 
		internal GridItemStyle fixedHeaderStyleDefault;							      // fixed header style default
		private GridItemStyle fixedHeaderStyleMerged;							   // run time merged fixed header style
		internal GridItemStyle fixedFooterStyleDefault;							      // fixed footer style default
		private GridItemStyle fixedFooterStyleMerged;						   // run time merged fixed footer style
		private AddNewRow addNewRow;	

		// these are the view state states - used by the IStateManager interface
       private bool isTrackingViewState;
		private StateBag _viewState;

		private System.Xml.XmlDocument filterDoc;
		private Infragistics.WebUI.UltraWebGrid.UltraCalc.GridReference calcReference;
		private int calcManagerNotificationsSuspended_Counter;
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal bool allBandRefsInvalid;
		private GridItemStyle formulaErrorStyle;
		private GridItemStyle formulaErrorStyleMerged;
		private System.Collections.SortedList groupByColumns;

		internal BandsCollection bands = new BandsCollection();
		internal Pager pager = new Pager();
		internal bool allowStyleCreation = true;
		private BrowserTarget browser = BrowserTarget.IE5;
		internal RowsCollection rows = new RowsCollection();
		private string serActiveRowString = "";
		private string serActiveCellString = "";
		internal SelectedRowsCollection selectedRows = new SelectedRowsCollection();
		internal SelectedCellsCollection selectedCells = new SelectedCellsCollection();
		internal SelectedColsCollection selectedColumns = new SelectedColsCollection();
		private GroupByBox groupByBox = new GroupByBox();

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraGridLayout()
		{
			// set the connection between the layout the selected collections (cells,rows and columns) and layout box objects
			selectedCells.lo = this;
			selectedRows.lo = this;
			selectedColumns.lo = this;
			pager.Lo = this;
			groupByBox.lo = this;
			if( addNewBox != null)
				addNewBox.lo = this;
			// set the default in case the message resource constant has been changed
			string noDataMessageString = SR.GetString("IV_UltraGridLayout_P_NoDataMessage");
			// The localized message is stored only when it differs from the built-in constant. In
			// the default case the state bag stays empty and the getter falls back to
			// noDataMessage.
			if(noDataMessageString != noDataMessage)
				this.NoDataMessage = noDataMessageString;
			// Bands are given their back-reference last, after the other sub-objects have theirs.
			bands.Lo = this;
		}

		#endregion Constructors


		#region Browser prop


		internal BrowserTarget Browser
		{
			get
			{
				return browser;
			}
			set
			{
				browser = value;
			}
		}



		#endregion Browser prop
		

		#region Rows Proeprty

		/// <summary>
		/// Collection of rows in the grid. Rows are assigned to the Band 0
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)]
		public RowsCollection Rows
		{
			get 
			{ 
				// associate the row collection with the first band at runtime if they are not associated at that moment
				// this is in case there is no save/load state at that moment (it could happen in case of save to xml)
				if( this.rows.Band == null && this.Bands.Count > 0)
					this.rows.Band = this.Bands[0];
				return rows;
			}
			set { rows = value; }
		}

		internal void setRows(RowsCollection rows)
		{
			this.rows = rows;
		}
		#endregion Rows Proeprty

		#region Version Property

		
		/// <summary>
		/// IG Version property - will ve removed in Level 2
		/// </summary>
		[Browsable(false),
		 EditorBrowsable(EditorBrowsableState.Never)]
		public string Version
		{
			get
			{
				object o = ViewState["Version"];
				if (o != null) return (string)o;
				else return null;
			}
			set
			{
				ViewState["Version"] = value;
			}
		}

		#endregion Version Property

		#region SelectTypeclDefault Property

		/// <summary>
		/// Determines default ability to select a cell
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_SelectTypeCellDefault")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(SelectType),"None")]
		public SelectType SelectTypeCellDefault
		{
			get
			{
				object o = ViewState["SelectTypeCellDefault"];
				if (o != null) return (SelectType)o;
				else return SelectType.None;
			}
			set
			{
				ViewState["SelectTypeCellDefault"] = value;
			}
		}
		#endregion SelectTypeclDefault Property

		#region SelectTypeRowDefault Property

		/// <summary>
		/// Determine default ability to select rows
		/// </summary>
		[LocalizedCategory("LC_Behavior")] 
		[LocalizedDescription("LD_UltraGridLayout_P_SelectTypeRowDefault")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(SelectType),"None")]
		public SelectType SelectTypeRowDefault
		{
			get
			{
				object o = ViewState["SelectTypeRowDefault"];
				if (o != null) return (SelectType)o;
				else return SelectType.None;
			}
			set
			{
				ViewState["SelectTypeRowDefault"] = value;
			}
		}
		#endregion SelectTypeRowDefault

		#region SelectTypeColDefault Property

		/// <summary>
		/// Determines default ability to select a column
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_SelectTypeColDefault")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(SelectType),"None")]
		[LocalizedCategory("LC_Behavior")]
		public SelectType SelectTypeColDefault
		{
			get
			{
				object o = ViewState["SelectTypeColDefault"];
				if (o != null) return (SelectType)o;
				else return SelectType.None;
			}
			set
			{
				ViewState["SelectTypeColDefault"] = value;
			}
		}
		#endregion SelectTypeColDefault


		#region FrameStyle prop

		/// <summary>
		/// FrameStyle property used to set default frame style. Borders set in this style are not assigned to any borders - spacing between them is default cell spacing. Use the CellStyle to set the borders
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_FrameStyle")]
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public GridItemStyle FrameStyle
		{
			get
			{
				// The style is created attached to the current grid. The second check attaches a
				// style that was created or assigned before the grid was known.
				if(frameStyle==null)
					frameStyle = new GridItemStyle(IsTrackingViewState, Grid);
				if(frameStyle.Grid==null)
					frameStyle.Grid = Grid;

				return frameStyle;
			}
			set
			{
				frameStyle = value;
				if (frameStyle != null)
					frameStyle.Grid = Grid;
			}
		}

		/// <summary>
		/// This method resets the frame style
		/// </summary>
		[Browsable(false), 
		EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFrameStyle()
		{
			if (frameStyle != null)
			{
				frameStyle.Reset();
			}
			else frameStyle = new GridItemStyle(IsTrackingViewState, Grid);
		}

		/// <summary>
		/// this method checks if the frame style has to be serialized
		/// </summary>
		/// <returns></returns>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFrameStyle()
		{
			// Uses the designer's ShouldSerialize convention: the frame style is written only when
			// it exists and holds at least one value.
			return frameStyle != null && !frameStyle.IsEmpty();
		}

		#endregion FrameStyle prop
		
		#region IndentationDefault

		/// <summary>
		/// The default indentation for the children bands in pixels.
		/// </summary>
		[DefaultValue(22)]
		[LocalizedDescription("LD_UltraGridLayout_P_IndentationDefault")]
		[NotifyParentProperty(true), LocalizedCategory("LC_Appearance")]
		public int IndentationDefault
		{
			get
			{
				object o = ViewState["IndentationDefault"];
				if (o != null) return (int)o;
				else return 22;
			}
			set
			{
				ViewState["IndentationDefault"] = value;
			}
		}

		#endregion Indentation

		#region GroupByRowDescriptionMaskDefault

		/// <summary>
		/// determines default mask for the GroupByRow description
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_GroupByRowDescriptionMaskDefault")]
		[NotifyParentProperty(true), LocalizedCategory("LC_Behavior")]
		[DefaultValue(groupByRowDescriptionMaskDefault)]
		public string GroupByRowDescriptionMaskDefault
		{
			get
			{
				object o = ViewState["GroupByRowDescriptionMask"];
				if (o != null) return (string)o;
				else return groupByRowDescriptionMaskDefault;
			}
			set
			{
				ViewState["GroupByRowDescriptionMask"] = value;
			}
		}

		#endregion GroupByRowDescriptionMaskDefault

		#region ImageUrls prop

		/// <summary>
		/// HasImageUrls property used to set defaults for image URLs used in the grid. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool HasImageUrls
		{
			get	{ return ! (imageUrls == null); }
		}
		
		/// <summary>
		/// ImageUrls property used to set default for image URLs used in the grid. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_ImageUrls")]
		[LocalizedCategory("LC_Images"), NotifyParentProperty(true), TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
		public ImageUrls ImageUrls
		{
			get
			{
				if(imageUrls == null) 
				{
					imageUrls = new ImageUrls();
					// A sub-object created after tracking has begun must track too. Otherwise
					// changes made to it in this request would not reach view state.
					if (IsTrackingViewState) ((IStateManager)imageUrls).TrackViewState();
					imageUrls.grid = grid;
				}
				if(imageUrls.grid == null) imageUrls.grid = grid;
				return imageUrls;
			}
			set
			{
				imageUrls = value;
			}
		}
		
		/// <summary>
		/// This method resets the image urls
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageUrls()
		{
			this.ImageUrls.Reset();
		}

		/// <summary>
		/// Checks if the image urls have to be seriailzed
		/// </summary>
		/// <returns></returns>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeImageUrls()
		{
			// Unlike the frame style, image URLs are serialized whenever the object exists, even
			// when empty.
			return !(imageUrls == null);
		}
		
		#endregion ImageUrls prop
		

		#region JavaScriptFileName

		/// <summary>
		/// Set the Js file name used for this grid. Can contain only the base file name, extension determined from the UltrawebGrid property 
		/// and append is taken from the browser level browser type
		/// </summary>
		[NotifyParentProperty(true), LocalizedCategory("LC_JavaScript")]
		[LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileName")]
		[DefaultValue(javaScriptFileNameDefault)]
		public string JavaScriptFileName
		{
			get
			{
				object o = ViewState["JavaScriptFileName"];
				if (o != null) return (string)o;
				else return null;
			}
			set
			{
				ViewState["JavaScriptFileName"] = value;
			}
		}
		
		#endregion JavaScriptFileName

		#region JavaScriptFileNameCommon

		/// <summary>
		/// This optional parameter allows sharing the common javascript with all the grids on the page. When this property is set to a valid javascript file for the browser type derived name of the file has to be included into page in other way (normally with &lt;script&gt;) and all the 
		/// grids on that page will share the common part of the javascript. When not set, every grid on the page includes its own full copy of th javascript.
		/// </summary>
		[LocalizedCategory("LC_JavaScript")]
		[LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileNameCommon")]
		[DefaultValue(javaScriptFileNameCommonDefault)]		
		[NotifyParentProperty(true)]
		public string JavaScriptFileNameCommon
		{
			get
			{
				object o = ViewState["JavaScriptFileNameCommon"];
				if (o != null) return (string)o;
				else return null;
			}
			set
			{
				ViewState["JavaScriptFileNameCommon"] = value;
			}
		}
		
		#endregion JavaScriptFileNameCommon

		#region ExpandableDefault

		/// <summary>
		/// This property determines whenether all rows are initially coallapsed
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_ExpandableDefault")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(Expandable.Yes)]
		[NotifyParentProperty(true)]
		public Expandable ExpandableDefault
		{
			get
			{
				object o = ViewState["ExpandableDefault"];
				if (o != null) return (Expandable)o;
				else return Expandable.Yes;
			}
			set
			{
				ViewState["ExpandableDefault"] = value;
			}
		}
		#endregion ExpandableDefault

		#region MergeStyles
		
		/// <summary>
		/// This properety determines if styles at lower level merge with the styles at higher level assigned to parents of teh object with these styles. 
		/// For example if the Cell has its own CellStyle and its parent row has also style and MergeStyles is set to true then the style for the cell is determined as a meerge 
		/// of the Cell Style and the Row Style.
		/// </summary>		
		[LocalizedDescription("LD_UltraGridLayout_P_MergeStyles")]
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		public bool MergeStyles
		{
			get
			{
				object o = ViewState["MergeStyles"];
				return o == null ? true : (bool)o;
			}
			set
			{
				ViewState["MergeStyles"] = value;
			}
		}
		#endregion MergeStyles

		#region Name prop

		/// <summary>
		/// Name of the layout
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_Name")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Browsable(false)]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		#endregion Name prop

		#region AllowSortingDefault Property

		/// <summary>
		/// This property determines if rows will be initially auto sorted by the columns based on the cell value when row content changes.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_AllowSortingDefault")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AllowSorting.No)]
		public AllowSorting AllowSortingDefault
		{
			get
			{
				object o = ViewState["AllowSortingDefault"];
				if (o != null) return (AllowSorting)o;
				else return AllowSorting.No;
			}
			set
			{
				ViewState["AllowSortingDefault"] = value;
			}
		}
		#endregion AllowSortingDefault Property

		#region RowAlternateStyleDefault prop

		/// <summary>
		/// RowAlternateStyleDefault used to set default row alternation style. Border styles are not appyed. Alternation is done on the level of whole row not done individually for each cell
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_RowAlternateStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true)]
		[DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		public GridItemStyle RowAlternateStyleDefault
		{
			get
			{
				if(rowAlternateStyleDefault==null)
					rowAlternateStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return rowAlternateStyleDefault;
			}
			set
			{
				rowAlternateStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}

		/// <summary>
		/// Readonly property returns at runtime the RowAlternateStyle merged with other defaults
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowAlternateStyleMerged
		{
			get
			{
				// no style merging if styles are not merged
				if (rowAlternateStyleMerged == null)
				{
					// Merged styles are built on first read and then cached. Later changes to the
					// default style or to MergeStyles show only after the cached style is set back
					// to null through the setter.
					rowAlternateStyleMerged = new GridItemStyle(Grid);
					// Tests the field instead of calling the getter, which would create an empty
					// default style as a side effect.
					if (this.HasRowAlternateStyleDefault)
						rowAlternateStyleMerged.CopyFrom(RowAlternateStyleDefault);
					if(this.MergeStyles)
					{
						// Reading RowStyleMerged here also builds and caches the row style chain,
						// which starts at FrameStyle. Height and width are merged through their
						// own named calls on top of the general merge.
						rowAlternateStyleMerged.MergeWith( this.RowStyleMerged );
						rowAlternateStyleMerged.MergeWith( this.RowStyleMerged, "height" );
						rowAlternateStyleMerged.MergeWith( this.RowStyleMerged, "width" );
					}
				}
				return rowAlternateStyleMerged;
			}
			set
			{
				rowAlternateStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}

		#endregion RowAlternateStyleDefault prop

		#region CellPaddingDefault

		/// <summary>
		/// Default cell padding. This applies to all HTML table cells. It allows adding some space around an individual cell. The parameter determines the 
		/// number of pixels of the padding on each side of the cell.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_CellPaddingDefault")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DefaultValue(0)]
		public int CellPaddingDefault
		{
			get
			{
				object o = ViewState["CellPaddingDefault"];
				if (o != null) return (int)o;
				else return 0;
			}
			set
			{
				ViewState["CellPaddingDefault"] = value;
			}
		}
		#endregion CellPaddingDefault

		#region CellSpacingDefault

		/// <summary>
		/// Defining default cell spacing in HTML table. This applies to all HTML table cells. In basic case this parameter defines the space in pixels between the cells in the grid for basic grid spacing (no border cloasping allowed. This value is ignored in case of collapsable borders).
		/// When collapsed borders are set in style, this parameter defines the size of the space around the whole table and the inner lines width.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_CellSpacingDefault")]
		[NotifyParentProperty(true)]
		[DefaultValue(0)]
		[LocalizedCategory("LC_Appearance")]
		public int CellSpacingDefault
		{
			get
			{
				object o = ViewState["CellSpacingDefault"];
				if (o != null) return (int)o;
				else return 0;
			}
			set
			{
				ViewState["CellSpacingDefault"] = value;
			}
		}
		#endregion CellSpacingDefault

		#region ClientSideEvents prop

		/// <summary>
		/// HasClientSideEvents used to set default client side events handlers
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool HasClientSideEvents
		{
			get
			{
				if (clientSideEvents == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// ClientSideEvents property used to set default client side events handlers
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_ClientSideEvents")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), DefaultValue(null), LocalizedCategory("LC_Behavior"), PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true), Themeable(false), TypeConverter(typeof(ExpandableObjectConverter))
		]
		public ClientSideEvents ClientSideEvents
		{
			get
			{
				if(clientSideEvents == null)
				{
					clientSideEvents = new ClientSideEvents();
					if (IsTrackingViewState) ((IStateManager)clientSideEvents).TrackViewState();
				}
				return clientSideEvents;
			}
		}
		#endregion ClientSideEvents prop

		#region Bands prop

		/// <summary>
		/// Representation in memory of the content class
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public BandsCollection Bands
		{
			get { return bands; }
		}

		internal void setBands(BandsCollection passInBands)
		{
			this.bands = passInBands;
		}
		#endregion Bands prop

		#region Pager prop

		/// <summary>
		/// Properties of the pager located at the bottom of the grid at the moment
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_Pager")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),TypeConverter(typeof(ExpandableObjectConverter)),PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public Pager Pager
		{
			get { return pager; }
		}

		internal void setPager(Pager passInPager)
		{
			this.pager = passInPager;
		}
		#endregion Pager prop

		#region EditCellStyleDefault prop

		/// <summary>
		/// EditCellStyle used to set default edit cell style
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_EditCellStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[DefaultValue(null)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public GridItemStyle EditCellStyleDefault
		{
			get
			{
				if(editCellStyleDefault==null)
					editCellStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return editCellStyleDefault;
			}
			set
			{
				editCellStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}
		#endregion EditCellStyleDefault prop

		#region Footer Style


		#region FooterStyleDefault prop

		/// <summary>
		/// FooterStyle used to set default footer style look. In case of a template here border styles can be used.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_FooterStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null), Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		public GridItemStyle FooterStyleDefault
		{
			get
			{
				if(footerStyleDefault==null)
					footerStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return footerStyleDefault;
			}
			set
			{
				footerStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}

		/// <summary>
		/// Readonly property returns at runtime the FooterStyle merged with other defaults
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FooterStyleMerged
		{
			get
			{
				if (footerStyleMerged == null)
				{
					// The footer inherits from the merged header, which inherits from the merged
					// row. Reading the footer style therefore builds all three.
					footerStyleMerged = new GridItemStyle(Grid);
					if (this.HasFooterStyleDefault)
						footerStyleMerged.CopyFrom(FooterStyleDefault);
					if(this.MergeStyles)
						footerStyleMerged.MergeWith(this.HeaderStyleMerged);
				}
				return footerStyleMerged;
			}
			set
			{
				footerStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}
		#endregion FooterStyleDefault prop

		#endregion FooterStyle StyleCategory

		#region GridLinesDefault Property

		/// <summary>
		/// This property defines whenether the gridlines are to be displayed due to not used by the page designer styles are not rendered
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_GridLinesDefault")]
		[LocalizedCategory("LC_Appearance") ]
		[NotifyParentProperty(true),DefaultValue(typeof(UltraGridLines),"Both")]
		public UltraGridLines GridLinesDefault
		{
			get
			{
				object o = ViewState["GridLinesDefault"];
				if (o != null) return (UltraGridLines)o;
				else return UltraGridLines.Both;
			}
			set
			{
				ViewState["GridLinesDefault"] = value;
			}
		}

		#endregion GridLinesDefault Property

		#region Header Style Category


		#region HeaderStyleDefault prop

		/// <summary>
		/// HeaderStyle used to set default header style look
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_HeaderStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null), Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))] 
		public GridItemStyle HeaderStyleDefault
		{
			get
			{
				if(headerStyleDefault==null)
					headerStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return headerStyleDefault;
			}
			set
			{
				headerStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}

		/// <summary>
		/// Readonly property returns at runtime the HeaderStyle merged with other defaults
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle HeaderStyleMerged
		{
			get
			{
				if (headerStyleMerged == null)
				{
					// Headers merge from RowStyleMerged and so pick up the frame attributes it
					// took in.
					headerStyleMerged = new GridItemStyle(Grid);
					if (this.HasHeaderStyleDefault)
						headerStyleMerged.CopyFrom(HeaderStyleDefault);
					if(this.MergeStyles)
						headerStyleMerged.MergeWith(this.RowStyleMerged);
				}
				return headerStyleMerged;
			}
			set
			{
				headerStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}
		#endregion HeaderStyleDefault prop

		#endregion Header Style Category

		#region RowsRange Property

		/// <summary>
		/// Size of the buffer of the client data. Since rows are download on demand to the browser it is necessary to specify the size of the 
		/// buffer. Usually all to be shown rows are loaded with the whole page that is why setting this property will help to avoid additional download
		/// rows when scrolling up or down
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_RowRange")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true),DefaultValue(50)]
		public int RowsRange
		{
			get
			{
				object o = ViewState["RowsRange"];
				if (o != null) return (int)o;
				else return 50;
			}
			set
			{
				ViewState["RowsRange"] = value;
			}
		}

		/// <summary>
		/// Returns -1 instead of RowsRange when band 0 is grouped by its first sorted column, so
		/// such a grid loads all rows in one request.
		/// </summary>
		internal int getRowsRange()
		{
			// return -1 in case of OutlookGroupView with group by first column, so all rows will be loaded in one command
			if( this.Bands != null && this.Bands.Count > 0 && this.Bands[0].SortedColumns.Count > 0 
				&& this.Bands[0].SortedColumns[0].IsGroupByColumn)
				return -1;
			return this.RowsRange;
		}

		#endregion RowsRange Property

		#region RowSelectorStyleDefault prop
		/// <summary>
		/// RowSelectorStyle used to set default row selector look
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_RowSelectorStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null), Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		public GridItemStyle RowSelectorStyleDefault
		{
			get
			{
				if(rowSelectorStyleDefault==null)
					rowSelectorStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return rowSelectorStyleDefault;
			}
			set
			{
				rowSelectorStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}

		/// <summary>
		/// Readonly property returns at runtime the RowSelectorStyle merged with other defaults
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowSelectorStyleMerged
		{
			get
			{
				if (rowSelectorStyleMerged == null)
				{
					rowSelectorStyleMerged = new GridItemStyle(Grid);
					if (this.HasRowSelectorStyleDefault)
						rowSelectorStyleMerged.CopyFrom(RowSelectorStyleDefault);
					if(this.MergeStyles)
					{
						// Only the attributes in this list come from the header. Font, padding and
						// size stay as set on the row selector default.
						rowSelectorStyleMerged.MergeWith(this.HeaderStyleMerged,"background;border-color;border-left-color;border-top-color;border-right-color;border-bottom-color;border-style;border-width;border-left-width;border-top-width;border-right-width;border-bottom-width;color;cursor;background-image;text-align;vertical-align;white-space;text-overflow;");
						// With a non-zero CellPaddingDefault and no padding of its own, the
						// selector gets explicit 0px padding on every side, so the table-wide cell
						// padding does not apply to it.
						if( this.CellPaddingDefault != 0 && rowSelectorStyleMerged.Padding.IsEmpty())
						{
							rowSelectorStyleMerged.Padding.Left = rowSelectorStyleMerged.Padding.Top
								= rowSelectorStyleMerged.Padding.Right = rowSelectorStyleMerged.Padding.Bottom = new Unit("0px");
						}
					}
				}
				return rowSelectorStyleMerged;
			}
			set
			{
				rowSelectorStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}
		#endregion RowSelectorStyleDefault prop

		#region SelectedHeaderStyleDefault prop
		/// <summary>
		/// SelectedHeaderStyle used to set default selected header style look
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_SelectedHeaderStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null), Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		public GridItemStyle SelectedHeaderStyleDefault
		{
			get
			{
				if(selectedHeaderStyleDefault==null)
					selectedHeaderStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return selectedHeaderStyleDefault;
			}
			set
			{
				selectedHeaderStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}

		/// <summary>
		/// Readonly property returns at runtime the SelectedHeaderStyle merged with other defaults
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle SelectedHeaderStyleMerged
		{
			get
			{
				if (selectedHeaderStyleMerged == null)
				{
					selectedHeaderStyleMerged = new GridItemStyle(Grid);
					if (this.HasSelectedHeaderStyleDefault)
						selectedHeaderStyleMerged.CopyFrom(SelectedHeaderStyleDefault);
					if(this.MergeStyles)
					{
						// Both merged parents are built on first use here: the selected row chain
						// and the header chain.
						selectedHeaderStyleMerged.MergeWith(this.SelectedRowStyleMerged);
						selectedHeaderStyleMerged.MergeWith(this.HeaderStyleMerged);
					}
				}
				return selectedHeaderStyleMerged;
			}
			set
			{
				selectedHeaderStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}
		#endregion SelectedHeaderStyleDefault prop

		#region RowStyleDefault prop
		/// <summary>
		/// RowStyle used to set default row style look. In case of a template here border styles can be used.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_RowStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null), Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		public GridItemStyle RowStyleDefault
		{
			get
			{
				if(rowStyleDefault==null)
					rowStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return rowStyleDefault;
			}
			set
			{
				rowStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}

		/// <summary>
		/// Readonly property returns at runtime the RowStyle merged with other defaults
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowStyleMerged
		{
			get
			{
				if (rowStyleMerged == null)
				{
					rowStyleMerged = new GridItemStyle(Grid);
					if (this.HasRowStyleDefault)
						rowStyleMerged.CopyFrom(RowStyleDefault);
					// Only the listed attributes come from FrameStyle. Borders, padding and sizes
					// of the frame never reach rows.
					if(this.MergeStyles)
						rowStyleMerged.MergeWith(FrameStyle, "background;font;color;cursor;text-align;vertical-align;white-space;text-overflow");
				}
				return rowStyleMerged;
			}
			set
			{
				rowStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}
		#endregion RowStyleDefault prop

		#region GroupByRowStyleDefault prop
		/// <summary>
		/// GroupByRowStyleDefault used to set default group by style look. right border not applied
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_GroupByRowStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null), Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		public GridItemStyle GroupByRowStyleDefault
		{
			get
			{
				if(groupByRowStyleDefault==null)
					groupByRowStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return groupByRowStyleDefault;
			}
			set
			{
				groupByRowStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}

		/// <summary>
		/// Readonly run time property for the merged group by row style
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle GroupByRowStyleMerged
		{
			get
			{
				if (groupByRowStyleMerged == null)
				{
					groupByRowStyleMerged = new GridItemStyle(Grid);
					if (this.HasGroupByRowStyleDefault)
						groupByRowStyleMerged.CopyFrom(GroupByRowStyleDefault);
					if(this.MergeStyles)
					{
						// Left alignment is the fallback, applied only when merging is on and no
						// alignment was set by the default or by the header.
						groupByRowStyleMerged.MergeWith(this.HeaderStyleMerged);
						// set default alignment
						if(	groupByRowStyleMerged.HorizontalAlign == HorizontalAlign.NotSet)
							groupByRowStyleMerged.HorizontalAlign = HorizontalAlign.Left;
					}
				}
				return groupByRowStyleMerged;
			}
			set
			{
				groupByRowStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}
		#endregion GroupByRowStyleDefault prop

		#region SelectedGroupByRowStyleDefault prop
		/// <summary>
		/// RowStyle used to set default selected row style look. right border not applied
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_SelectedGroupByRowStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null), Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		public GridItemStyle SelectedGroupByRowStyleDefault
		{
			get
			{
				if(selectedGroupByRowStyleDefault==null)
					selectedGroupByRowStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return selectedGroupByRowStyleDefault;
			}
			set
			{
				selectedGroupByRowStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}

		/// <summary>
		/// Readonly run time property for the selected group by row style merged
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle SelectedGroupByRowStyleMerged
		{
			get
			{
				if (selectedGroupByRowStyleMerged == null)
				{
					selectedGroupByRowStyleMerged = new GridItemStyle(Grid);
					if (this.HasSelectedGroupByRowStyleDefault)
						selectedGroupByRowStyleMerged.CopyFrom(SelectedGroupByRowStyleDefault);
					if(this.MergeStyles)
					{
						selectedGroupByRowStyleMerged.MergeWith(this.SelectedRowStyleMerged);
						selectedGroupByRowStyleMerged.MergeWith(this.GroupByRowStyleMerged);
					}
				}
				return selectedGroupByRowStyleMerged;
			}
			set
			{
				selectedGroupByRowStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}
		#endregion SelectedGroupByRowStyleDefault prop

		#region SelectedRowStyleDefault prop
		/// <summary>
		/// SelectedRowStyle used to set default selected row style
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_SelectedRowStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null), Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		public GridItemStyle SelectedRowStyleDefault
		{
			get
			{
				if(selectedRowStyleDefault==null)
					selectedRowStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return selectedRowStyleDefault;
			}
			set
			{
				selectedRowStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}

		/// <summary>
		/// Readonly property returns at runtime the SelectedRowStyle merged with other defaults
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle SelectedRowStyleMerged
		{
			get
			{
				if (selectedRowStyleMerged == null)
				{
					selectedRowStyleMerged = new GridItemStyle(Grid);
					if (this.HasSelectedRowStyleDefault)
						selectedRowStyleMerged.CopyFrom(SelectedRowStyleDefault);
					if(this.MergeStyles)
						selectedRowStyleMerged.MergeWith(this.RowStyleMerged);
				}
				return selectedRowStyleMerged;
			}
			set
			{
				selectedRowStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}
		#endregion SelectedRowStyleDefault prop

		#region ActiveRow prop

		/// <summary>
		/// Active row or parent row for active cell
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public UltraGridRow ActiveRow
		{
			get { 
				if( this.activeCell != null )
					return this.activeCell.Row;
				else
					return activeRow; }
			set { activeRow = value; 
					if( activeRow != null)
						activeCell = null;}
		}

		#endregion ActiveRow prop

		#region ActiveCell prop

		/// <summary>
		/// Returns the active cell, if one is active. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public UltraGridCell ActiveCell
		{
			get { return activeCell; } 
			set 
				{ 
				activeCell = value; 
				if(activeCell != null)
					activeRow = null;
				}
		}

		#endregion ActiveCell prop

		#region AllowAddNewDefault Property

		/// <summary>
		/// Determines default ability to add new rows
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_AllowAddNewDefault")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AllowAddNew.No)]
		public AllowAddNew AllowAddNewDefault
		{
			get
			{
				object o = ViewState["AllowAddNewDefault"];
				if (o != null) return (AllowAddNew)o;
				else return AllowAddNew.No;
			}
			set
			{
				ViewState["AllowAddNewDefault"] = value;
			}
		}
		#endregion AllowAddNewDefault Property

		#region AllowDeleteDefault Property

		/// <summary>
		/// Determines default ability to delete rows.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_AllowDeleteDefault")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AllowDelete.No)]
		public AllowDelete AllowDeleteDefault
		{
			get
			{
				object o = ViewState["AllowDeleteDefault"];
				if (o != null) return (AllowDelete)o;
				else return AllowDelete.No;
			}
			set
			{
				ViewState["AllowDeleteDefault"] = value;
			}
		}
		#endregion AllowDeleteDefault Property

		#region AllowRowNumbering Property

		/// <summary>
		/// AllowRowNumbering determines default if row header can be resized or fixed when row gets new row (scrolled or sorted)
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_AllowRowNumbering")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true),DefaultValue(RowNumbering.None)]
		public RowNumbering AllowRowNumberingDefault
		{
			get
			{
				// View state keys are what gets persisted. Some of them differ from the property
				// name, as this one does. Renaming a key string drops values already saved under
				// the old key.
				object o = ViewState["AllowRowNumbering"];
				if (o != null) return (RowNumbering)o;
				else return RowNumbering.None;
			}
			set
			{
				ViewState["AllowRowNumbering"] = value;
				// A change of numbering mode zeroes the counter of the layout, of every band and
				// of every rows collection, so numbering starts over under the new mode.
				this.ResetCurrentRowNumber();
			}
		}
		[LocalizedDescription("LD_UltraGridLayout_P_EnableClientSideRenumbering")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true),DefaultValue(false)]
		public bool EnableClientSideRenumbering 
		{
			get
			{
				object o = ViewState["EnableClientSideRenumbering"];
				return (o != null && (bool)o);
			}
			set
			{
				ViewState["EnableClientSideRenumbering"] = value;
			}
		}
		private void ResetCurrentRowNumber()
		{
			currentRowNumber = 0;
			foreach(UltraGridBand band in this.bands)
				band.CurrentRowNumber = 0;
			ClearRowNumberOffRows(rows);
		}

		/// <summary>
		/// Recurses through each row's child collection. A null collection ends that branch.
		/// </summary>
		private void ClearRowNumberOffRows(RowsCollection rc)
		{
			if(rc == null)
				return;
			rc.CurrentRowNumber = 0;
			foreach(UltraGridRow row in rc)
			{
				ClearRowNumberOffRows(row.rows);
			}
		}
		/// <summary>
		/// current row number tracked internally
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal long CurrentRowNumber
		{
			get
			{
				return this.currentRowNumber;
			}
			set
			{
				this.currentRowNumber = value;
			}
		}
		#endregion AllowRowNumbering Property

		#region AllowUpdateDefault Property

		/// <summary>
		/// Determines default ability to allow changing cells. For some colums only certain column content can be allowed to change by setting AllowUpdate on Column level
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_AllowUpdateDefault")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AllowUpdate.No)]
		public AllowUpdate AllowUpdateDefault
		{
			get
			{
				object o = ViewState["AllowUpdateDefault"];
				if (o != null) return (AllowUpdate)o;
				else return AllowUpdate.No;
			}
			// A read-only layout refuses Yes and RowTemplateOnly without an error, and keeps its
			// previous value.
			set
			{
				// a read only grid does not allow updating to be switched on
				if( this.ReadOnly!=ReadOnly.NotSet && (value==AllowUpdate.Yes || value==AllowUpdate.RowTemplateOnly))
					return;

				ViewState["AllowUpdateDefault"] = value;
			}
		}
		#endregion AllowUpdateDefault Property

		#region AllowColSizingDefault Property

		/// <summary>
		/// AllowColSizing determines default if columns can be resized or fixed when more data are to be loaded for this column
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_AllowColSizingDefault")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AllowSizing.Fixed)]
		public AllowSizing AllowColSizingDefault
		{
			get
			{
				object o = ViewState["AllowColSizingDefault"];
				if (o != null) return (AllowSizing)o;
				else return AllowSizing.Fixed;
			}
			set
			{
				ViewState["AllowColSizingDefault"] = value;
			}
		}
		#endregion AllowColSizingDefault Property
		
		#region RowSizingDefault Property

		/// <summary>
		/// AllowRowSizing determines default if rows can be resized or fixed when row gets new row (scrolled or sorted)
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_RowSizingDefault")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AllowSizing.Fixed)]
		public AllowSizing RowSizingDefault
		{
			get
			{
				object o = ViewState["RowSizingDefault"];
				if (o != null) return (AllowSizing)o;
				else return AllowSizing.Fixed;
			}
			set
			{
				ViewState["RowSizingDefault"] = value;
			}
		}
		#endregion RowSizingDefault Property

		#region ColWidthDefault Property

		/// <summary>
		/// ColWidthDefault determines default columns width. Should be set only for fixed size grids
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_ColWidthDefault")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true), DefaultValue(typeof(Unit),"100px")]
		public Unit ColWidthDefault
		{
			get
			{
				object o = ViewState["ColWidthDefault"];
				if (o != null) return (Unit)o;
				else return new Unit("100px");
			}
			set
			{
				ViewState["ColWidthDefault"] = value;
			}
		}
		#endregion ColWidthDefault Property

		#region Has Default Style Functions

		/// <summary>
		/// Checks if the style is set for the row alternate
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowAlternateStyleDefault
		{
			// The Has properties test the fields directly, so callers can check for a style
			// without creating an empty one.
			get
			{
				if (rowAlternateStyleDefault == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// Checks if the style is set for the selected headers
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedHeaderStyleDefault
		{
			get
			{
				if (selectedHeaderStyleDefault == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// Checks if the style is set for thwe row selectors
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowSelectorStyleDefault
		{
			get
			{
				if (rowSelectorStyleDefault == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// Checks if the style is set for the edit cells
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasEditCellStyleDefault
		{
			get
			{
				if (editCellStyleDefault == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// Checks if the style is set for the frame
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFrameStyle
		{
			get
			{
				if (frameStyle == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// Checks if the style is set for thge headers.
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderStyleDefault
		{
			get
			{
				if (headerStyleDefault == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// Checks if the style is set for the footer
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFooterStyleDefault
		{
			get
			{
				if (footerStyleDefault == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// Checks if the style is set for the rows
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowStyleDefault
		{
			get
			{
				if (rowStyleDefault == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// Checks if the style is set for the row exp areas
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowExpAreaStyleDefault
		{
			get
			{
				if (rowExpAreaStyleDefault == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// Checks if the style is set for the selected rows.
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedRowStyleDefault
		{
			get
			{
				if (selectedRowStyleDefault == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// Checks if the style is set for the group by rows
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasGroupByRowStyleDefault
		{
			get
			{
				if (groupByRowStyleDefault == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// Checks if the style is set for the selected group by rows
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedGroupByRowStyleDefault
		{
			get
			{
				if (selectedGroupByRowStyleDefault == null) return false;
				else return true;
			}
		}
		#endregion Has Style Functions

		#region NullTextDefault Property

		/// <summary>
		/// Property determines the value that is displayed in place of a cell with null value
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_NullTextDefault")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true),DefaultValue(nullTextDefault)]
		public string NullTextDefault
		{
			get
			{
				object o = ViewState["NullTextDefault"];
				if (o != null) return (string)o;
				else return nullTextDefault;
			}
			set
			{
				ViewState["NullTextDefault"] = value;
			}
		}
		#endregion NullTextDefault Property

		#region RowHeightDefault Property

		/// <summary>
		/// Setting default row height. WHen row is set to become bigger for the content verapping this value then the new height is admitted.
		/// </summary>
		[DefaultValue(typeof(Unit),"")]
		[LocalizedDescription("LD_UltraGridLayout_P_RowHeightDefault")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public Unit RowHeightDefault
		{
			get
			{
				object o = ViewState["RowHeightDefault"];
				if (o != null) return (Unit)o;
				else return Unit.Empty;
			}
			set
			{
				ViewState["RowHeightDefault"] = value;
			}
		}
		#endregion RowHeightDefault Property
		
		#region IndentationTypeDefault Property

		/// <summary>
		/// IndentationDefault determines default way how the child rows are rendered under 
		/// parent rows. The options are indentation of continuos expansion area between parent rows
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_IndentationType")]
		[LocalizedCategory("LC_Behavior"),NotifyParentProperty(true)]
		[DefaultValue(IndentationType.Indented)]
		public IndentationType IndentationTypeDefault
		{
			get
			{
				object o = ViewState["IndentationTypeDefault"];
				if (o != null) return (IndentationType)o;
				else return IndentationType.Indented;
			}
			set
			{
				ViewState["IndentationTypeDefault"] = value;
			}
		}
		#endregion IndentationTypeDefault Property
		
		#region TableLayout Property

		/// <summary>
		/// TableLayout determines default way how the columns can be sized
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_TableLayout")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.TableLayout.Auto)]
		public TableLayout TableLayout
		{
			get
			{
				object o = ViewState["TableLayout"];
				if (o != null) return (TableLayout)o;
				else return TableLayout.Auto;
			}
			set
			{
				// Per C# precedence this reads (no stationary margins and no fixed headers) or
				// value is Fixed. Fixed is always stored. Any other layout is stored only when
				// neither stationary margins nor fixed headers are on.
				if(this.StationaryMargins == global::Infragistics.WebUI.UltraWebGrid.StationaryMargins.No	&& !UseFixedHeaders || value == global::Infragistics.WebUI.UltraWebGrid.TableLayout.Fixed)
				{
					ViewState["TableLayout"] = value;
				}
				else
				{
					if(StationaryMargins != global::Infragistics.WebUI.UltraWebGrid.StationaryMargins.No || UseFixedHeaders)
					{
						// A refused value is dropped without an exception. Only at design time is
						// the user told, through a message box.
						if(Grid.IsDesign) 
						{
							System.Windows.Forms.MessageBox.Show(SR.GetString("TableLayoutFixedHeadersNoAuto"),SR.GetString("MBUltraWebGrid"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
						}
					}
				}
			}
		}
		#endregion TableLayout Property

		#region Tag Property

		/// <summary>
		/// Puts a user defined object to hold some state about layout
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object Tag
		{
			get
			{
				object o = ViewState["Tag"];
				if (o != null) return o;
				else return null;
			}
			set
			{
				ViewState["Tag"] = value;
			}
		}
		#endregion Tag Property

		#region ViewType Property

		/// <summary>
		/// ViewType determines different representations of the data eg. flat when sorting results to display plain table tag row headers, hierarchy - show hierarchical data with expandable borders and Outlook group by view - group by one column.
		/// Changes of the view will clear all events bountig to rows or columns.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.ViewType.Flat)]
		[LocalizedDescription("LD_UltraGridLayout_P_ViewType")]
		public ViewType ViewType
		{
			get
			{
				object o = ViewState["ViewType"];
				if (o != null) return (ViewType)o;
				else return ViewType.Flat;
			}
			set
			{
				// A read-only grid refuses OutlookGroupBy, and the stored view type stays
				// unchanged.
				if(this.ReadOnly == global::Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet || value !=  global::Infragistics.WebUI.UltraWebGrid.ViewType.OutlookGroupBy)
				{	
					// Leaving OutlookGroupBy ungroups the grouped columns of every band, so no
					// band keeps group-by columns under a flat or hierarchical view.
					if(this.ViewType == global::Infragistics.WebUI.UltraWebGrid.ViewType.OutlookGroupBy && value != global::Infragistics.WebUI.UltraWebGrid.ViewType.OutlookGroupBy)
					{
						for( int i = 0; i < Bands.Count ; i++)
						{
							// The loop relies on clearing IsGroupByColumn taking the column out of
							// the front of SortedColumns. The next grouped column then moves to
							// index 0.
							while(Bands[i].SortedColumns.Count > 0 && Bands[i].SortedColumns[0].IsGroupByColumn)
							{
								(Bands[i].SortedColumns[0]).IsGroupByColumn=false;  // removes the column from the group by columns
							}
						}
					}
					ViewState["ViewType"] = value;
				}
			}
		}
		#endregion ViewType Property
		
		#region RowSelectorsDefault Property

		/// <summary>
		/// RowSelectorsDefault determines default visibility of row selectors that are located on left side of the grid
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_RowSelectorsDefault")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true),DefaultValue(RowSelectors.Yes)]
		public RowSelectors RowSelectorsDefault
		{
			get
			{
				object o = ViewState["RowSelectorsDefault"];
				if (o != null) return (RowSelectors)o;
				else return RowSelectors.Yes;
			}
			set
			{
				ViewState["RowSelectorsDefault"] = value;
			}
		}
		#endregion RowSelectorsDefault Property

		#region CellClickActionDefault Property

		/// <summary>
		/// Action that is performed when cell is clicked. This action can be edit cell or select row.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_CellClickActionDefault")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(CellClickAction),"CellSelect")]
		public CellClickAction CellClickActionDefault
		{
			get
			{
				object o = ViewState["CellClickActionDefault"];
				if (o != null) return (CellClickAction)o;
				else return CellClickAction.CellSelect;
			}
			set
			{
				ViewState["CellClickActionDefault"] = value;
			}
		}
		#endregion CellClickActionDefault Property

		#region Grid prop

		/// <summary>
		/// Reference to the grid object - IDE only
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]	
		public UltraWebGrid Grid
		{
			get
			{
				return this.grid;
			}
			set
			{
				this.grid = value;
			}
		}
		#endregion Grid prop

		#region ColFootersVisibleDefault Property

		/// <summary>
		/// This property determines if footers are visible. 
		/// </summary>

		[LocalizedDescription("LD_UltraGridLayout_P_ColFootersVisibleDefault")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true),DefaultValue(typeof(ShowMarginInfo),"No")]
		public ShowMarginInfo ColFootersVisibleDefault
		{
			get
			{
				object o = ViewState["ColFootersVisibleDefault"];
				if (o != null) return (ShowMarginInfo)o;
				else return ShowMarginInfo.No;
			}
			set
			{
				ViewState["ColFootersVisibleDefault"] = value;
			}
		}
		#endregion ColFootersVisibleDefault Property

		#region ColHeadersVisibleDefault Property

		/// <summary>
		/// This property determines if headers are visible. In oreder for headers to be displayed the column needs to have Header property set.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_ColHeadersVisibleDefault")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true),DefaultValue(typeof(ShowMarginInfo),"Yes")]
		public ShowMarginInfo ColHeadersVisibleDefault
		{
			get
			{
				object o = ViewState["ColHeadersVisibleDefault"];
				if (o != null) return (ShowMarginInfo)o;
				else return ShowMarginInfo.Yes;
			}
			set
			{
				ViewState["ColHeadersVisibleDefault"] = value;
			}
		}
		#endregion ColHeadersVisibleDefault Property

		#region Position prop

		/// <summary>
		/// Absolute position determined from the Js hash table received in the form
		/// </summary>
		[Browsable(false)]
		internal string Position
		{
			get{return this.position;}
			set{this.position = value;}
		}
		#endregion Position prop
		
		#region Left prop

		/// <summary>
		/// Horiz position in the frame type of grid determined from the Js hash table received in the form
		/// </summary>
		[Browsable(false)]
		internal string Left
		{
			get{return this.left;}
			set{this.left = value;}
		}
		#endregion Left prop

		#region Top prop

		/// <summary>
		/// Vert position in the frame type of grid determined from the Js hash table received in the form
		/// </summary>
		[Browsable(false)]
		internal string Top
		{
			get{return this.top;}
			set{this.top = value;}
		}
		#endregion Top prop

		#region SelectedRows prop

		/// <summary>
		/// List of currently selected rows
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SelectedRowsCollection SelectedRows
		{
			get{return this.selectedRows;}
		}
		#endregion SelectedRows prop

		#region SelectedCells prop

		/// <summary>
		/// List of currently selected cells
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SelectedCellsCollection SelectedCells
		{
			get{return this.selectedCells;}
		}
		#endregion SelectedCells prop

		#region SelectedColumns prop

		/// <summary>
		/// List of currently selected columns
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SelectedColsCollection SelectedColumns
		{
			get{return this.selectedColumns;}
		}
		#endregion SelectedColumns prop

		#region GroupByBox prop

		/// <summary>
		/// Represents group by box properties
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),PersistenceMode(PersistenceMode.InnerProperty),TypeConverter(typeof(ExpandableObjectConverter)),LocalizedDescription("LD_UltraGridLayout_P_GroupByBox")]
		[NotifyParentProperty(true),LocalizedCategory("LC_Appearance")]
		public GroupByBox GroupByBox
		{
			get {return this.groupByBox;}
		}

		internal void setGroupByBox(GroupByBox gbb)
		{
			this.groupByBox = gbb;
		}
		#endregion GroupByBox prop

		#region EnableInternalRowsManagement prop

		/// <summary>
		/// When set to true, the UltraWebGrid will store all rows in internal collections to assure that no rows are lost.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_EnableInternalRowsManagement")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool EnableInternalRowsManagement
		{
			get
			{
				object o = ViewState["EnableInternalRowsManagement"];
				return (o == null) ? false : (bool)o;
			}
			set
			{
				ViewState["EnableInternalRowsManagement"] = value;
			}
		}
		#endregion EnableInternalRowsManagement prop

		#region AllowColumnMovingDefault prop

		/// <summary>
		/// Determines the default value of the AllowColumnMove property for all columns. This 
		/// property determines if the end user can move a column interactively and, if so, what
		/// happens to the column.  Valid enumeration values are None, OnClient and WithinGroup.  The default is None which does 
		/// not allow columns to be moved.  OnClient is a new value that may be assigned which enables the end user 
		/// to moved the column within the context of the entire grid.  WithinGroup restricts column movement to the
		/// context of the column group.  The new value OnClient requires the newest browsers to work.  
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(AllowColumnMoving.None)]
		[LocalizedDescription("LD_UltraGridLayout_P_AllowColumnMoveDefault1")]
		public AllowColumnMoving AllowColumnMovingDefault
		{
			get
			{
				object o = ViewState["AllowColumnMovingDefault"];
				if (o != null) return (AllowColumnMoving)o;
				else return AllowColumnMoving.None;
			}
			set
			{
				// OnClient is accepted only at the Xml browser level. Without a grid the value is
				// stored unchecked.
				if(value == AllowColumnMoving.OnClient && 
					this.Grid != null &&
					this.Grid.Browser != BrowserLevel.Xml)
					return;
				ViewState["AllowColumnMovingDefault"] = value;
			}
		}
		#endregion AllowColumnMovingDefault prop
		
		#region HeaderClickActionDefault Property

		/// <summary>
		/// Action that is performed when header is clicked. This action can be edit cell or select row.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_HeaderClickActionDefault")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(HeaderClickAction),"Select")]
		public HeaderClickAction HeaderClickActionDefault
		{
			get
			{
				object o = ViewState["HeaderClickActionDefault"];
				if (o != null) return (HeaderClickAction)o;
				else return HeaderClickAction.Select;
			}
			set
			{
				ViewState["HeaderClickActionDefault"] = value;
			}
		}
		#endregion HeaderClickActionDefault Property

		#region AddNewBox prop

		/// <summary>
		/// Represents AddNewBox properties (only in hierarchical view)
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_AddNewBox")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),TypeConverter(typeof(ExpandableObjectConverter)),PersistenceMode(PersistenceMode.InnerProperty),NotifyParentProperty(true)]
		public AddNewBox AddNewBox
		{
			get 
			{
				if(this.addNewBox == null)
				{
					this.addNewBox = new AddNewBox();
					// The box is given its back-reference before tracking starts, so it is
					// attached to this layout from the moment it exists.
					addNewBox.lo = this;
					if (IsTrackingViewState) ((IStateManager)this.addNewBox).TrackViewState();
				}
				return addNewBox;
			}
		}

		internal void setAddNewBox(AddNewBox anb)
		{
			this.addNewBox = anb;
		}
		#endregion AddNewBox prop

		#region ActivationObject prop

		/// <summary>
		/// Represents ActivationObject properties
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty),TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),LocalizedDescription("LD_UltraGridLayout_P_ActivationObject")]
		[NotifyParentProperty(true), LocalizedCategory("LC_Appearance")]
		public ActivationObject ActivationObject
		{
			get 
			{
				if(this.activationObject == null)
				{
					this.activationObject = new ActivationObject();
					if (IsTrackingViewState) ((IStateManager)this.activationObject).TrackViewState();
				}
				return activationObject;
			}
		}

		internal void setActivationObject(ActivationObject ao)
		{
			this.activationObject = ao;
		}
		#endregion ActivationObject prop

		#region HasAddNewBox prop

		/// <summary>
		/// True if IsAddNewBox visible - used in designer
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public bool HasAddNewBox
		{
			get	{ return ! (this.addNewBox == null); }
		}
		#endregion HasAddNewBox prop

		#region HasAddNewRow prop

		/// <summary>
		/// Checks if the style is set for the add new row
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool HasAddNewRow
		{
			get
			{
				return ! (this.addNewRow == null);
			}
		}
		#endregion HasAddNewRow prop

		#region HasActivationObject prop

		/// <summary>
		/// True if ActivationObject used in designer (to store styles) even when the settings are the same as defaults
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActivationObject
		{
			get	{ return ! (this.activationObject == null); }
		}
		#endregion HasActivationObject prop

		#region CompactRendering prop

		/// <summary>
		/// Property defining if unused document objects are not to be rendered as empty divisions. Setting false is ok only for simple layout.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_CompactRendering")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true),DefaultValue(true)]
		public bool CompactRendering
		{
			get
			{
				object o = ViewState["CompactRendering"];
				return o == null ? true : (bool)o;
			}
			set
			{
				ViewState["CompactRendering"] = value;
			}
		}
		#endregion CompactRendering prop

		#region DefaultCentury prop

		/// <summary>
		/// This property represents the default century which applies when converting a 2-character year and the DateTime.Parse/ParseExact
		/// is in use.  The default value is 1900.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_DefaultCentury")]
		[Category("Behavior")]
		[NotifyParentProperty(true),DefaultValue(defaultCentury)]
		public int DefaultCentury
		{
			get
			{
				object o = ViewState["DefaultCentury"];
				if (o != null) return (int)o;
				else return defaultCentury;
			}
			// Values that are negative or not whole centuries are ignored without an error.
			// Integer division drops the remainder: 1950 / 100 * 100 is 1900, which differs from
			// 1950, so 1950 is dropped, while 2000 is kept.
			set
			{
				// only non negative whole centuries are accepted
				if(value >= 0 && value/100*100 == value)
					ViewState["DefaultCentury"] = value;
			}
		}
		#endregion DefaultCentury prop

		#region StationaryView prop

		/// <summary>
		/// StationaryView determines types of margins that will not scroll. There are three categories: row header on the left, headers on
		/// the top of the grid and footers on the bottom of the grid. Without settings this property to any value the grid scroll horizontally 
		/// if when not fit to the horizontal page and vertically when not all rows can be shown on the browser page.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_StationaryView")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.StationaryMargins.No)]
		[NotifyParentProperty(true)]
		public StationaryMargins StationaryMargins
		{
			get
			{
				object o = ViewState["StationaryMargins"];
				if (o != null) return (StationaryMargins)o;
				else return StationaryMargins.No;
			}
			set
			{
				// Stored first, so the TableLayout setter already sees the new margins. Any value
				// other than No forces TableLayout to Fixed, which that setter always accepts.
				ViewState["StationaryMargins"] = value;
				if(value != global::Infragistics.WebUI.UltraWebGrid.StationaryMargins.No)
					TableLayout = global::Infragistics.WebUI.UltraWebGrid.TableLayout.Fixed;
			}
		}
		#endregion StationaryView prop

		#region ReadOnly prop

		/// <summary>
		/// ReadOnly determines type of safe view. There are four categories: full view where all
		/// content can be changed, read only where nothing can be changed, no headers - where changes are possible but headers are not displayed and read only without headers combining both outer restrictions.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_ReadOnly")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet)]
		public ReadOnly ReadOnly
		{
			get
			{
				object o = ViewState["ReadOnly"];
				if (o != null) return (ReadOnly)o;
				else return ReadOnly.NotSet;
			}
			set
			{
				// Stored before the cascade below, so the LoadOnDemand, ViewType and
				// AllowUpdateDefault setters already see the grid as read only. Each value they
				// are given is one those setters accept in that state.
				ViewState["ReadOnly"] = value;
				if(value!=ReadOnly.NotSet)
				{
					// leave the Xml browser level which is not used for read only grids
					if(this.Grid != null && this.Grid.Browser == BrowserLevel.Xml)
					{
						// switch to automatic browser detection mode (i.e. down level pages)
						this.Grid.Browser = BrowserLevel.Auto;
						ViewState["ReadOnly"] = value;
					}

					// Each cascaded value is set only when it differs from the target value, which
					// avoids needless writes to view state.
					if(this.LoadOnDemand != global::Infragistics.WebUI.UltraWebGrid.LoadOnDemand.NotSet )
						this.LoadOnDemand = global::Infragistics.WebUI.UltraWebGrid.LoadOnDemand.NotSet;
					if( this.ViewType == global::Infragistics.WebUI.UltraWebGrid.ViewType.OutlookGroupBy)
						this.ViewType = global::Infragistics.WebUI.UltraWebGrid.ViewType.Hierarchical;
					if(this.AllowUpdateDefault == AllowUpdate.Yes || this.AllowUpdateDefault == AllowUpdate.RowTemplateOnly)
						this.AllowUpdateDefault = AllowUpdate.No;
					// Reading AddNewBox and AddNewRowDefault here creates them if they do not
					// exist yet.
					if( ! this.AddNewBox.Hidden )
						this.AddNewBox.Hidden = true;
					if( this.AddNewRowDefault.Visible == AddNewRowVisible.Yes )
						this.AddNewRowDefault.Visible = AddNewRowVisible.No;

					// Bands and columns that allow updating or show the add-new row are set to
					// NotSet rather than to No.
					for( int i = 0; i < Bands.Count ; i++)
					{
						if(Bands[i].AllowUpdate == AllowUpdate.Yes || Bands[i].AllowUpdate == AllowUpdate.RowTemplateOnly)
							Bands[i].AllowUpdate = AllowUpdate.NotSet;
						if( Bands[i].AddNewRow.Visible == AddNewRowVisible.Yes )
							Bands[i].AddNewRow.Visible = AddNewRowVisible.NotSet;

						for( int j = 0; j < Bands[i].Columns.Count; j++)
						{
							if(Bands[i].Columns[j].AllowUpdate == AllowUpdate.Yes || Bands[i].Columns[j].AllowUpdate == AllowUpdate.RowTemplateOnly)
								Bands[i].Columns[j].AllowUpdate = AllowUpdate.NotSet;
						}
					}
				}
			}
		}
		#endregion ReadOnly prop

		#region BorderCollapseDefault Property

		/// <summary>
		/// This property defines whenether the borders are to be collapsed due to five viewing reasons like FrameStyle, GridLinesDefault, ViewType...
		/// </summary>
		[DefaultValue(BorderCollapse.Collapse)]
		[LocalizedDescription("LD_UltraGridLayout_P_BorderCollapseDefault")]
		[LocalizedCategory("LC_Appearance"),
		NotifyParentProperty(true)]
		public BorderCollapse BorderCollapseDefault
		{
			get
			{
				object o = ViewState["BorderCollapseDefault"];
				if (o != null) return (BorderCollapse)o;
				else return BorderCollapse.Collapse;
			}
			set
			{
				// With fixed headers on, any value is stored as Separate. UseFixedHeaders also
				// sets Separate itself when turned on.
				if(this.UseFixedHeaders)
				{
					ViewState["BorderCollapseDefault"] = BorderCollapse.Separate;
				}
				else
				{
					ViewState["BorderCollapseDefault"] = value;
				}
			}
		}
		#endregion BorderCollapseDefault Property

		#region RowExpAreaStyleDefault prop

		// Row Expansion Area Style Category
		/// <summary>
		/// RowExpAreaStyle used to set default look for row area for expanding rows with child rows
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_RowExpAreaStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[DefaultValue(null),NotifyParentProperty(true),PersistenceMode(PersistenceMode.InnerProperty),Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		public GridItemStyle RowExpAreaStyleDefault
		{
			get
			{
				if(rowExpAreaStyleDefault==null)
					rowExpAreaStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return rowExpAreaStyleDefault;
			}
			set
			{
				rowExpAreaStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}

		/// <summary>
		/// Readonly property returns at runtime the RowExpAreaStyle merged with other defaults
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowExpAreaStyleMerged
		{
			get
			{
				if (rowExpAreaStyleMerged == null)
				{
					rowExpAreaStyleMerged = new GridItemStyle(Grid);
					if (this.HasRowExpAreaStyleDefault)
						rowExpAreaStyleMerged.CopyFrom(RowExpAreaStyleDefault);
					if(this.MergeStyles)
					{
						rowExpAreaStyleMerged.MergeWith(HeaderStyleMerged,"background;padding");
					}
					// This widening runs whether or not MergeStyles is on. The left padding grows
					// by the header's left border width, taken from border details when set,
					// otherwise from the header's general border width.
					if( this.HeaderStyleMerged.HasBorderDetails && !this.HeaderStyleMerged.BorderDetails.WidthLeft.IsEmpty )
					{
						// this determines the space added for bigger borders of the header 
						if( rowExpAreaStyleMerged.Padding.Left.IsEmpty )
							rowExpAreaStyleMerged.Padding.Left = this.HeaderStyleMerged.BorderDetails.WidthLeft;
						else
							rowExpAreaStyleMerged.Padding.Left = (Unit)(int)(rowExpAreaStyleMerged.Padding.Left.Value + this.HeaderStyleMerged.BorderDetails.WidthLeft.Value);
					}
					else if( !this.HeaderStyleMerged.BorderWidth.IsEmpty )
					{
						// this determines the space added for bigger borders of the header 
						if( rowExpAreaStyleMerged.Padding.Left.IsEmpty )
							rowExpAreaStyleMerged.Padding.Left = this.HeaderStyleMerged.BorderWidth;
						else
							rowExpAreaStyleMerged.Padding.Left = (Unit)(int)(rowExpAreaStyleMerged.Padding.Left.Value + this.HeaderStyleMerged.BorderWidth.Value);
					}

					// The right side follows the same rule as the left, using the header's right
					// border width.
					if( this.HeaderStyleMerged.HasBorderDetails && !this.HeaderStyleMerged.BorderDetails.WidthRight.IsEmpty )
					{
						// this determines the space added for bigger borders of the header 
						if( rowExpAreaStyleMerged.Padding.Right.IsEmpty )
							rowExpAreaStyleMerged.Padding.Right = this.HeaderStyleMerged.BorderDetails.WidthRight;
						else
							rowExpAreaStyleMerged.Padding.Right = (Unit)(int)(rowExpAreaStyleMerged.Padding.Right.Value + this.HeaderStyleMerged.BorderDetails.WidthRight.Value);
					}
					else if( !this.HeaderStyleMerged.BorderWidth.IsEmpty )
					{
						// this determines the space added for bigger borders of the header 
						if( rowExpAreaStyleMerged.Padding.Right.IsEmpty )
							rowExpAreaStyleMerged.Padding.Right = this.HeaderStyleMerged.BorderWidth;
						else
							rowExpAreaStyleMerged.Padding.Right = (Unit)(int)(rowExpAreaStyleMerged.Padding.Right.Value + this.HeaderStyleMerged.BorderWidth.Value);
					}
				}
				return rowExpAreaStyleMerged;
			}
			set
			{
				rowExpAreaStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}
		#endregion RowExpAreaStyleDefault prop

		#region AutoGenerateColumns prop

		/// <summary>
		/// This property determines if Bands[0].Columns will be auto generated if they are not specified by the user. Those vcolumns are added after containing program filling the grid with data. Autogenerated properties are set tot he same properties of the specified columns if they are given.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[NotifyParentProperty(true),DefaultValue(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_AutoGenerateColumns")]
		public bool AutoGenerateColumns
		{
			get
			{
				object o = ViewState["AutoGenerateColumns"];
				return o == null ? true : (bool)o;
			}
			set
			{
				ViewState["AutoGenerateColumns"] = value;
			}
		}
		#endregion AutoGenerateColumns prop

		#region LoadOnDemand prop

		/// <summary>
		/// LoadOnDemand determines if the rows and columns are load from server to client maschine. 
		/// </summary>

		[LocalizedDescription("LD_UltraGridLayout_P_LoadOnDemand")]
		[LocalizedCategory("LC_Behavior"),NotifyParentProperty(true),DefaultValue(global::Infragistics.WebUI.UltraWebGrid.LoadOnDemand.NotSet)]
		public LoadOnDemand LoadOnDemand
		{
			get
			{
				object o = ViewState["LoadOnDemand"];
				if (o != null) return (LoadOnDemand)o;
				else return LoadOnDemand.NotSet;
			}
			set
			{
				// A read-only layout accepts only NotSet. Xml is further refused unless the grid
				// is at the Xml browser level, and stored unchecked when there is no grid.
				if((this.ReadOnly==ReadOnly.NotSet||value==LoadOnDemand.NotSet) )
				{
					// don't allow the Xml/v3 load on demand type if not in the browser level is not set to xml (v3) mode
					if(value == LoadOnDemand.Xml
						&& this.Grid != null 
						&& this.Grid.Browser != BrowserLevel.Xml)
						return;

					ViewState["LoadOnDemand"] = value;
				}
			}
		}
		#endregion LoadOnDemand prop

		#region ScrollBar prop

		/// <summary>
		/// ScrollBar determines the design time or runtime options from the list:
		/// Hidden - scroll bars cannot be displayed
		/// Visible - scroll bar are allways displayed
		/// Auto - shown only when there is something to be scrolled in the grid
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_ScrollBar")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true),DefaultValue(global::Infragistics.WebUI.UltraWebGrid.ScrollBar.Auto)]
		public ScrollBar ScrollBar
		{
			get
			{
				object o = ViewState["ScrollBar"];
				if (o != null) return (ScrollBar)o;
				else return ScrollBar.Auto;
			}
			set
			{
				ViewState["ScrollBar"] = value;
			}
		}
		#endregion ScrollBar prop

		#region ScrollBarView prop

		/// <summary>
		/// ScrollBar determines the at the beginning only: 
		/// Horizontal - only horizontal bar
		/// Vertical - only vertical bar
		/// Both - both visible when needed
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_ScrollBarView")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true),DefaultValue(global::Infragistics.WebUI.UltraWebGrid.ScrollBarView.Both)]
		public ScrollBarView ScrollBarView
		{
			get
			{
				object o = ViewState["ScrollBarView"];
				if (o != null) return (ScrollBarView)o;
				else return ScrollBarView.Both;
			}
			set
			{
				ViewState["ScrollBarView"] = value;
			}
		}
		#endregion ScrollBarView prop

		#region NoDataMessage prop

		/// <summary>
		/// Text Message to display when a band has no columns defined...
		/// </summary>
		[DefaultValue(noDataMessage)]
		[LocalizedDescription("LD_UltraGridLayout_P_NoDataMessage")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public string NoDataMessage
		{
			get
			{
				object o = ViewState["NoDataMessage"];
				if (o != null) return (string)o;
				else return noDataMessage;
			}
			set
			{
				ViewState["NoDataMessage"] = value;
			}
		}
		#endregion NoDataMessage prop

		#region HasStrings prop

		/// <summary>
		/// True if Strings property set and Umportant information to be serialized
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public bool HasStrings
		{
			get	{ return ! (this.strings == null); }
		}
		#endregion HasStrings

		#region Strings prop

		/// <summary>
		/// Object represents all the strings used in UltraWebGrid
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),TypeConverter(typeof(ExpandableObjectConverter)),PersistenceMode(PersistenceMode.InnerProperty), LocalizedDescription("LD_UltraGridLayout_P_Strings")]
		[NotifyParentProperty(true),LocalizedCategory("LC_Appearance")]
		public Strings Strings
		{
			get {
				if(this.strings == null) 
				{
					this.strings = new Strings();
					strings.lo = this;
					if (IsTrackingViewState) ((IStateManager)strings).TrackViewState();
				}
				return strings;
			}
			set { strings = value; }
		}
		#endregion Strings prop

		#region Section508Complaint Property

		/// <summary>
		/// Property allows the grid section508 accessibilty friendly renderings
		/// </summary>
		[Obsolete("This property is incorrectly named and marked obsolete.  Please use Section508Compliant instead.")]
		[DefaultValue(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Section508Complaint
		{
			get
			{
				// Both names read and write the same state key, so either one changes the other.
				return this.Section508Compliant;
			}
			set
			{
				this.Section508Compliant = value;
			}
		}
		#endregion Section508Complaint Property


		#region Section508Compliant Property

		/// <summary>
		/// Property allows the grid section508 accessibilty friendly renderings
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_Section508Compliant")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true),DefaultValue(false)]
		public bool Section508Compliant
		{
			get
			{
				object o = ViewState["Section508Compliant"];
				return (o != null && (bool)o);
			}
			set
			{
				ViewState["Section508Compliant"] = value;
			}
		}
		#endregion Section508Compliant Property

		#region TabDirection Property

		/// <summary>
		/// Determines the direction of tabbing through the cells
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_TabDirection")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.TabDirection.LeftToRight)]
		public TabDirection TabDirection
		{
			get
			{
				object o = ViewState["TabDirection"];
				if (o != null) return (TabDirection)o;
				else return TabDirection.LeftToRight;
			}
			set
			{
				ViewState["TabDirection"] = value;
			}
		}
		#endregion TabDirection Property

		#region StateChanges prop

		/// <summary>
		/// Object used to track changes in UltraWebGrid view that need to be handled in server events
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StateChanges StateChanges
		{
			get
			{
				if(stateChanges == null ) 
				{
					// This object is created on first read and is not saved, loaded or tracked
					// with view state.
					stateChanges = new StateChanges();
				}
				return stateChanges;
			}
		}
		#endregion StateChanges prop

		
		#region ScrollTop prop

		/// <summary>
		/// Vert position in the frame type of grid determined from the Js hash table received in the form
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ScrollTop
		{
			get
			{
				return scrollTop;
			}
			set
			{
				scrollTop = value;
			}
		}
		#endregion ScrollTop prop

		#region ScrollLeft prop

		/// <summary>
		/// Horiz position in the frame type of grid determined from the Js hash table received in the form
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ScrollLeft
		{
			get
			{
				return scrollLeft;
			}
			set
			{
				scrollLeft = value;
			}
		}
		#endregion ScrollLeft prop
		
		#region UseFixedHeaders Property

		/// <summary>
		/// This property allows the grid section508 accessibilty friendly renderings and header renderings for browsers and client OSs that don't support Dynamic HTML.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_UseFixedHeaders")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool UseFixedHeaders
		{
			get
			{
				object o = ViewState["UseFixedHeaders"];
				return o != null && (bool)o;
			}
			set
			{
				ViewState["UseFixedHeaders"] = value;
				// Turning fixed headers on changes other settings as well: TableLayout becomes
				// Fixed and BorderCollapseDefault becomes Separate. Turning them off restores
				// neither value.
				if (value == true)
				{
					if(this.TableLayout != global::Infragistics.WebUI.UltraWebGrid.TableLayout.Fixed)
					{
						this.TableLayout = global::Infragistics.WebUI.UltraWebGrid.TableLayout.Fixed;
					}
					if(this.BorderCollapseDefault != BorderCollapse.Separate)
					{
						this.BorderCollapseDefault = global::Infragistics.WebUI.UltraWebGrid.BorderCollapse.Separate;
					}
					
					// Bands that explicitly collapse borders are set to NotSet, so none of them
					// keeps Collapse while fixed headers are on.
					for(int i = 0;i < this.Bands.Count;i++ )
					{
						UltraGridBand b = this.Bands[i];
						if(b.BorderCollapse == global::Infragistics.WebUI.UltraWebGrid.BorderCollapse.Collapse)
							b.BorderCollapse = BorderCollapse.NotSet;
					}
				}
			}
		}
		#endregion UseFixedHeaders Property

		#region FixedHeaderIndicatorDefault Property

		/// <summary>
		/// Determines the default style for rendering the indicator in the headers that shows the fixed header state of the header
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_FixedHeaderIndicatorDefault")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(FixedHeaderIndicator),"None")]
		public FixedHeaderIndicator FixedHeaderIndicatorDefault
		{
			get
			{
				object o = ViewState["FixedHeaderIndicatorDefault"];
				if (o != null) return (FixedHeaderIndicator)o;
				else return FixedHeaderIndicator.None;
			}
			set
			{
				ViewState["FixedHeaderIndicatorDefault"] = value;
			}
		}
		#endregion FixedHeaderIndicatorDefault Property

		#region FixedCellStyleDefault prop

		/// <summary>
		/// CellStyleDefault used to set default cell look
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_FixedCellStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[DefaultValue(null),NotifyParentProperty(true),PersistenceMode(PersistenceMode.InnerProperty),Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		public GridItemStyle FixedCellStyleDefault
		{
			get
			{
				// When allowStyleCreation is false, the fixed style getters return null instead of
				// creating an empty style, so their callers must handle null.
				if(fixedCellStyleDefault==null && allowStyleCreation)
					fixedCellStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return fixedCellStyleDefault;
			}
			set
			{
				fixedCellStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}

		/// <summary>
		/// Readonly property returns at runtime the CellStyle merged with grid defaults
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FixedCellStyleMerged
		{
			get
			{
				if (fixedCellStyleMerged == null)
				{
					fixedCellStyleMerged = new GridItemStyle(Grid);
					if (this.HasFixedCellStyleDefault)
						fixedCellStyleMerged.CopyFrom(FixedCellStyleDefault);
					if(this.MergeStyles)
						fixedCellStyleMerged.MergeWith(this.RowStyleMerged);
				}
				return fixedCellStyleMerged;
			}
			set
			{
				fixedCellStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}
		#endregion FixedCellStyleDefault prop

		#region FixedHeaderStyleDefault prop

		/// <summary>
		/// FixedHeaderStyleDefault used to set default header look
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_FixedHeaderStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[DefaultValue(null),NotifyParentProperty(true),PersistenceMode(PersistenceMode.InnerProperty),Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		public GridItemStyle FixedHeaderStyleDefault
		{
			get
			{
				if(fixedHeaderStyleDefault==null && allowStyleCreation)
					fixedHeaderStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return fixedHeaderStyleDefault;
			}
			set
			{
				fixedHeaderStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}

		/// <summary>
		/// Readonly property returns at runtime the FixedHeaderStyle merged with grid defaults
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FixedHeaderStyleMerged
		{
			get
			{
				if (fixedHeaderStyleMerged == null)
				{
					// Fixed headers inherit from the merged header, and fixed footers in turn from
					// the merged fixed header.
					fixedHeaderStyleMerged = new GridItemStyle(Grid);
					if (this.HasFixedHeaderStyleDefault)
						fixedHeaderStyleMerged.CopyFrom(FixedHeaderStyleDefault);
					if(this.MergeStyles)
						fixedHeaderStyleMerged.MergeWith(this.HeaderStyleMerged);
				}
				return fixedHeaderStyleMerged;
			}
			set
			{
				fixedHeaderStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}
		#endregion FixedHeaderStyleDefault prop

		#region FixedFooterStyleDefault prop

		/// <summary>
		/// FixedFooterStyleDefault used to set default footer look
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_FixedFooterStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[DefaultValue(null),NotifyParentProperty(true),PersistenceMode(PersistenceMode.InnerProperty),Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		public GridItemStyle FixedFooterStyleDefault
		{
			get
			{
				if(fixedFooterStyleDefault==null && allowStyleCreation)
					fixedFooterStyleDefault = new GridItemStyle(IsTrackingViewState, Grid);
				return fixedFooterStyleDefault;
			}
			set
			{
				fixedFooterStyleDefault = value;
				if (value != null) value.Grid = Grid;
			}
		}

		/// <summary>
		/// Readonly property returns at runtime the FixedFooterStyle merged with grid defaults
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FixedFooterStyleMerged
		{
			get
			{
				if (fixedFooterStyleMerged == null)
				{
					fixedFooterStyleMerged = new GridItemStyle(Grid);
					if (this.HasFixedFooterStyleDefault)
						fixedFooterStyleMerged.CopyFrom(FixedFooterStyleDefault);
					if(this.MergeStyles)
						fixedFooterStyleMerged.MergeWith(this.FixedHeaderStyleMerged);
				}
				return fixedFooterStyleMerged;
			}
			set
			{
				fixedFooterStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}
		#endregion FixedFooterStyleDefault prop

		#region Has Defaults for Fixed Headers

		/// <summary>
		/// Checks if the style is set for the fixed cells
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFixedCellStyleDefault
		{
			get
			{
				if (fixedCellStyleDefault == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// Checks if the style is set for the fixed headers
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFixedHeaderStyleDefault
		{
			get
			{
				if (fixedHeaderStyleDefault == null) return false;
				else return true;
			}
		}

		/// <summary>
		/// Checks if the style is set for the fixed footers
		/// </summary>
		/// <returns></returns>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFixedFooterStyleDefault
		{
			get
			{
				if (fixedFooterStyleDefault == null) return false;
				else return true;
			}
		}
		#endregion Has Defaults for Fixed Headers
		
		#region FixedColumnScrollType prop

		/// <summary>
		/// Property determines if the negative scrolling is done by pixel level or by one column each time
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_FixedColumnScrollType")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(FixedColumnScrollType),"Pixel")]
		public FixedColumnScrollType FixedColumnScrollType
		{
			get
			{
				object o = ViewState["FixedColumnScrollType"];
				if (o != null) return (FixedColumnScrollType)o;
				else return FixedColumnScrollType.Pixel;
			}
			set
			{
				ViewState["FixedColumnScrollType"] = value;
			}
		}
		#endregion FixedColumnScrollType prop

		#region GroupByColumnsHiddenDefault Property

		/// <summary>
		/// If true, columns with the IsGrouppedByColumn property it set will not be displayed in the grid
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(GroupByColumnsHidden),"Yes")]
		[LocalizedDescription("LD_UltraGridLayout_P_GroupByColumnsHiddenDefault")]
		public GroupByColumnsHidden GroupByColumnsHiddenDefault
		{
			get
			{
				object o = ViewState["GroupByColumnsHiddenDefault"];
				if (o != null) return (GroupByColumnsHidden)o;
				else return GroupByColumnsHidden.Yes;
			}
			set
			{
				ViewState["GroupByColumnsHiddenDefault"] = value;
			}
		}
		#endregion GroupByColumnsHiddenDefault Property

		#region StationaryMarginsOutlookGroupBy Property

		/// <summary>
		/// Determines wether a cell in a OutlookGroupby enabled grid should be the width of the header(false) or the width of the markin (true)
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_StationaryMarginsOutlookGroupBy")]
		[DefaultValue(false)]
		public bool StationaryMarginsOutlookGroupBy
		{
			get
			{
				object o = ViewState["StationaryMarginsOutlookGroupBy"];
				return o != null && (bool)o;
			}
			set
			{
				ViewState["StationaryMarginsOutlookGroupBy"] = value;
			}
		}
		#endregion StationaryMarginsOutlookGroupBy Property

		#region AddNewRowDefault prop 

		/// <summary> 
		/// Object represents all theAddNewRow properties 
		/// </summary> 
		[LocalizedDescription("LD_UltraGridLayout_P_AddNewRowDefault")]
		[LocalizedCategory("LC_Behavior")]
		[PersistenceMode(PersistenceMode.InnerProperty)]  
		[DefaultValue(null)]  
		[NotifyParentProperty(true)]
		public AddNewRow AddNewRowDefault 
		{ 
			get 
			{ 
				if (addNewRow == null) 
				{ 
					addNewRow = new AddNewRow(); 
					// The add-new row defaults carry a back-reference to this layout, set at
					// creation.
					addNewRow.Layout = this; 
					if (IsTrackingViewState) ((IStateManager)addNewRow).TrackViewState();
				} 
				return addNewRow; 
			}
		} 
		#endregion AddNewRow defaults prop

		#region Load-save paths

		// subscribtion 1
		/// <summary>
		/// Loads the xml representation of the grid layout or just parts of it to current layout object
		/// </summary>
		/// <param name="xmlString">The string containing XML</param>
		public void LoadLayout(string xmlString)
		{
			// The string overloads take XML content, not a file name. All parts are read when no
			// flags are given.
			this.LoadLayout(xmlString, true, true, true, true);
		}

		// subscribtion 2
		/// <summary>
		/// Loads the xml representation of the grid layout or just parts of it to current layout object
		/// </summary>
		/// <param name="xmlString">The xml in string format that is to be read into an XmlReader</param>
		/// <param name="bReadStyles">Parameter determines whenether style information is to be read</param>
		/// <param name="bReadBehaviors">Parameter determines whenether behavior information is to be read</param>
		/// <param name="bReadColumns">Parameter determines whenether band columns properties are to be read</param>
		/// <param name="bReadData">Parameter determines whenether data are to be read</param>
		public void LoadLayout(string xmlString, bool bReadStyles, bool bReadBehaviors, bool bReadColumns, bool bReadData)
		{
			// set up xml reader in the format suitable for load
			XmlTextReader xmlReader = new XmlTextReader(xmlString, XmlNodeType.Document, null);
			// Clearing the resolver stops external DTDs and entities referenced by the loaded XML
			// from being fetched.
			xmlReader.XmlResolver = null;

			LoadLayout(xmlReader, bReadStyles, bReadBehaviors, bReadColumns, bReadData);

			xmlReader.Close();
		}

		//subscribtion 3
		/// <summary>
		/// Loads the xml representation of the grid layout or just parts of it to current layout object
		/// </summary>
		/// <param name="xmlReader">The XmlTextReader that contains the xml to be loaded</param>
		public void LoadLayout(XmlTextReader xmlReader)
		{
			LoadLayout(xmlReader, true, true, true, true);
		}

		//subscribtion 4
		/// <summary>
		/// Loads the xml representation of the grid layout or just parts of it to current layout object
		/// </summary>
		/// <param name="xmlReader">The XmlTextReader that contains the xml to be loaded</param>
		/// <param name="bReadStyles">Parameter determines whenether style information is to be read</param>
		/// <param name="bReadBehaviors">Parameter determines whenether behavior information is to be read</param>
		/// <param name="bReadColumns">Parameter determines whenether band columns properties are to be read</param>
		/// <param name="bReadData">Parameter determines whenether data are to be read</param>
		public void LoadLayout(XmlTextReader xmlReader, bool bReadStyles, bool bReadBehaviors, bool bReadColumns, bool bReadData)
		{
			XmlRead xmlRead = new XmlRead();
			xmlRead.LoadLayout(this, xmlReader, bReadStyles, bReadBehaviors, bReadColumns, bReadData);
		}

		// subscribtion 1
		/// <summary>
		/// Save all layout properties, styles, bands, columns and data to the file
		/// </summary>
		/// <param name="filename">Path to file on file system where layout is tried to be written (server file system for browser context or local file when writing in windows)</param>
		public void SaveLayout(string filename)
		{
			this.SaveLayout(filename, true, true, true, true);
		}

		// subscribtion 2
		/// <summary>
		/// Save layout properties, styles, bands, columns and/or data to the file
		/// </summary>
		/// <param name="filename">Path to file on file system where layout is tried to be written (server file system for browser context or local file when writing in windows)</param>
		/// <param name="bWriteStyles">Parameter determines whenether style information is to be written</param>
		/// <param name="bWriteBehaviors">Parameter determines whenether behavior information is to be written</param>
		/// <param name="bWriteColumns">Parameter determines whenether band columns properties are to be written</param>
		/// <param name="bWriteData">Parameter determines whenether data are to be written</param>
		public void SaveLayout(string filename, bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData)
		{
			// set up xml writer in the format suitable for save
			XmlTextWriter xmlWriter = new XmlTextWriter(filename, null);

			// XmlTextWriter creates the file, replacing any existing one. A null encoding writes
			// UTF-8.
			this.SaveLayout(xmlWriter, bWriteStyles, bWriteBehaviors, bWriteColumns, bWriteData);

			xmlWriter.Close();
		}

		// subscribtion 3
		/// <summary>
		/// Allows saving all layout properties to the file
		/// This overload of the method saves all layout information
		/// </summary>
		public string SaveLayout()
		{
			// save all
			return SaveLayout(true, true, true, true);
		}

		// subscribtion 4
		/// <summary>
		/// This overload of teh method allowes saving only part of the layout. 
		/// </summary>
		/// <param name="bWriteStyles">Parameter determines whenether style information is to be written</param>
		/// <param name="bWriteBehaviors">Parameter determines whenether behavior information is to be written</param>
		/// <param name="bWriteColumns">Parameter determines whenether band columns properties are to be written</param>
		/// <param name="bWriteData">Parameter determines whenether data are to be written</param>
		public string SaveLayout(bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData)
		{
			Stream ms = new MemoryStream();
			StreamWriter sw = new StreamWriter(ms);
			XmlTextWriter xmlWriter = new XmlTextWriter(sw);

			SaveLayout(xmlWriter, bWriteStyles, bWriteBehaviors, bWriteColumns, bWriteData);

			// Flush must come before rewinding the stream. Otherwise text still buffered in the
			// writers would be missing from the returned XML.
			xmlWriter.Flush();

			ms.Seek(0, SeekOrigin.Begin);
			StreamReader sr = new StreamReader(ms);
			string xml = sr.ReadToEnd();
			xmlWriter.Close();
			ms.Close();
			return xml;
		}

		/// <summary>
		/// Saves the whole layout if no param., otherwise the method is overloaded to 
		/// save only selected properties of the layout
		/// </summary>
		/// <param name="xmlWriter">Parameter determines the XmlTextWriter object to which the XML output is to be written.</param>
		public void SaveLayout(XmlTextWriter xmlWriter)
		{
			// save whole layout
			SaveLayout(xmlWriter, true, true, true, true);
		}

		// subscribtion 4
		/// <summary>
		/// Save content of the layout object to XML
		/// </summary>
		/// <param name="xmlWriter">Parameter determines the XmlTextWriter object to which the XML output is to be written.</param>
		/// <param name="bWriteStyles">Parameter determines whenether style information is to be written</param>
		/// <param name="bWriteBehaviors">Parameter determines whenether behavior information is to be written</param>
		/// <param name="bWriteColumns">Parameter determines whenether band columns properties are to be written</param>
		/// <param name="bWriteData">Parameter determines whenether data are to be written</param>
		public void SaveLayout(XmlTextWriter xmlWriter, bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData)
		{
			XmlWrite w = new XmlWrite();

			w.SaveLayout(this, xmlWriter, bWriteStyles, bWriteBehaviors, bWriteColumns, bWriteData);
		}
		#endregion Load-save paths

		#region ToString override

		/// <summary>
		/// This function is overloaded to avoid uncecasary use of the tostring function
		/// </summary>
		public override string ToString()
		{
			return("");
		}
		#endregion ToString override

		
		#region Reset

		/// <summary>
		/// Recursively resets all layout definitions
		/// </summary>
		public void Reset()
		{
			// Dropping the state bag returns every property backed by view state to its getter
			// default at once. Sub-objects are reset only when they exist, so Reset creates none
			// of them. GroupByBox and Pager are always reset.
			_viewState = null;
			
			if (this.HasActivationObject) this.ActivationObject.Reset();
			if (HasAddNewBox) this.AddNewBox.Reset();
			if (this.HasAddNewRow) this.AddNewRowDefault.Reset();
			if (HasEditCellStyleDefault) this.EditCellStyleDefault.Reset();
			if (HasFooterStyleDefault) this.FooterStyleDefault.Reset();
			if (HasFrameStyle) this.FrameStyle.Reset();
			this.GroupByBox.Reset();
			if (HasGroupByRowStyleDefault) this.GroupByRowStyleDefault.Reset();
			if (HasHeaderStyleDefault) this.HeaderStyleDefault.Reset();
			if (this.HasImageUrls) this.ImageUrls.Reset();
			this.Pager.Reset();
			if (HasRowAlternateStyleDefault) this.RowAlternateStyleDefault.Reset();
			if(this.HasRowSelectorStyleDefault) this.RowSelectorStyleDefault.Reset();
			if (HasRowStyleDefault) this.RowStyleDefault.Reset();
			if (HasRowExpAreaStyleDefault) this.RowExpAreaStyleDefault.Reset();
			if(this.HasSelectedGroupByRowStyleDefault) this.SelectedGroupByRowStyleDefault.Reset();
			if(this.HasSelectedHeaderStyleDefault) this.SelectedHeaderStyleDefault.Reset();
			if(this.HasSelectedRowStyleDefault) this.SelectedRowStyleDefault.Reset();
			if(this.HasStrings) this.Strings.Reset();

			if (HasFixedCellStyleDefault) FixedCellStyleDefault.Reset();
			if (HasFixedHeaderStyleDefault) FixedHeaderStyleDefault.Reset();
			if (HasFixedFooterStyleDefault) FixedFooterStyleDefault.Reset();
		}
		#endregion Reset

		#region Clone

		/// <summary>
		/// CopyLayout is used to get the copy of the layout.
		/// This function is actually faster than the .NET reflection CopyLayout,
		/// and plus, microsoft always makes breaking changes to that function.
		/// </summary>
		/// <returns></returns>
		public UltraGridLayout Clone()
		{
			// The new layout has not started tracking view state, so everything CopyFrom creates
			// for it is untracked as well.
			UltraGridLayout newLayout = new UltraGridLayout();
			newLayout.CopyFrom(this);
			return newLayout;
		}
		#endregion Clone

		#region CopyFrom
		
		/// <summary>
		/// CopyLayout is used to get the copy of the layout.
		/// This function is actually faster than the .NET reflection CopyLayout,
		/// and plus, microsoft always makes breaking changes to that function.
		/// </summary>
		/// <returns></returns>
		public UltraGridLayout CopyFrom(UltraGridLayout passin)
		{
			// Do not copy if we're dealing with the same object
			if(passin == this)
				return this;
			// The grid reference is copied first, because the lazy getters used further down
			// create styles and sub-objects attached to whatever Grid holds at that moment.
			this.Grid = passin.Grid;

			this.ActivationObject.CopyFrom(passin.ActivationObject);
			// Each optional part follows the same pattern: reset the target's copy if it has one,
			// then copy from the source only if the source has one. A part the source never
			// created comes out reset here rather than keeping the target's old values.
			if(this.HasAddNewBox)
				AddNewBox.Reset();
			if(passin.HasAddNewBox)
				this.AddNewBox.CopyFrom(passin.AddNewBox);

			if(this.HasAddNewRow)
				AddNewRowDefault.Reset();
			if(passin.HasAddNewRow)
				AddNewRowDefault.CopyFrom(passin.AddNewRowDefault);

			// The AllowRowNumberingDefault setter also zeroes the row number counters of every
			// band and row currently attached to this layout.
			AllowRowNumberingDefault = passin.AllowRowNumberingDefault;
			AllowAddNewDefault = passin.AllowAddNewDefault;
			AllowColSizingDefault = passin.AllowColSizingDefault;
			AllowDeleteDefault = passin.AllowDeleteDefault;
			AllowSortingDefault = passin.AllowSortingDefault;
			// The AllowUpdateDefault setter ignores Yes and RowTemplateOnly while the target is
			// already read only, and ReadOnly is copied only further down. A target that starts
			// read only therefore keeps AllowUpdate at its old value.
			AllowUpdateDefault = passin.AllowUpdateDefault;
			CellClickActionDefault = passin.CellClickActionDefault;
			CellPaddingDefault = passin.CellPaddingDefault;
			CellSpacingDefault = passin.CellSpacingDefault;
			this.ClientSideEvents.CopyFrom(passin.ClientSideEvents);
			ColFootersVisibleDefault = passin.ColFootersVisibleDefault;
			ColHeadersVisibleDefault = passin.ColHeadersVisibleDefault;
			ColWidthDefault = passin.ColWidthDefault;
			
			if(this.HasEditCellStyleDefault)
				EditCellStyleDefault.Reset();
			if(passin.HasEditCellStyleDefault)
				EditCellStyleDefault.CopyFrom(passin.EditCellStyleDefault);
			EnableInternalRowsManagement = passin.EnableInternalRowsManagement;
			AllowColumnMovingDefault = passin.AllowColumnMovingDefault;
			ExpandableDefault = passin.ExpandableDefault;

			if(this.HasFooterStyleDefault)
				FooterStyleDefault.Reset();
			if(passin.HasFooterStyleDefault)
				FooterStyleDefault.CopyFrom(passin.FooterStyleDefault);
			
			if(this.HasFrameStyle)
				FrameStyle.Reset();
			if(passin.HasFrameStyle)
				FrameStyle.CopyFrom(passin.FrameStyle);
			
			GridLinesDefault = passin.GridLinesDefault;
			this.GroupByBox.CopyFrom(passin.GroupByBox);
			GroupByRowDescriptionMaskDefault = passin.GroupByRowDescriptionMaskDefault;

			if(this.HasGroupByRowStyleDefault)
				GroupByRowStyleDefault.Reset();
			if(passin.HasGroupByRowStyleDefault)
				GroupByRowStyleDefault.CopyFrom(passin.GroupByRowStyleDefault);
			
			HeaderClickActionDefault = passin.HeaderClickActionDefault;
			
			if(this.HasHeaderStyleDefault)
				HeaderStyleDefault.Reset();
			if(passin.HasHeaderStyleDefault)
				HeaderStyleDefault.CopyFrom(passin.HeaderStyleDefault);
			
			this.ImageUrls.CopyFrom(passin.ImageUrls);
			IndentationDefault = passin.IndentationDefault;
			JavaScriptFileName = passin.JavaScriptFileName;
			JavaScriptFileNameCommon = passin.JavaScriptFileNameCommon;
			MergeStyles = passin.MergeStyles;
			NullTextDefault = passin.NullTextDefault;
			this.Pager.CopyFrom(passin.Pager);
			if(this.HasRowAlternateStyleDefault)
				RowAlternateStyleDefault.Reset();
			if(passin.HasRowAlternateStyleDefault)
				RowAlternateStyleDefault.CopyFrom(passin.RowAlternateStyleDefault);
			RowHeightDefault = passin.RowHeightDefault;
			RowSelectorsDefault = passin.RowSelectorsDefault;

			if(this.HasRowSelectorStyleDefault)
				RowSelectorStyleDefault.Reset();
			if(passin.HasRowSelectorStyleDefault)
				RowSelectorStyleDefault.CopyFrom(passin.RowSelectorStyleDefault);
			RowSizingDefault = passin.RowSizingDefault;

			if(this.HasRowStyleDefault)
				RowStyleDefault.Reset();
			if(this.HasRowExpAreaStyleDefault)
				RowExpAreaStyleDefault.Reset();
			if(passin.HasRowStyleDefault)
				RowStyleDefault.CopyFrom(passin.RowStyleDefault);
			if(passin.HasRowExpAreaStyleDefault)
				RowExpAreaStyleDefault.CopyFrom(passin.RowExpAreaStyleDefault);

			if(this.HasSelectedGroupByRowStyleDefault)
				SelectedGroupByRowStyleDefault.Reset();
			if(passin.HasSelectedGroupByRowStyleDefault)
				SelectedGroupByRowStyleDefault.CopyFrom(passin.SelectedGroupByRowStyleDefault);

			if(this.HasSelectedHeaderStyleDefault)
				SelectedHeaderStyleDefault.Reset();
			if(passin.HasSelectedHeaderStyleDefault)
				SelectedHeaderStyleDefault.CopyFrom(passin.SelectedHeaderStyleDefault);

			if(this.HasSelectedRowStyleDefault)
				SelectedRowStyleDefault.Reset();
			if(passin.HasSelectedRowStyleDefault)
				SelectedRowStyleDefault.CopyFrom(passin.SelectedRowStyleDefault);
			
			SelectTypeCellDefault = passin.SelectTypeCellDefault;
			SelectTypeColDefault = passin.SelectTypeColDefault;
			SelectTypeRowDefault = passin.SelectTypeRowDefault;
			// The order of the next lines matters, because these setters change each other's
			// values. Whatever TableLayout becomes here can be forced back to Fixed by
			// StationaryMargins below and again by UseFixedHeaders.
			this.TableLayout = passin.TableLayout;
			// The ViewType is copied while the target still has its previous ReadOnly value. The
			// setter refuses OutlookGroupBy on a read-only target, and it clears group-by columns
			// when it leaves OutlookGroupBy.
			this.ViewType = passin.ViewType;
			this.StationaryMargins = passin.StationaryMargins;
			CompactRendering = passin.CompactRendering;
			// Setting ReadOnly to anything but NotSet cascades. It clears LoadOnDemand, demotes
			// OutlookGroupBy to Hierarchical, turns off updating and add-new on the layout, bands
			// and columns, and creates AddNewBox and AddNewRowDefault if they are missing.
			this.ReadOnly = passin.ReadOnly;
			// Stored as Separate whatever the source holds when the target already uses fixed
			// headers.
			BorderCollapseDefault = passin.BorderCollapseDefault;
			AutoGenerateColumns = passin.AutoGenerateColumns;
			// Copied after ReadOnly, so a read-only target keeps LoadOnDemand at NotSet. The Xml
			// value is also dropped when the grid is not at the Xml browser level.
			this.LoadOnDemand = passin.LoadOnDemand;
			this.ScrollBar = passin.ScrollBar;
			this.ScrollBarView = passin.ScrollBarView;
			NoDataMessage = passin.NoDataMessage;
			this.Strings.CopyFrom(passin.Strings);

			if(this.HasFixedCellStyleDefault)
				FixedCellStyleDefault.Reset();
			if(passin.HasFixedCellStyleDefault)
				FixedCellStyleDefault.CopyFrom(passin.FixedCellStyleDefault);
			if(this.HasFixedHeaderStyleDefault)
				FixedHeaderStyleDefault.Reset();
			if(passin.HasFixedHeaderStyleDefault)
				FixedHeaderStyleDefault.CopyFrom(passin.FixedHeaderStyleDefault);
			if(this.HasFixedFooterStyleDefault)
				FixedFooterStyleDefault.Reset();
			if(passin.HasFixedFooterStyleDefault)
				FixedFooterStyleDefault.CopyFrom(passin.FixedFooterStyleDefault);
			FixedHeaderIndicatorDefault = passin.FixedHeaderIndicatorDefault;
			this.FixedColumnScrollType = passin.FixedColumnScrollType;
			// Copied last among the layout switches. Turning fixed headers on forces TableLayout
			// to Fixed and BorderCollapseDefault to Separate, and changes bands' Collapse to
			// NotSet, overriding what was copied above.
			this.UseFixedHeaders = passin.UseFixedHeaders;
			GroupByColumnsHiddenDefault = passin.GroupByColumnsHiddenDefault;

			//CopyLayout bands
			this.bands = new BandsCollection();
			// Bands are rebuilt rather than copied by reference, so the two layouts never share
			// band objects. New bands follow this layout's tracking state.
			this.bands.Lo = this;
			for(int i = 0, count = passin.Bands.Count; i < count; i++)
			{
				Bands.Add(new UltraGridBand(IsTrackingViewState));
				Bands[i].CopyFrom(passin.Bands[i]);
			}

			//Copy rows
			rows = new RowsCollection(IsTrackingViewState);
			// The copied rows are attached to Bands[0], so the source must have at least one band
			// when this runs.
			rows.Band = Bands[0];
			for(int i = 0, count = passin.Rows.Count; i < count; i++)
			{
				Rows.Add(new UltraGridRow(IsTrackingViewState),true,false);
				Rows[i].CopyFrom(passin.Rows[i]);
			}

			//Copy selected cells
			selectedCells = new SelectedCellsCollection();
			// Selected cells, selected rows and the active cell or row are located again inside
			// the copied rows by index path. The copy must hold the rows at the same positions as
			// the source.
			for(int i = 0, count = passin.SelectedCells.Count; i < count; i++)
			{
				// The level starts at 1 to count the cell's own row. Each parent found adds one.
				int level = 1;
				UltraGridCell cell = passin.SelectedCells[i];

				// first count how many levels exist until we get to the base row (no parent)
				UltraGridRow tempRow = cell.Row;
				while(tempRow.ParentRow != null)
				{
					tempRow = tempRow.ParentRow;
					level++;
				}

				// Create an array of integers representing the indexes of each row up until
				// and including the base row
				int[] rowIndxArr = new int[level];
				tempRow = cell.Row;
				// The array is filled from the end toward the start, so index 0 ends up holding
				// the top-level row. Example: cell row index 3, parent index 1, top-level index 0
				// gives level 3 and the array [0, 1, 3].
				rowIndxArr[--level] = tempRow.Index;
				while(tempRow.ParentRow != null)
				{
					tempRow = tempRow.ParentRow;
					rowIndxArr[--level] =  tempRow.Index;
				}

				// Get to the correct child row (actually get the correct parent row)
				RowsCollection rowsCollection = Rows;
				// The walk goes Rows[0], then its Rows[1], then its Rows[3]. After the loop
				// tempRow is the matching copied row, and rowsCollection is that row's children,
				// which are not used.
				for(int j=0; j < rowIndxArr.Length; j++)
				{
					tempRow = rowsCollection[rowIndxArr[j]];
					rowsCollection = tempRow.Rows;
				}

				// add the matching cell of the copied row to the selected cells
				SelectedCells.Add(tempRow.Cells[cell.Column.Index]);
			}
			// Copy selected columns
			selectedColumns = new SelectedColsCollection();
			// A selected column is matched by its band index and its column index within that
			// band.
			for(int i = 0, count = passin.SelectedColumns.Count; i < count; i++)
				SelectedColumns.Add(Bands[passin.SelectedColumns[i].Band.Index].Columns[passin.SelectedColumns[i].Index]);

			// Copy selected rows
			selectedRows = new SelectedRowsCollection();
			// Same index-path walk as for selected cells, here used to find the copied counterpart
			// of each selected row.
			for(int i = 0, count = passin.SelectedRows.Count; i < count; i++)
			{
				int level = 1;
				UltraGridRow row = passin.SelectedRows[i];

				// first count how many levels exist until we get to the base row (no parent)
				while(row.ParentRow != null)
				{
					row = row.ParentRow;
					level++;
				}

				// Create an array of integers representing the indexes of each row up until
				// and including the base row
				int[] rowIndxArr = new int[level];
				row = passin.SelectedRows[i];
				rowIndxArr[--level] = row.Index;
				while(row.ParentRow != null)
				{
					row = row.ParentRow;
					rowIndxArr[--level] =	row.Index;
				}

				// Get to the correct child row
				RowsCollection rowsCollection = Rows;
				for(int j=0; j < rowIndxArr.Length; j++)
				{
					row = rowsCollection[rowIndxArr[j]];
					rowsCollection = row.Rows;
				}
				this.SelectedRows.Add(row);
			}

			// An active cell takes precedence over an active row. The ActiveCell setter clears
			// activeRow, so only one of the two is ever set on the copy.
			if(passin.ActiveCell != null)
			{
				int level = 1;
				UltraGridRow row2 = passin.ActiveCell.Row;

				// first count how many levels exist until we get to the base row (no parent)
				while(row2.ParentRow != null)
				{
					row2 = row2.ParentRow;
					level++;
				}

				// Create an array of integers representing the indexes of each row up until
				// and including the base row
				int[] rowIndxArr = new int[level];
				row2 = passin.ActiveCell.Row;
				rowIndxArr[--level] = row2.Index;
				while(row2.ParentRow != null)
				{
					row2 = row2.ParentRow;
					rowIndxArr[--level] =	row2.Index;
				}

				// Get to the correct child row
				RowsCollection rowsCollection = Rows;
				for(int j=0; j < rowIndxArr.Length; j++)
				{
					row2 = rowsCollection[rowIndxArr[j]];
					rowsCollection = row2.Rows;
				}
				this.ActiveCell = row2.Cells[passin.ActiveCell.Column.Index];
			}
			else if(passin.ActiveRow != null)
			{
				int level = 1;
				UltraGridRow row2 = passin.ActiveRow;

				// first count how many levels exist until we get to the base row (no parent)
				while(row2.ParentRow != null)
				{
					row2 = row2.ParentRow;
					level++;
				}

				// Create an array of integers representing the indexes of each row up until
				// and including the base row
				int[] rowIndxArr = new int[level];
				row2 = passin.ActiveRow;
				rowIndxArr[--level] = row2.Index;
				while(row2.ParentRow != null)
				{
					row2 = row2.ParentRow;
					rowIndxArr[--level] =	row2.Index;
				}

				// Get to the correct child row
				RowsCollection rowsCollection = Rows;
				for(int j=0; j < rowIndxArr.Length; j++)
				{
					row2 = rowsCollection[rowIndxArr[j]];
					rowsCollection = row2.Rows;
				}
				this.ActiveRow = row2;
			}
			return this;
		}
		#endregion CopyFrom

		#region Reenstanciate active cell or row

		/// <summary>
        /// Restore serialized active row.
        /// </summary>
        internal void RestoreActiveRow() 
		{
            // The stored path skips its first character and splits the rest on '_'. Each segment
            // is a row index, from the top level down. Example: a tail of "2_0" selects
            // Rows[2].Rows[0]. int.Parse throws on a segment that is not a whole number.
            if(serActiveRowString.Length > 0) 
			{
                string level = serActiveRowString.Substring(1);
                string[] parsedLine = level.Split(new char[] { '_' });
				UltraGridRow row = Rows[int.Parse(parsedLine[0])];
				for(int i=1; i<parsedLine.Length && row != null ; i++) 
				{
					// If the path goes deeper than the rows currently loaded, descent stops at the
					// last row that has children. That ancestor becomes active instead of the
					// missing row.
					if(!row.HasChildRows)
						break;
					row = row.Rows[int.Parse(parsedLine[i])];
				}
				if(row!=null)
					ActiveRow = row;
            }
        }

        /// <summary>
        /// Restore serialized active cell.
        /// </summary>
        internal void RestoreActiveCell() 
		{
            if(serActiveCellString.Length > 0) 
			{
                string level = serActiveCellString.Substring(1);
                string[] parsedLine = level.Split(new char[] { '_' });
                UltraGridRow row = Rows[int.Parse(parsedLine[0])];
				// The last segment is the column index, so the row walk stops one segment early.
				// Example: a tail of "1_4_2" walks Rows[1].Rows[4] and activates its cell at index
				// 2.
				for(int i=1; i<parsedLine.Length-1 && row != null ; i++) 
				{
					if(!row.HasChildRows)
						break;
					row = row.Rows[int.Parse(parsedLine[i])];
				}
				if(row!=null)
					ActiveCell = row.Cells[int.Parse(parsedLine[parsedLine.Length-1])];
            }
        }
		#endregion Reenstanciate active cell or row

        #region Browser level determination functions

        internal bool IsMiddleLevelBrowser()
		{
			// Net6 counts as both a middle-level browser and Netscape. FireFox and Net7 are the
			// up-level Netscape group.
			if(this.Browser == BrowserTarget.IE5 || this.Browser == BrowserTarget.Net6)
				return true;
			return false;
		}

		
		internal bool IsNetscapeUpLevelBrowser()
		{
			if(this.Browser == BrowserTarget.FireFox || this.Browser == BrowserTarget.Net7)
				return true;
			return false;
		}

		internal bool IsNetscape()
		{
			if(this.Browser == BrowserTarget.FireFox || this.Browser == BrowserTarget.Net6 || this.Browser == BrowserTarget.Net4 || this.Browser == BrowserTarget.Net7)
				return true;
			return false;
		}
        #endregion

		#region IStateManager implementation

		/// <summary>
		/// Determines if object state is modified so can be tracked and saved in viewstate. This property is inherited from IStateManager interface
		/// </summary>
		internal bool IsTrackingViewState
		{
			get{
				return isTrackingViewState;
			}
			set{
				isTrackingViewState = value;
			}
		}

		/// <summary>
		///   Gets at runtime at viewstate at current state
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected virtual StateBag ViewState
		{
			get 
			{
				if (_viewState == null) 
				{
					// The state bag is created with case-sensitive keys, and it starts tracking at
					// once if the layout already tracks.
					_viewState = new StateBag(false);
					if (IsTrackingViewState) ((IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}

		bool System.Web.UI.IStateManager.IsTrackingViewState 
		{
			get 
			{
				return IsTrackingViewState;
			}
		}

		/// <summary>
		/// Slot order is the contract with SaveViewState: slot 0 is this layout's own state bag, 1
		/// to 12 and 25 to 29 are default styles, 13 to 15 are the selection collections, and the
		/// rest are sub-objects, bands and rows. A null savedState means SaveViewState found every
		/// slot empty, so nothing was written.
		/// </summary>
		void System.Web.UI.IStateManager.LoadViewState(object savedState) 
		{
			if(savedState == null) 
				return;

			object[] stateAll = (object[])savedState;
			// The length check rejects state saved with a different slot layout. Without it, slots
			// would be fed to the wrong sub-objects.
			if(stateAll.Length != expectedViewStateLength)
				throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));
			// Each getter below creates its object on first use, so a non-null slot brings that
			// sub-object into existence before its state is loaded. A null slot leaves the object
			// uncreated.
			if (stateAll[0] != null) ((IStateManager)ViewState).LoadViewState(stateAll[0]);
			if (stateAll[1] != null) ((IStateManager)FrameStyle).LoadViewState(stateAll[1]);
			if (stateAll[2] != null) ((IStateManager)RowAlternateStyleDefault).LoadViewState(stateAll[2]);
			if (stateAll[3] != null) ((IStateManager)EditCellStyleDefault).LoadViewState(stateAll[3]);
			if (stateAll[4] != null) ((IStateManager)FooterStyleDefault).LoadViewState(stateAll[4]);
			if (stateAll[5] != null) ((IStateManager)HeaderStyleDefault).LoadViewState(stateAll[5]);
			if (stateAll[6] != null) ((IStateManager)RowSelectorStyleDefault).LoadViewState(stateAll[6]);
			if (stateAll[7] != null) ((IStateManager)SelectedHeaderStyleDefault).LoadViewState(stateAll[7]);
			if (stateAll[8] != null) ((IStateManager)RowStyleDefault).LoadViewState(stateAll[8]);
			if (stateAll[9] != null) ((IStateManager)GroupByRowStyleDefault).LoadViewState(stateAll[9]);
			if (stateAll[10] != null) ((IStateManager)SelectedGroupByRowStyleDefault).LoadViewState(stateAll[10]);
			if (stateAll[11] != null) ((IStateManager)SelectedRowStyleDefault).LoadViewState(stateAll[11]);
			if (stateAll[12] != null) ((IStateManager)RowExpAreaStyleDefault).LoadViewState(stateAll[12]);
			if (stateAll[13] != null) ((IStateManager)SelectedRows).LoadViewState(stateAll[13]);
			if (stateAll[14] != null) ((IStateManager)SelectedCells).LoadViewState(stateAll[14]);
			if (stateAll[15] != null) ((IStateManager)SelectedColumns).LoadViewState(stateAll[15]);
			if (stateAll[16] != null) ((IStateManager)this.GroupByBox).LoadViewState(stateAll[16]);
			if (stateAll[17] != null) ((IStateManager)this.AddNewBox).LoadViewState(stateAll[17]);
			if (stateAll[18] != null) ((IStateManager)this.ActivationObject).LoadViewState(stateAll[18]);
			if (stateAll[19] != null) ((IStateManager)this.Pager).LoadViewState(stateAll[19]);
			if (stateAll[20] != null) ((IStateManager)this.Bands).LoadViewState(stateAll[20]);
			if (stateAll[21] != null) ((IStateManager)this.Rows).LoadViewState(stateAll[21]);
			if (stateAll[22] != null) ((IStateManager)this.ImageUrls).LoadViewState(stateAll[22]);
			if (stateAll[23] != null) ((IStateManager)this.ClientSideEvents).LoadViewState(stateAll[23]);
			if (stateAll[24] != null) ((IStateManager)this.Strings).LoadViewState(stateAll[24]);
			if (stateAll[25] != null) ((IStateManager)this.FormulaErrorStyleDefault).LoadViewState(stateAll[25]);
			if (stateAll[26] != null) ((IStateManager)this.AddNewRowDefault).LoadViewState(stateAll[26]);
			if (stateAll[27] != null) ((IStateManager)FixedCellStyleDefault).LoadViewState(stateAll[27]);
			if (stateAll[28] != null) ((IStateManager)FixedHeaderStyleDefault).LoadViewState(stateAll[28]);
			if (stateAll[29] != null) ((IStateManager)FixedFooterStyleDefault).LoadViewState(stateAll[29]);

			// These are the active cell and row paths that SaveViewState stored in the state bag.
			// They are only kept as strings here. RestoreActiveCell and RestoreActiveRow turn them
			// back into objects, and both need Rows to be populated by then.
			if(_viewState["serActiveCellString"] != null)
				serActiveCellString = (string)_viewState["serActiveCellString"];
			
			if(_viewState["serActiveRowString"] != null)
				serActiveRowString = (string)_viewState["serActiveRowString"];
		}

		/// <summary>
		/// Grouped rows are built before anything is captured, so the expanded and collapsed state
		/// of group rows is part of what gets saved.
		/// </summary>
		object System.Web.UI.IStateManager.SaveViewState()
		{
			// make sure any expand/collapsed rows are saved prior to storing the state...
			if(this.Grid.NeedPerformGroupRows)
				this.Grid.PerformGroupRows();

			object[] stateAll = new object[expectedViewStateLength];
			// The cell path is the row's level string, then "_", then the column index.
			// RestoreActiveCell takes the last '_' segment as the column index and the segments
			// before it as row indexes.
			if(ActiveCell != null && ActiveCell.Row != null && ActiveCell.Column != null)
				ViewState["serActiveCellString"] = GridRendererBase.concat(new StringBuilder(), new string[] { ActiveCell.Row.GetRowLevel(true), "_", ActiveCell.Column.Index.ToString() });
			else
				ViewState["serActiveCellString"] = null;
			// ActiveRow returns the active cell's row when a cell is active. With an active cell,
			// both paths are therefore saved, and they point at the same row.
			if(ActiveRow != null)
				ViewState["serActiveRowString"] = ActiveRow.GetRowLevel(true);
			else
				ViewState["serActiveRowString"] = null;

			// Each optional slot is filled only when its object already exists (the Has checks) or
			// holds items. Saving never creates a sub-object, and empty collections cost nothing.
			if (_viewState != null) stateAll[0] = ((IStateManager)_viewState).SaveViewState();
			if (HasFrameStyle) stateAll[1] = ((IStateManager)FrameStyle).SaveViewState();
			if (HasRowAlternateStyleDefault) stateAll[2] = ((IStateManager)RowAlternateStyleDefault).SaveViewState();
			if (HasEditCellStyleDefault) stateAll[3] = ((IStateManager)EditCellStyleDefault).SaveViewState();
			if (HasFooterStyleDefault) stateAll[4] = ((IStateManager)FooterStyleDefault).SaveViewState();
			if (HasHeaderStyleDefault) stateAll[5] = ((IStateManager)HeaderStyleDefault).SaveViewState();
			if (HasRowSelectorStyleDefault) stateAll[6] = ((IStateManager)RowSelectorStyleDefault).SaveViewState();
			if (HasSelectedHeaderStyleDefault) stateAll[7] = ((IStateManager)SelectedHeaderStyleDefault).SaveViewState();
			if (HasRowStyleDefault) stateAll[8] = ((IStateManager)RowStyleDefault).SaveViewState();
			if (HasGroupByRowStyleDefault) stateAll[9] = ((IStateManager)GroupByRowStyleDefault).SaveViewState();
			if (HasSelectedGroupByRowStyleDefault) stateAll[10] = ((IStateManager)SelectedGroupByRowStyleDefault).SaveViewState();
			if (HasSelectedRowStyleDefault) stateAll[11] = ((IStateManager)SelectedRowStyleDefault).SaveViewState();
			if (HasRowExpAreaStyleDefault) stateAll[12] = ((IStateManager)RowExpAreaStyleDefault).SaveViewState();

			if (SelectedRows.Count > 0) stateAll[13] = ((IStateManager)SelectedRows).SaveViewState();
			if (SelectedCells.Count > 0) stateAll[14] = ((IStateManager)SelectedCells).SaveViewState();
            if (SelectedColumns.Count > 0) stateAll[15] = ((IStateManager)SelectedColumns).SaveViewState();

			// GroupByBox and Pager are created together with the layout, so their slots are always
			// offered for saving.
			if (this.GroupByBox != null) stateAll[16] = ((IStateManager)this.GroupByBox).SaveViewState();
			if (HasAddNewBox) stateAll[17] = ((IStateManager)this.AddNewBox).SaveViewState();
			if (HasActivationObject) stateAll[18] = ((IStateManager)this.ActivationObject).SaveViewState();
			if (this.Pager != null) stateAll[19] = ((IStateManager)this.Pager).SaveViewState();
			if (Bands.Count > 0) stateAll[20] = ((IStateManager)Bands).SaveViewState();
			// Rows are saved into view state only when they are not loaded on demand through Xml,
			// the grid's InitializeDataSource is not handled, and at least one row exists.
			// Otherwise slot 21 stays null and LoadViewState leaves Rows alone.
			if(this.LoadOnDemand != global::Infragistics.WebUI.UltraWebGrid.LoadOnDemand.Xml && 
				!this.Grid.InitializeDataSourceHandled() && 
				Rows.Count > 0) 
				stateAll[21] = ((IStateManager)Rows).SaveViewState();
			if (HasImageUrls) stateAll[22] = ((IStateManager)this.ImageUrls).SaveViewState();
			if (HasClientSideEvents) stateAll[23] = ((IStateManager)this.ClientSideEvents).SaveViewState();
			if (HasStrings) stateAll[24] = ((IStateManager)this.Strings).SaveViewState();
			if (this.HasFormulaErrorStyleDefault ) stateAll[25] = ((IStateManager)FormulaErrorStyleDefault).SaveViewState();
			if (HasAddNewRow) stateAll[26] = ((IStateManager)this.AddNewRowDefault).SaveViewState();
			if (HasFixedCellStyleDefault) stateAll[27] = ((IStateManager)FixedCellStyleDefault).SaveViewState();
			if (HasFixedHeaderStyleDefault) stateAll[28] = ((IStateManager)FixedHeaderStyleDefault).SaveViewState();
			if (HasFixedFooterStyleDefault) stateAll[29] = ((IStateManager)FixedFooterStyleDefault).SaveViewState();

			// When every slot is null the method returns null instead of an array of 30 nulls.
			// LoadViewState treats that null as "nothing saved".
			for ( int i = 0; i < stateAll.Length; i++ )
			{
				if ( stateAll[i] != null )
				{
					return stateAll;
				}
			}
			return null;
		}

		/// <summary>
		/// IsTrackingViewState is set first, so the lazy getters used below and later create their
		/// sub-objects already tracking. Only objects that already exist are switched here. Those
		/// created afterwards start tracking in their own getters.
		/// </summary>
		void System.Web.UI.IStateManager.TrackViewState() 
		{
			IsTrackingViewState = true;
			if (_viewState != null) ((IStateManager)_viewState).TrackViewState();
			if (this.HasFrameStyle) ((IStateManager)FrameStyle).TrackViewState();
			if (this.HasRowAlternateStyleDefault) ((IStateManager)RowAlternateStyleDefault).TrackViewState();
			if (this.HasEditCellStyleDefault) ((IStateManager)EditCellStyleDefault).TrackViewState();
			if (this.HasFooterStyleDefault) ((IStateManager)FooterStyleDefault).TrackViewState();
			if (this.HasHeaderStyleDefault) ((IStateManager)HeaderStyleDefault).TrackViewState();
			if (this.HasRowSelectorStyleDefault) ((IStateManager)RowSelectorStyleDefault).TrackViewState();
			if (this.HasSelectedHeaderStyleDefault) ((IStateManager)SelectedHeaderStyleDefault).TrackViewState();
			if (this.HasRowStyleDefault) ((IStateManager)RowStyleDefault).TrackViewState();
			if (this.HasGroupByRowStyleDefault) ((IStateManager)GroupByRowStyleDefault).TrackViewState();
			if (this.HasSelectedGroupByRowStyleDefault) ((IStateManager)SelectedGroupByRowStyleDefault).TrackViewState();
			if (this.HasSelectedRowStyleDefault) ((IStateManager)SelectedRowStyleDefault).TrackViewState();
			if (this.HasRowExpAreaStyleDefault) ((IStateManager)RowExpAreaStyleDefault).TrackViewState();

			if (SelectedRows != null) ((IStateManager)SelectedRows).TrackViewState();
			if (SelectedCells != null) ((IStateManager)SelectedCells).TrackViewState();
            if (SelectedColumns != null) ((IStateManager)SelectedColumns).TrackViewState();

			if (this.GroupByBox != null) ((IStateManager)this.GroupByBox).TrackViewState();
			if (this.HasAddNewBox) ((IStateManager)this.AddNewBox).TrackViewState();
			if (this.HasActivationObject) ((IStateManager)this.ActivationObject).TrackViewState();
			if (this.Pager != null) ((IStateManager)this.Pager).TrackViewState();
			if (Bands != null) ((IStateManager)Bands).TrackViewState();
			if (Rows != null) ((IStateManager)Rows).TrackViewState();
			if (this.HasImageUrls) ((IStateManager)this.ImageUrls).TrackViewState();
			if (this.HasClientSideEvents) ((IStateManager)this.ClientSideEvents).TrackViewState();
			if (this.HasStrings) ((IStateManager)this.Strings).TrackViewState();
			if (this.HasFormulaErrorStyleDefault) ((IStateManager)FormulaErrorStyleDefault).TrackViewState();
			if (this.HasAddNewRow) ((IStateManager)this.AddNewRowDefault).TrackViewState();
			if (this.HasFixedCellStyleDefault) ((IStateManager)FixedCellStyleDefault).TrackViewState();
			if (this.HasFixedHeaderStyleDefault) ((IStateManager)FixedHeaderStyleDefault).TrackViewState();
			if (this.HasFixedFooterStyleDefault) ((IStateManager)FixedFooterStyleDefault).TrackViewState();
		}
		#endregion IStateManager implementation

		#region ISupportPresetSerialization Members
		System.Xml.XmlDocument Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization.FilterDocument
		{
			// Returns null: this layout supplies no filter document for preset serialization.
			get {return null;}
		}
		#endregion

		#region Calc engine-related code
		internal Infragistics.WebUI.UltraWebGrid.UltraCalc.GridReference CalcReference
		{
			get
			{
				if(null == this.calcReference)
					//The call to the constructor will hook up stuff
					this.calcReference = new Infragistics.WebUI.UltraWebGrid.UltraCalc.GridReference(this);

				return this.calcReference;
			}
		}

		internal bool HasCalcReference
		{
			get
			{
				return (null != this.calcReference);
			}
		}

		internal void RecreateCalcReference()
		{
			// Suspension nests through a counter. Suspend and resume happen here only when
			// notifications were not already suspended, so an outer suspension stays in force.
			bool preSuspendedState = this.CalcManagerNotificationsSuspended;

			if(!preSuspendedState)
				this.SuspendCalcManagerNotifications();

			// Nulling the reference is enough to rebuild it: CalcReference constructs a new one on
			// its next read. The bands drop their own references as well.
			this.calcReference = null; //Forces new reference to be created next time calcref is called
			
			foreach(UltraGridBand band in this.Bands)
				band.ResetCalcReference();

			if(!preSuspendedState)
				this.ResumeCalcManagerNotifications();
		}

		internal Infragistics.WebUI.CalcEngine.IUltraCalcManager CalcManager
		{ 
			// Without a grid there is no calc manager, so callers receive null.
			get{ return null == this.grid ? null : this.grid.CalcManager; }
		}

		/// <summary>
		/// Suspend further notifications to the calc manager.
		/// </summary>
		internal void SuspendCalcManagerNotifications()
		{
			// The counter is raised on every call, but the grid is unregistered only when this
			// call moves the state from not suspended to suspended.
			bool wasSuspended = this.CalcManagerNotificationsSuspended;
			this.calcManagerNotificationsSuspended_Counter = this.calcManagerNotificationsSuspended_Counter + 1;
			if(!wasSuspended && null != this.Grid)
				this.Grid.UnRegisterFromCalcManager();
		}

		/// <summary>
		/// Resume notifications to the calc manager.
		/// </summary>
		internal void ResumeCalcManagerNotifications()
		{
			// A resume with the counter already at zero does nothing, so an extra resume cannot
			// drive the counter negative.
			if(0 < this.calcManagerNotificationsSuspended_Counter)
			{
				#region Resume notifications
				this.calcManagerNotificationsSuspended_Counter = this.calcManagerNotificationsSuspended_Counter - 1;

				//Correct keys so that the calc manager knows they are renamed
				for(int i = 0, bandsCount = this.Bands.Count; i < bandsCount; i++)
				{
					UltraGridBand band = this.Bands[i];
					// A band that had a key before and now has none cannot be renamed in the calc
					// network. Its references are instead marked as invalid for all bands.
					if(band.lastKey != null && band.lastKey.Length > 0)
					{
						string key = band.Key;
						if(key == null || key.Length == 0)
						{
							this.allBandRefsInvalid = true; 
						}
					}
				}

				// The grid registers again only when this resume brings the suspended state to
				// false. Inner resumes of a nested suspension leave the grid unregistered.
				if(!this.CalcManagerNotificationsSuspended && null != this.Grid)
					this.grid.RegisterWithCalcManager();
				#endregion Resume notifications
			}
			
		}

		/// <summary>
		/// By default, calc manager notifications are always enabled. People suspend them while performing
		/// multiple operations.  This state member is TRUE when notifications to the calc manager have
		/// been suppressed.  Default value is FALSE.
		/// </summary>
		internal bool CalcManagerNotificationsSuspended
		{
			// Suspension counts only while there is no grid or the grid is visible. For a hidden
			// grid this reads false whatever the counter says.
			get { return 0 < this.calcManagerNotificationsSuspended_Counter && (null == this.Grid || this.Grid.Visible);}
		}

		internal void RehookWithCalcManager(Infragistics.WebUI.CalcEngine.IUltraCalcManager oldCalcManager)
		{
			// The counter is raised directly instead of through SuspendCalcManagerNotifications,
			// so the grid is neither unregistered nor registered again around the rehook.
			this.calcManagerNotificationsSuspended_Counter = this.calcManagerNotificationsSuspended_Counter + 1;
			try
			{
				BandsCollection bands = this.Bands;
				
				//if there aren't any bands we don't have anything to do
				if(null == bands)
					return;

				//Otherwise for each band tack to its reference and update bands underlying the previous calc manager's references
				foreach(UltraGridBand band in bands)
				{
					if(null != band)
					{
						foreach(UltraGridColumn column in band.Columns)
						{
							if(null != column)
							{
								//Fix stuff for the column
								column.FormulaHolder.ReAddReferenceToCalcNetwork(oldCalcManager);
								
								//If the column has a footer fix stuff for it too
								if(column.HasFooter)
								{
									ColumnFooter footer = column.Footer;
									footer.FormulaHolder.ReAddReferenceToCalcNetwork(oldCalcManager);
								}
							}
						}
					}
				}
			}
			finally
			{
				// The finally block puts the counter back even after the early return or an
				// exception in a formula holder.
				this.calcManagerNotificationsSuspended_Counter = this.calcManagerNotificationsSuspended_Counter - 1;
			}
		}


		[LocalizedDescription("LD_UltraWebGrid_P_FormulaErrorStyleDefault")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (UITypeEditor))]
		[DefaultValue (null)]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true),PersistenceMode(PersistenceMode.InnerProperty)]
		public GridItemStyle FormulaErrorStyleDefault
		{
			get
			{
				if(this.formulaErrorStyle == null)
				{
					this.formulaErrorStyle = new GridItemStyle(IsTrackingViewState, Grid);
				}
				return this.formulaErrorStyle;
			}
			set
			{
				this.formulaErrorStyle = value;
				if (value != null) value.Grid = this.Grid;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFormulaErrorStyleDefault
		{
			get
			{
				if (this.formulaErrorStyle == null) return false;
				else return true;
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridItemStyle FormulaErrorStyleDefaultResolved
		{
			// Reading the resolved style creates the default formula error style if it is missing.
			get{ return this.FormulaErrorStyleDefault; }
		}
		#endregion Calc engine-related code

		#region GroupByColumnRegistry
		internal System.Collections.IDictionary GroupByColumnRegistry
		{
			get
			{
				if (groupByColumns == null)
				{
					// The field is assigned before pre-population on purpose.
					// RegisterGroupByColumn reads the registry through this getter, and it must
					// find the list in place rather than start populating a second time.
					groupByColumns = new System.Collections.SortedList(new GroupByColumnComparer());
					// The registry maps each grouped column to a reference count. It is seeded
					// from the group-by rows already present in Rows.
					this.PrePopulateGroupByColumns(Rows, 0);
				}

				return groupByColumns;
			}
		}

		/// <summary>
		/// The walk is depth first. A row's child rows are visited before its next sibling, and
		/// each call handles one row at index i.
		/// </summary>
		private void PrePopulateGroupByColumns(RowsCollection rows , int i)
		{
			if(i >=rows.Count)
				return;

			if(rows[i] is Infragistics.WebUI.UltraWebGrid.GroupByRow)
			{
				Infragistics.WebUI.UltraWebGrid.GroupByRow gr = rows[i] as Infragistics.WebUI.UltraWebGrid.GroupByRow;
				UltraGridColumn gc = gr.Column;
				// During seeding each column is registered once, however many group-by rows refer
				// to it, so its count starts at 1.
				if(gc != null && !this.groupByColumns.Contains(gc))
					this.RegisterGroupByColumn(gc);
			}
			if(rows[i].HasChildRows)
			{
				this.PrePopulateGroupByColumns(rows[i].Rows, 0);
			}

			// The next sibling is handled by calling again with the index raised by one. The walk
			// ends when i reaches rows.Count.
			this.PrePopulateGroupByColumns(rows, ++i);
		}
			

		internal UltraGridColumn NextGroupByColumn(UltraGridColumn currentGroupByColumn)
		{
			// Reads the field directly, so the registry must already have been built through
			// GroupByColumnRegistry. IndexOfKey gives -1 for an unregistered column. That becomes
			// 0 here and is rejected by the test below.
			int currentIndex = groupByColumns.IndexOfKey(currentGroupByColumn) + 1;
			UltraGridColumn g = null;
			// Example: a column at position 2 of 4 returns the column at position 3. The last
			// column and an unknown column both return null.
			if(currentIndex >= 1 && currentIndex < groupByColumns.Count)
				g = (UltraGridColumn)groupByColumns.GetKeyList()[currentIndex];
			return g;
		}

		internal UltraGridColumn FirstGroupByColumn(UltraGridBand currentBand)
		{
			UltraGridColumn uc = null;
			// Starts above any possible position, so the first registered column of the band
			// always wins. Columns of the band that are not registered return -1 and are skipped.
			// A band with none yields null.
			int indexOf = int.MaxValue;
			System.Collections.SortedList sl = this.GroupByColumnRegistry as System.Collections.SortedList;

			foreach(UltraGridColumn col in currentBand.Columns)
			{
				int current = sl.IndexOfKey(col);
				if(current != -1 && current < indexOf)
				{
					indexOf = current;
					uc = col;
				}
			}

			return uc;
		}

		internal UltraGridColumn LastGroupByColumn(UltraGridBand currentBand)
		{
			UltraGridColumn uc = null;
			// The mirror of FirstGroupByColumn: it keeps the highest registry position among the
			// band's columns.
			int indexOf = Int32.MinValue;
			System.Collections.SortedList sl = this.GroupByColumnRegistry as System.Collections.SortedList;

			foreach(UltraGridColumn col in currentBand.Columns)
			{
				int current = sl.IndexOfKey(col);
				if(current != -1 && current > indexOf)
				{
					indexOf = current;
					uc = col;
				}
			}

			return uc;
		}



		internal UltraGridColumn PrevGroupByColumn(UltraGridColumn currentGroupByColumn)
		{
			// Example: a column at position 2 returns the one at position 1. The first column
			// gives -1 and an unknown column gives -2, and both return null.
			int currentIndex = groupByColumns.IndexOfKey(currentGroupByColumn) - 1;
			UltraGridColumn g = null;
			if(currentIndex >= 0)
				g = (UltraGridColumn)groupByColumns.GetKeyList()[currentIndex];
			return g;
		}

		internal bool IsGroupKnown(UltraGridColumn groupedColumn)
		{
			return GroupByColumnRegistry.Contains(groupedColumn);
		}

		internal void RegisterGroupByColumn(UltraGridColumn groupedColumn)
		{
			System.Collections.IDictionary registry = GroupByColumnRegistry;
			// The value is a count of how many times the column was grouped. A missing key starts
			// at 1.
			object count = registry[groupedColumn];

			if (count == null)
			{
				registry[groupedColumn] = 1;
			}
			else
			{
				registry[groupedColumn] = 1 + (int)count;
			}
		}

		internal void UnRegisterGroupByColumn(UltraGridColumn ungroupedColumn)
		{
			System.Collections.IDictionary registry = GroupByColumnRegistry;
			object count = registry[ungroupedColumn];

			if (count != null)
			{
				int newCount = (int)count - 1;
				// The key is removed once its count reaches zero, so IsGroupKnown turns false.
				// Unregistering an unknown column does nothing.
				if (newCount <= 0)
					registry.Remove(ungroupedColumn);
				else
					registry[ungroupedColumn] = newCount;
			}
		}

		/// <summary>
		/// A IComparer implementation that compares UltraGridColumns based on their
		/// proximity to the root band of the UG hierarchy.  This IComparer is used to
		/// keep track of GroupByRow columns, which may span multiple depths in the hierarchy.
		/// </summary>
		private class GroupByColumnComparer : System.Collections.IComparer 
		{
			/// <summary>
			/// SortedList also finds keys through this comparer. Reordering a band's SortedColumns
			/// while its columns are registered therefore changes how keys already stored compare.
			/// </summary>
			public int Compare( object x, object y )
			{
				UltraGridColumn xColumn = x as UltraGridColumn;
				UltraGridColumn yColumn = y as UltraGridColumn;

				// the same column is equal to itself
				if( xColumn == yColumn )
					return 0;

				// Columns of the same band are ordered by their position in the band's
				// SortedColumns collection; columns of different bands are ordered by
				// the index of their band.
				
				UltraGridBand yBand; 
				UltraGridBand xBand = xColumn.Band;

				// Within one band, the column placed earlier in SortedColumns sorts first.
				if( (yBand = yColumn.Band) == xBand)
				{
					// same band...
					SortedColsCollection colCol = yBand.SortedColumns;
					return colCol.IndexOf(xColumn).CompareTo(colCol.IndexOf(yColumn));
				}
				// Across bands, the lower band index comes first. Example: band 0 against band 2
				// returns -1, so the band 0 column sorts ahead. Two different bands with the same
				// index also return -1.
				if( yBand.Index >= xBand.Index )
					return -1;
				return 1;
			}
		}
		#endregion 

	}

	
}
