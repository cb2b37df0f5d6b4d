#region Using directives
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Text;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.CalcEngine;
#endregion
namespace Infragistics.WebUI.UltraWebGrid
{
	///<summary>
	///The UltraWebGrid is used for display the DataSource given to it by binding
	///to a DataSource. The Grid is completely functional and editable, even on
	///down-level browsers. It uses pagination with a dynamic pagination algorithm
	///for large data sources. Dynamic Pagination means the page size will not
	///remain static of the grid is resized, the amount of Rows per Page will be a
	///function of the size of the grid. The grid is also globally customizable,
	///regardless of the DataSource.</para>
	///<para>The grid is divided into two logical sections - client presentable
	///settings (like addition Visual Styles, etc.) and server properties (like
	///AllowSorting, RowCount, etc.). Customization from the Grid is done like this.</para>
	///<code>WebUltraGridGrid1.DisplayLayout.AlternateStyles.EvenItemStyle.ForeColor = Color.Red;</code>
	///</summary>
	[ValidationProperty("ValidationProperty")]
	[DefaultProperty("DisplayLayout")]
	[Designer("Infragistics.WebUI.UltraWebGrid.Design.UltraGridDesigner,Pelvalio.WebUI.UltraWebGrid.v5.3.Design, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[ToolboxData("<{0}:UltraWebGrid runat=server></{0}:UltraWebGrid>")]
	[Infragistics.WebUI.Design.IntellisenseTargetNamespace("http://schemas.infragistics.com/ASPNET/WebControls/UltraWebGrid")]		
	[DefaultEvent("InitializeLayout")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[UltraLicense("UltraWebGrid")]
	public partial class UltraWebGrid: System.Web.UI.WebControls.BaseDataList, 
		// Postback Interfaces
		IPostBackDataHandler,
		IPostBackEventHandler,
		// License Interface
		IUltraLicensedComponent,
		// This is necessary to hide/show properties at RunTime
		INamingContainer,
		// For VS Style (Per Property Schema) Designers
		IGetClientSideEvents,
		IPlugInConsumer,
		IProvideDesignTimeHtml,
		ICanEditNavBar,
		ISupportPresetSerialization,
		// calc engine
		IUltraCalcParticipant,
		// Async Callback Interface
		ICallbackEventHandler,
		IResolveStyles,
		Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution
	{
		#region Private Variables

		private ArrayList addedRowsLevels = new ArrayList();
		private ArrayList deletedRowsLevels = new ArrayList();

		public const string defaultPreset = "InfragisticsDefault.xml";
		private XmlDocument filterDoc;
		
		private UltraGridLayout lo;
		
		internal UltraGridLayout designLayout;

		internal RowsCollection tempRows;		
		internal BandsCollection tempBands;

		private string[] rowPath;
		internal bool enableClientSideSorting;
		// sometimes AddNew box should be rendered in spite of Designer rules
		internal bool addNewIncl;
		public System.Web.UI.Design.TemplatedControlDesigner gridDesigner;
		internal bool bInitialized;
		internal bool bLoadedPostData;
		// When the Grid is rendered as part of a new row - it refills itself with old data
		internal bool isPostDataLoaded;
		internal bool bCreateChildrenAllowed = true;
		internal int expandingRow = -1;
		private bool isDisposing;
		private bool doNotClearDataSource;
		private bool needPerformGroupRows;
		private int validatorNumber = -1;		
		internal System.Collections.ArrayList invalidChangedCellPairs = new System.Collections.ArrayList();
		private object tempValidationProperty;
		
		internal UltraGridCell lastSearchedCell;
		internal string lookingString;
		internal bool backwardSearch;
		internal bool findExact;
		private System.ComponentModel.IComponent navBar;

		private Infragistics.WebUI.UltraWebGrid.StyleResolver resolver;

		internal RendererConsumerBase mRendererConsumer;
		private RenderDtdType documentType = RenderDtdType.Unknown;
			
		private bool dropDownCombo;

		private StringBuilder renderedPostJavaScript = null;

		// Access sql info and Sort Order
		internal string sqlWhere;
		internal string _sortOrder;
		internal int[] rowToExpand = null;
		internal int rowToStart = 0;
		internal int indexToStart = 0;

		// Referential Selection Support
			internal bool selRowsChanged;
			internal bool selColsChanged;
			internal bool selCellsChanged;
			internal bool gridUpdated;
			internal SelectedRowsCollection oldSelRows = null; 
			internal SelectedCellsCollection oldSelCells = null;
			internal SelectedColsCollection oldSelCols = null;

		private int _autoRowCount;
		// used to determine if a binding involves the DataSourceID
		private bool needDataBind;
		private bool isXmlHttpRequest;
		private bool renderStarted;

		private System.Web.UI.Design.IDataSourceFieldSchema[] dataSourceSchema;
		private DataSourceSelectArguments dsArguments;
		private DBBinding dataBinding;
		#endregion

		#region Private Renderers

		private GridRendererBase renderer;
		
		#endregion
		#region ISupportPresetSerialization Interface Implementation
		
		System.Xml.XmlDocument ISupportPresetSerialization.FilterDocument
		{
			get
			{
				// Once loaded, the same XmlDocument instance is returned on every later access.
				if (this.filterDoc != null)
					return this.filterDoc;

				System.Xml.XmlDocument xmlDoc = null;

				System.IO.Stream stream = null;
				System.Xml.XmlTextReader xmlReader = null;

				try
				{
					// The mask is read from an embedded resource. If the resource is missing, null
					// is returned and nothing is cached, so the lookup is repeated on every
					// access.
					stream = typeof(UltraWebGrid).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebGrid.UltraWebGridPresetMask.xml");

					if (stream == null)
						return null;

					xmlReader = new System.Xml.XmlTextReader(stream);

					if (xmlReader != null)
					{
						xmlDoc = new XmlDocument();
						xmlDoc.Load(xmlReader);		
					}

					// The loaded document is cached only after a successful load. Any exception is
					// swallowed, leaving filterDoc null, so a later access tries to load it again.
					this.filterDoc = xmlDoc;
				}
				catch (System.Exception)
				{
				}
				finally
				{
					// Both the reader and the stream are closed in finally, on success and on
					// failure alike.
					if (xmlReader != null)
						xmlReader.Close();
					xmlReader = null;

					if (stream != null)
						stream.Close();
					stream = null;
				}

				return this.filterDoc;
			}
		}

		/// <summary>
		/// Saves the current static properties of the control to a memeber of preset collection
		/// </summary>
		/// <param name="filePath">The full path to the xml document where to save the xml document</param>
		/// <param name="name">The name you want to give to the preset</param>
		/// <param name="desc">The description you want to give to the preset</param>
		/// <param name="presetType">How much of the static properties of the control to include in the preset</param>
		public void SavePreset(string filePath, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, filePath, name, desc, presetType);
		}
		/// <summary>
		/// Saves the current static properties of the control to a memeber of preset collection
		/// </summary>
		/// <param name="textWriter">The StreamWriter object to save the xml document</param>
		/// <param name="name">The name you want to give to the preset</param>
		/// <param name="desc">The description you want to give to the preset</param>
		/// <param name="presetType">How much of the static properties of the control to include in the preset</param>
		public void SavePreset(TextWriter textWriter, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, textWriter, name, desc, presetType);
		}
		/// <summary>
		/// Saves the current static properties of the control to a memeber of preset collection
		/// </summary>
		/// <param name="stream">The Stream object to save the xml document</param>
		/// <param name="name">The name you want to give to the preset</param>
		/// <param name="desc">The description you want to give to the preset</param>
		/// <param name="presetType">How much of the static properties of the control to include in the preset</param>
		public void SavePreset(Stream stream, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, stream, name, desc, presetType);
		}


		/// <summary>
		/// Populates the grid with data from XML source.
		/// </summary>
		/// <param name="filePath">The full path to the xml document where to load the preset from.</param>
		/// <param name="reset">True if you want to reset the added presets. Otherwise false.</param>
		public void LoadPreset(string filePath, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, filePath, reset);
		}

		/// <summary>
		/// Populates the grid with data from XML source.
		/// </summary>
		/// <param name="stream">The Stream object to load the preset from.</param>
		/// <param name="reset">True if you want to reset the added presets. Otherwise false.</param>
		public void LoadPreset(Stream stream, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, stream, reset);
		}

		/// <summary>
		/// Populates the grid with data from XML source.
		/// </summary>
		/// <param name="reader">The TextReader to load the preset from.</param>
		/// <param name="reset">True if you want to reset the added presets. Otherwise false.</param>
		public void LoadPreset(TextReader reader, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, reader, reset);
		}
		
		#endregion ISupportPresetSerialization Interface Implementation

		internal static bool IsNullOrEmpty(string s)
		{
			return String.IsNullOrEmpty( s );
		}

		
		#region Inherited Properties
		public override ControlCollection Controls
		{
			get
			{
				return base.Controls;
			}
		}
		#endregion	
		
		internal bool NeedPerformGroupRows
		{
			get { return needPerformGroupRows; }
			set { needPerformGroupRows = value; }
		}

		#region Collection Change triplet
		
		internal static ulong CreateCollectionChangeTriplet( ushort operationType, uint index, ushort objectType )
		{
			// Packs one collection change into a single 64-bit value. The object type goes in bits
			// 48–63, the operation type in bits 32–47 and the index in bits 0–31. For example,
			// objectType 2, operationType 1 and index 5 give 0x0002_0001_0000_0005. The casts to
			// ulong must happen before the shifts; shifting a ushort would shift a 32-bit int
			// instead.
			return ( ulong )objectType << 48 | ( ulong )operationType << 32 | ( ulong )index;
		}

		internal static ushort GetOperationTypeFromCollectionChangeTriplet( ulong triplet )
		{
			// Masks out bits 32–47 and shifts them down, the reverse of the operationType
			// placement in CreateCollectionChangeTriplet.
			return ( ushort )( ( 0xffff00000000 & triplet ) >> 32 );
		}

		internal static uint GetIndexFromCollectionChangeTriplet( ulong triplet )
		{
			// Keeps only the low 32 bits, which hold the index.
			return ( uint )( 0xffffffff & triplet );
		}

		internal static ushort GetObjectTypeFromCollectionChangeTriplet( ulong triplet )
		{
			// Masks out the top 16 bits and shifts them down to recover the object type.
			return ( ushort )( ( 0xffff000000000000 & triplet ) >> 48 );
		}
		#endregion
		
		#region ClientResponse
		/// <summary>
		/// Interface from ICallbackEventHandler that is used to return information to the client.
		/// </summary>
		/// <returns>A response that describes what grid rows need to be updated on the client.</returns>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.WebUI.UltraWebGrid.XmlHTTPResponse ClientResponse
		{
			get { return this.clientResponse; }
		}
		#endregion ClientResponse

		#region ValidationProperty
		
		// need this to support ValidationSummary Control
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object ValidationProperty
		{
			get
			{
				// The tempValidationProperty is assigned while a validator is
				// validating one of the changed cell values
				if (this.tempValidationProperty != null)
					return tempValidationProperty;
				
				// Each call moves this grid on to the next page validator, so repeated calls cycle
				// through every validator in Page.Validators. The caller gets a value that matches
				// the validator currently being evaluated.
				if (this.Page.Validators.Count > 0)
				{
					this.validatorNumber++;
					// When we hit the end of the array we need to restart it back at 0
					if (this.validatorNumber >= this.Page.Validators.Count)
					{
						// Wrapping to 0 means one full pass over the validators has finished. The
						// invalid pairs collected in that pass are dropped so the next pass starts
						// empty.
						this.validatorNumber = 0;
						// Clear array for the next iteration.  We don't want to keep this persisted
						// amongst validations.
						this.invalidChangedCellPairs.Clear();
					}
					
					// Need to make sure the Validator is a BaseValidator 
					// because the IValidator collection it contains also contains
					// ValidationSummary objects which do not have ControlToValidate properties
					while (this.validatorNumber < this.Page.Validators.Count
						&& !(this.Page.Validators[this.validatorNumber] is System.Web.UI.WebControls.BaseValidator
						&& ((System.Web.UI.WebControls.BaseValidator)this.Page.Validators[this.validatorNumber]).ControlToValidate == this.ID))
					{
						// Skips validators that are not BaseValidators, or whose ControlToValidate
						// is not this grid's ID. If none match, validatorNumber ends equal to
						// Count.
						this.validatorNumber++;
					}					

					if (this.validatorNumber < this.Page.Validators.Count)
					{
						// We will return the last non-valid value or else the first valid value out so
						// the ValidationSummary control will either display the first error, or an error
						ChangedCellPair lastChangedCell = null;
						// Loop through all the columns and find all the cells 
						// that have updated values and whose ID is in the Validators
						// ControlToValidate list
						for (int i = 0; i < this.Bands.Count; i++)
						{
							for (int j = 0; j < this.Bands[i].Columns.Count; j++)
							{
								UltraGridCell lastCell = null;

								if (this.Bands[i].Columns[j].HasValidators)
								{
									// These must only run if the Column maps to the Validator
									// since you can have multiple columns assigning values to the same client
									// side control
									for (int iv = 0; iv < this.Bands[i].Columns[j].Validators.Count; iv++)
									{
										// A column takes part only if one of its validator entries
										// names the validator currently selected.
										if (this.Bands[i].Columns[j].Validators[iv].Value == ((System.Web.UI.WebControls.BaseValidator)this.Page.Validators[this.validatorNumber]).ID)
										{
											ChangedCellPair changedCell = null;

											// Each call resumes after lastCell, so every changed
											// cell in the column is validated in turn. The loop
											// stops when no further changed value is returned.
											while ((changedCell = GetChangedPostBackValue(this.Bands[i].Columns[j], lastCell)) != null) 
											{
												// While this is set, the getter returns the cell's
												// value straight away. That is how the validator's
												// Validate() call sees the value of this one cell.
												this.tempValidationProperty = changedCell.ChangedValue;
												
												((System.Web.UI.WebControls.BaseValidator)this.Page.Validators[validatorNumber]).Validate();
												// We now need to copy the invalid entities so they
												// can be added back to the array on the next re-send.
												if (!this.Page.Validators[this.validatorNumber].IsValid)
												{
													// Invalid pairs are kept across calls until the
													// validator cycle wraps around to 0.
													this.invalidChangedCellPairs.Add(changedCell);
													lastChangedCell = changedCell;
												}
												// A required field validator keeps the value it
												// examined when no non-valid value was kept
												else if (lastChangedCell == null && this.Page.Validators[this.validatorNumber] is System.Web.UI.WebControls.RequiredFieldValidator)
													lastChangedCell = changedCell;
												
												// Start the array where we left off last time
												lastCell = changedCell.Cell;
											}
										}
									}
								}
							}
						
							// Cleared after each band so that later reads of ValidationProperty
							// fall through to the normal cycling logic again.
							this.tempValidationProperty = null;
							
							// If we have a changedcell object at this point, we return the
							// actual value to the ValidationSummary that errored last.
							if (lastChangedCell != null)
								return lastChangedCell.ChangedValue;
						}
					}
				}

				// When no changed cell produced a value and the current validator is a
				// RequiredFieldValidator, true is returned as a non-empty value.
				if (this.Page.Validators != null && this.Page.Validators.Count > 0 && this.validatorNumber < this.Page.Validators.Count && this.Page.Validators[this.validatorNumber] != null && this.Page.Validators[this.validatorNumber] is System.Web.UI.WebControls.RequiredFieldValidator)
				{
					return true;
				}

				return null;
			}

		}
		#endregion ValidationProperty

		private XmlHTTPResponse clientResponse = new XmlHTTPResponse();
		private XmlHTTPRequestType xmlRequestType;


		#region DESIGNER VARIABLES
		
		// Designer tips
		internal int serverRowsLength = -1;
		private string boundDataSourceID = string.Empty;
		private string designDataSourceID = string.Empty;
		private bool firstTimeInit = true;
		#endregion
		
	
		#region Constructors
		public UltraWebGrid() 
		{
			// A single binding helper is created for each grid instance.
			dataBinding = new DBBinding( this );
			license = LicenseManager.Validate(typeof(UltraWebGrid),this) as UltraLicense; 

			mRendererConsumer = new RendererConsumerBase();
		}
		
		// Read only property that gives access to the StyleResolver.
		//
		private StyleResolver Resolver
		{
			get
			{
				// The resolver is created on first use if no layout code has created it yet.
				if ( null == this.resolver )
					this.resolver = new StyleResolver( this.lo );

				return this.resolver;
			}
		}

		/// <summary>
		/// Constructs the grid
		/// </summary>
		/// <param name="id">The ID with which the grid is declared.</param>
		public UltraWebGrid(string id) : this()
		{
			ID = id;
			license = LicenseManager.Validate(typeof(UltraWebGrid),this) as UltraLicense; 

			mRendererConsumer = new RendererConsumerBase();

			Initialize();
		}

		#endregion
		
		internal string GetGridName()
		{
			string name = ClientID;
			// The client ID has its underscores replaced with 'x' to form the grid name used by
			// the layout.
			name = name.Replace("_", "x");
			return name;

		}
		#region Internal Methods

		#region Initialize

		internal void Initialize()
		{
			// This guard makes Initialize safe to call both from the string constructor and from
			// OnInit. The layout is created only once.
			if (this.bInitialized) 
			{
				return;
			}
			
			CreateLayoutObject();

			// The DataSourceID seen at initialization is recorded as the bound source.
			this.BoundDataSourceID = this.DataSourceID;
						
			// The document type is needed before rendering. It is resolved here, at initialization
			// time.
			this.IdentifyDocumentType(this.Page);
			
			this.bInitialized = true;
		}

		private void CreateLayoutObject () 
		{
			// initialize the Layout object
			if (lo == null) 
			{
				lo = new UltraGridLayout();
				lo.Grid = this;

				// The resolver is recreated together with the layout, so it always wraps the
				// current layout object.
				this.resolver = new StyleResolver(this.lo);
			}

			// Initialize the layout's internal grid's name with the grid's name
			lo.Name = this.GetGridName();

			// Copy temp objects over into the layout
			if (this.tempBands != null)
				lo.setBands(this.tempBands);
			if (this.tempRows != null)
				lo.Rows = this.tempRows;

			// Adding support for column destroying and recreating
			lo.Bands.Lo = lo;
			if (lo.HasAddNewBox)
				lo.AddNewBox.lo = lo;
			if (lo.GroupByBox != null)
				lo.GroupByBox.lo = lo;
			
			// Create Main Band
			if (lo.Bands.Count == 0) 
			{
				UltraGridBand newBand = new UltraGridBand();
				lo.Bands.Add(newBand);
				lo.Rows.Band = newBand;
			}

			// initialize the Band objects backing collections
			foreach ( UltraGridBand band in lo.Bands )
			{
				band.Layout = lo;
				band.Columns.setBand(band);
				foreach ( UltraGridColumn column in band.Columns )
				{
					column.setPrimaryCollection(band.Columns);
				}
			}

			// Layout
			lo.Grid = this;
			
			int tempRowsCount = lo.Rows.Count;
			// Set Band
			lo.Rows.Band = lo.Bands[0];
		}

		#endregion
		#region DataSource Support Section

		/// <summary>
		/// Overrides OnDataPropertyChanged. Resets the scroll position when the
		/// grid is no longer bound to a data source.
		/// </summary>
		protected override void OnDataPropertyChanged() 
		{
			base.OnDataPropertyChanged();
				
			// If we are not bound to either datasource then reset the row scrolling
			// since we may be in a paging scenario 
			if( this.DataSource == null )
			{
				if( this.DataSourceID == null || this.DataSourceID.Length == 0 )
				{
					if ( this.DisplayLayout != null )
					{
					    this.DisplayLayout.ScrollTop = 0;
					    this.DisplayLayout.ScrollLeft = 0;
					    // rowToStart is reset together with the scroll offsets so that paging
					    // restarts at the first row.
					    this.rowToStart = 0;
					}
				}
			}
		}

		private bool isRendertime;

		#endregion
		#endregion

		#region Specific signatured Methods
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);		
			Control_Load();
		}
		
		protected override void OnInit( EventArgs e )
		{
			base.OnInit( e );
			Control_Init();
			// Registration happens only when a calc manager was already assigned before
			// initialization.
			if ( null != this.calcManager )
				this.RegisterWithCalcManager( );
		}

		private void Control_Init( )
		{
			Initialize();

			// Column collections are initialized after Initialize, because the bands only exist
			// once the layout has been created.
			for( int iBand = 0, bandCount = this.Bands.Count; iBand < bandCount; iBand++ )
				this.Bands[iBand].Columns.OnInit( );
		}

		private void Control_Load()
			{
			// Xml load-on-demand needs a data source on every request. It fails fast unless
			// InitializeDataSource is handled, DataSourceID binding is used, or this is the
			// XmlHttp request itself.
			if (DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && !InitializeDataSourceHandled() && !IsBoundUsingDataSourceID && !IsXmlHttpRequest)
			{
				throw new Exception(SR.GetString("LD_UltraGridLayout_LoadOnDemand_Xml_Settings"));
			}

			FindCalcManagerAndRegisterWithIt();
			
			// On a postback whose post data has already been loaded, the rows are rebuilt from
			// that data and no rebinding is done.
			if (this.Page.IsPostBack && this.bLoadedPostData)
				return;

			if ( this.Rows.Count == 0 ) 
			{
				// Binding is attempted only when the grid holds no rows. A handled
				// InitializeDataSource event supplies the data itself.
				bool handled = OnInitializeDataSource();
				
				if (handled != true) 
				{
					// If the control is complete to get the initial data on postbacks it should
					// be bound on postbacks to get the data the first time.
					//
					if ( !this.IsBoundUsingDataSourceID || this.Page.IsPostBack)
						this.DataBind();
				}
			}
		}

		#endregion

		#region IGetClientSideEvents

		object Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideEvents()
		{
			if (lo == null)
				return null;

			return DisplayLayout.ClientSideEvents;
		}

		string Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}
		
		#endregion

		#region Control Member Properties
		#region DisplayLayout
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebGrid_P_DisplayLayout"),
		NotifyParentProperty(true),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)
		]
		public UltraGridLayout DisplayLayout
		{
			get 
			{
				// Creates the layout lazily. The constructors do not create it, so this getter and
				// CreateLayoutObject both guard against null.
				if (lo == null) {
					lo = new UltraGridLayout();
					lo.Grid = this;

					this.resolver = new StyleResolver(this.lo);
				}
				return lo;
			}			
		}
		#endregion // DisplayLayout
		
		#region CssClass
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		Browsable(false)
		]
		
		public override string CssClass
		{
			get
			{
					return DisplayLayout.FrameStyle.CssClass;
			}
			set	
			{
				// Skipped when the layout does not exist yet, so setting the value never forces
				// the layout to be created.
				if (lo != null) // Issued only in design mode
					DisplayLayout.FrameStyle.CssClass = value;
			}
		}
		#endregion // CssClass

		#region Enabled
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override bool Enabled
		{
			get
			{
				// The grid always reports itself as enabled, and the value passed to the setter is
				// ignored.
				return true;
			}
			set	
			{
			}
		}
		#endregion // Enabled

		#region ToolTip
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string ToolTip
		{
			get
			{
				return "";
			}
			set
			{
			}
		}
		#endregion // ToolTip

		#region AccessKey
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string AccessKey
		{
			get
			{				
				return "";
			}
			set
			{	
			}
		}
		#endregion // AccessKey

		#region Browser
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebGrid_P_Browser"),
		NotifyParentProperty(true),
		DefaultValue(typeof(BrowserLevel), "Auto")
		]
		public BrowserLevel Browser
		{
			get 
			{
				object o = ViewState["Browser"];
				if (o != null) {
					return (BrowserLevel)o;
				}
				else {
					return BrowserLevel.Auto;
				}
			}
			set
			{
				// If the Browser Level is non-Xml, no reason to keep
				// SOAP style things on
				if (value != BrowserLevel.Xml && this.DisplayLayout != null)
				{
					if (this.DisplayLayout.ReadOnly != ReadOnly.NotSet)
						this.DisplayLayout.ReadOnly = ReadOnly.NotSet;
					if (this.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml)
						this.DisplayLayout.LoadOnDemand = LoadOnDemand.NotSet;
					if (this.DisplayLayout.AllowColumnMovingDefault == AllowColumnMoving.OnClient)
						this.DisplayLayout.AllowColumnMovingDefault = AllowColumnMoving.OnServer;
					for (int i = 0; i < this.Bands.Count; i++)
					{
						if (this.Bands[i].AllowColumnMoving == AllowColumnMoving.OnClient)
							this.Bands[i].AllowColumnMoving = AllowColumnMoving.OnServer;						
					}
				}

				// Stored in view state, so the level survives postbacks. Auto is returned when it
				// was never set.
				this.ViewState["Browser"] = value;
			}
		}
		#endregion // Browser

		#region DocumentType

		protected internal RenderDtdType DocumentType
		{
			get{ return this.documentType; }
		}

		protected void IdentifyDocumentType(System.Web.UI.Page p)
		{
			// The document type is cached once it has been identified.
			//
			if (this.documentType != RenderDtdType.Unknown)
				return;

			// Default value
			this.documentType = RenderDtdType.Unknown;

			// just for sake if the user accidentally sends
			// in a null reference
			if ( p == null || p.Controls == null || p.Controls.Count <= 0)
				return;
			
			Control ctlAtStart = p.Controls [0];

			// If we encounter a master page as the first control, then we'll
			// step inside of it to find the literal on the first level of the document.
			//
			while (ctlAtStart != null && ctlAtStart is MasterPage)
			{
				// stop if we didn't find any children
				if (ctlAtStart.Controls.Count == 0)
					ctlAtStart = null;
				else
					ctlAtStart = ctlAtStart.Controls[0];
			}

			LiteralControl lit = ctlAtStart as LiteralControl;
			
			// just make sure to have a valid literal
			if (lit == null )
				return;

			// Look for the <!DOCTYPE on its own and then get just that tag for evaluation.
			//
			string docType = lit.Text.ToUpperInvariant();

			// The text was upper-cased above, so the search matches the doctype whatever the case
			// in the markup.
			int indexOfDocType = docType.IndexOf("<!DOCTYPE HTML");

			if (indexOfDocType > -1)
			{
				int indexOfEndOfDocType = docType.IndexOf(">", indexOfDocType);
				
				// Cuts the string down to the doctype tag alone, without its closing '>'. Later
				// searches therefore cannot match text further on in the page.
				docType = docType.Substring(indexOfDocType, indexOfEndOfDocType - indexOfDocType);

				// docType now starts with the tag, so positions are relative to it
				int w3CDtd = docType.IndexOf( "-//W3C//DTD " );
				if ( w3CDtd <= -1 )
				{
					this.documentType = RenderDtdType.Other;
					return;
				}

				// The search starts after the 12-character "-//W3C//DTD " marker, so only the DTD
				// name part is examined.
				int versionIndex = docType.IndexOf( "XHTML 1.0", w3CDtd + 12 );
				if ( versionIndex > -1 )
				{
					// versionIndex + 9 skips past "XHTML 1.0", which is 9 characters, so the keyword is
					// looked for only after the version.
					if ( docType.IndexOf( "TRANSITIONAL", versionIndex + 9 ) != -1 )
						this.documentType = RenderDtdType.Xhtml10Transitional;
					else if ( docType.IndexOf( "STRICT", versionIndex + 9 ) != -1 )
						this.documentType = RenderDtdType.Xhtml11Strict;
					else
						this.documentType = RenderDtdType.Other;

					// if it's a known doctype, don't continue to
					// examine the string other than for default
					return;
				}

				versionIndex = docType.IndexOf( "XHTML 1.1//EN" );
				if ( versionIndex > -1 )
				{
					this.documentType = RenderDtdType.Xhtml11Strict;
					return;
				}

				// This is checked after the XHTML forms, because "XHTML 1.0" also contains "HTML
				// 1.0". Testing XHTML first stops an XHTML doctype from falling into the HTML 4.0
				// branches.
				versionIndex = docType.IndexOf( "HTML 4.0", w3CDtd + 12 );
				if ( versionIndex > -1 )
				{
					if ( docType.IndexOf( "TRANSITIONAL", versionIndex + 9 ) != -1 )
						this.documentType = RenderDtdType.Html40Transitional;
					else if ( docType.IndexOf( "FRAMESET", versionIndex + 9 ) != -1 )
						this.documentType = RenderDtdType.Html40Frameset;
					else if ( docType.IndexOf( "//", versionIndex + 8 ) != -1 )
						this.documentType = RenderDtdType.Html40Strict;
					else
						this.documentType = RenderDtdType.Other;

					// if it's a known doctype, don't continue to
					// examine the string other than for default
					return;
				}

				// A W3C doctype that matches none of the known versions is classed as Other.
				this.documentType = RenderDtdType.Other;
				return;
			}
			
			// The first literal on the page has no doctype at all, which is distinct from Unknown,
			// the state meaning "not yet examined".
			this.documentType = RenderDtdType.DefaultMissing;
		}
		#endregion // DocumentType

		#region Member CSS stuff

		#region BackColor
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebGrid_P_BackColor"),
		NotifyParentProperty(true),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override Color BackColor
		{
			get 
			{
				return DisplayLayout.FrameStyle.BackColor;
			}
			set
			{
				DisplayLayout.FrameStyle.BackColor = value;
				if (IsDesign)
					RaiseComponentChanged();
			}
		}
		#endregion // BackColor

		#region BorderColor
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebGrid_P_BorderColor"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override Color BorderColor
		{
			get 
			{
				return DisplayLayout.FrameStyle.BorderColor;
			}
			set
			{
				DisplayLayout.FrameStyle.BorderColor = value;
				if (IsDesign)
					RaiseComponentChanged();
			}
		}
		#endregion // BorderColor

		#region BorderStyle
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebGrid_P_BorderStyle"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override BorderStyle BorderStyle
		{
			get 
			{
				return DisplayLayout.FrameStyle.BorderStyle;
			}
			set
			{
				DisplayLayout.FrameStyle.BorderStyle = value;
				RaiseComponentChanged();
			}
		}
		#endregion // BorderStyle

		#region BorderWidth
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebGrid_P_BorderWidth"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override Unit BorderWidth
		{
			get 
			{
				return DisplayLayout.FrameStyle.BorderWidth;
			}
			set
			{
				DisplayLayout.FrameStyle.BorderWidth = value;
				if (IsDesign)
					RaiseComponentChanged();
			}
		}
		#endregion // BorderWidth

		#region Font
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebGrid_P_Font"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override FontInfo Font
		{
			get 
			{
				return DisplayLayout.FrameStyle.Font;
			}
		}
		#endregion // Font

		#region ForeColor
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebGrid_P_ForeColor"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override Color ForeColor
		{
			get 
			{
				return DisplayLayout.FrameStyle.ForeColor;
			}
			set
			{
				DisplayLayout.FrameStyle.ForeColor = value;
				if (IsDesign)
					RaiseComponentChanged();
			}
		}
		#endregion // ForeColor

		#endregion

		#region CellPadding
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebGrid_P_CellPadding"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue(0)
		]
		public int CellPadding
		{
			get 
			{
				return DisplayLayout.CellPaddingDefault;
			}
			set
			{
				DisplayLayout.CellPaddingDefault = value;
				RaiseComponentChanged();
			}
		}
		#endregion // CellPadding
		#region CellSpacing
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebGrid_P_CellSpacing"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue(0)
		]
		public int CellSpacing
		{
			get 
			{
				return DisplayLayout.CellSpacingDefault;
			}
			set
			{
				DisplayLayout.CellSpacingDefault = value;
				RaiseComponentChanged();
			}
		}
		#endregion // CellSpacing

		#region HorizontalAlign
		[
		LocalizedDescription("LD_UltraWebGrid_P_HorizontalAlign"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		DefaultValue(HorizontalAlign.NotSet)
		]
		public HorizontalAlign HorizontalAlign
		{
			get 
			{
				return DisplayLayout.FrameStyle.HorizontalAlign;
			}
			set
			{
				DisplayLayout.FrameStyle.HorizontalAlign = value;
				RaiseComponentChanged();
			}
		}
		#endregion // HorizontalAlign

		#region GridLines
		[
		LocalizedDescription("LD_UltraWebGrid_P_UltraGridLines"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		DefaultValue(UltraGridLines.Both)
		]
		public UltraGridLines GridLines
		{
			get 
			{ 
				return DisplayLayout.GridLinesDefault;
			}
			set	
			{ 
				DisplayLayout.GridLinesDefault = value;
			}
		}
		#endregion // GridLines

		#region Rows

			#region Rows
		[ 
		LocalizedDescription("LD_UltraWebGrid_P_Rows"),
		LocalizedCategory("LC_Data")
		]

		public RowsCollection Rows
		{
			get
			{          
				// If the layout has not been created yet, hand back a
				// temporary collection that persists until the layout
				// picks it up.
				if (this.lo == null)
				{
					if (this.tempRows == null)
						this.tempRows = new RowsCollection();
					return this.tempRows;
				}
				return DisplayLayout.Rows;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRows()
		{
			// Rows are serialized only when a layout exists and it holds at least one row.
			// Checking lo first avoids creating a layout just to test this.
			return this.lo != null && this.DisplayLayout.Rows.Count > 0;
		}
		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetRows()
		{
			// Does nothing when there are no rows to reset.
			if ( ! this.ShouldSerializeRows() )
			{
				return;
			}

			this.Rows.Clear( true );

			// update the grid display at the time of resetting rows
			if ( this.IsDesign)
				Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "Rows" );
		}
		#endregion // Rows

		#endregion // Rows

		#region Columns

		[ 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		LocalizedDescription( "LD_UltraWebGrid_P_Columns" ),
		Editor( typeof( ColumnsEditor ), typeof( System.Drawing.Design.UITypeEditor ) ),
		LocalizedCategory( "LC_Data" )
		]
		public ColumnsCollection Columns
		{
			get
			{
				// Columns always refers to the first band. The other bands' columns are reached
				// through DisplayLayout.Bands.
				return DisplayLayout.Bands[0].Columns;
			}
		}
		#endregion // Columns
		#endregion

		#region Private Members
		internal string _value="";

		internal System.Xml.XmlDocument _valueXml = null;

		private string _eventArguments = "";
		private string caption = string.Empty;
		#endregion

		private ActiveCellChangeEventHandler activeCellChangeHandler;
		private ActiveRowChangeEventHandler activeRowChangeHandler;
		private AddRowEventHandler addRowHandler;
		private AddRowBatchEventHandler addRowBatchHandler;
		private ClickCellButtonEventHandler clickCellButtonHandler;
		private ClickEventHandler clickHandler;
		private CollapseRowEventHandler collapseRowHandler;
		private ColumnMoveEventHandler columnMoveHandler;
		private ColumnSizeChangeEventHandler columnSizeChangeHandler;
		private ClickEventHandler dblClickHandler;
		private DeleteRowEventHandler deleteRowHandler;
		private DeleteRowBatchEventHandler deleteRowBatchHandler;
		private ExpandRowEventHandler expandRowHandler;
		private GroupColumnEventHandler groupColumnHandler;
		private InitializeBandEventHandler initializeBandHandler;
		private InitializeDataSourceEventHandler initializeDataSourceHandler;
		private XmlHTTPRequestEventHandler xmlHttpRequestHandler;
		private InitializeFooterEventHandler initializeFooterHandler;
		private InitializeLayoutEventHandler initializeLayoutHandler;
		private InitializeRowEventHandler initializeRowHandler;
		private InitializeGroupByRowEventHandler initializeGroupByRowHandler;
		private MoveRowEventHandler moveRowHandler;
		private PageIndexChangedEventHandler pageIndexChangedHandler;
		private RowSizeChangeEventHandler rowSizeChangeHandler;
		private SelectedCellsChangeEventHandler selectedCellsChangeHandler;
		private SelectedColumnsChangeEventHandler selectedColumnsChangeHandler;
		private SelectedRowsChangeEventHandler selectedRowsChangeHandler;
		private SortColumnEventHandler sortColumnHandler;
		private UnGroupColumnEventHandler unGroupColumnHandler;
		private UpdateGridEventHandler updateGridHandler;
		private UpdateCellEventHandler updateCellHandler;
		private UpdateCellBatchEventHandler updateCellBatchHandler;
		private UpdateRowEventHandler updateRowHandler;
		private UpdateRowBatchEventHandler updateRowBatchHandler;
		private DemandLoadEventHandler demandLoadHandler;
		private System.EventHandler genericEventHandler;
		private TemplatedColumnRestoredEventHandler templatedColumnRestoredHandler;
		private ItemCommandEventHandler itemCommandHandler;

		private Infragistics.WebUI.Shared.UltraLicense license;

		private bool bInsidePageChange = false;

		#region IUltraCalcParticipant

		#region Member Variables
		
		private IUltraCalcManager calcManager = null;
		private IUltraCalcManager lastCalcManagerGridRegisteredTo = null;

		#endregion // Member Variables

		#endregion // IUltraCalcParticipant

		private object mTag;

		private bool useAccessibleHeader;
		private BindingOption bindingOption;
		private Infragistics.WebUI.WebControls.ClientMachine _Client;
	}
}
