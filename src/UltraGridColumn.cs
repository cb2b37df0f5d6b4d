using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A column of a band: the data it shows, how its cells are edited and shown, and its header
	/// and footer. Settings the column leaves unset fall back to the band and then the layout.
	/// </summary>
	public class UltraGridColumn : IKeyedObject, IStateManager
	{
		#region Private Members

		// style slots
		private const int CellSlot = 0, CellButtonSlot = 1, HeaderSlot = 2, FooterSlot = 3, SelectedCellSlot = 4,
			SelectedHeaderSlot = 5, FormulaErrorSlot = 6;
		internal const int FooterFormulaErrorSlot = 7;

		internal readonly StyleSlots styles = new StyleSlots(8);
		private ColumnsCollection primaryCollection;
		private ColumnHeader header;
		private ColumnFooter footer;
		private ValueList valueList;
		private ListItemCollection validators;
		private FormulaHolder formulaHolder;
		private bool isTrackingViewState;
		private StateBag viewState;

		internal IProvidesEmbeddableEditor editorControl;			// the embeddable editor of the column, when one is attached

		#endregion Private Members

		#region Identity

		public string Key
		{
			get { return Get<string>("Key", null); }
			set { ViewState["Key"] = value; }
		}

		/// <summary>The data field the column is bound to.</summary>
		public string BaseColumnName
		{
			get { return Get<string>("BaseColumnName", null); }
			set { ViewState["BaseColumnName"] = value; }
		}

		/// <summary>True when the column was created for a data field.</summary>
		public bool IsBound
		{
			get { return Get("IsBound", false); }
			set { ViewState["IsBound"] = value; }
		}

		/// <summary>The full name of the type of the column's values.</summary>
		public string DataType
		{
			get { return Get("DataType", typeof(string).FullName); }
			set { ViewState["DataType"] = value; }
		}

		/// <summary>The TypeCode of DataType, as the client script receives it.</summary>
		internal int DataTypeInt()
		{
			return (int)System.Type.GetTypeCode(System.Type.GetType(DataType));
		}

		internal void setPrimaryCollection(ColumnsCollection columns)
		{
			primaryCollection = columns;
		}

		public UltraGridBand Band
		{
			get { return primaryCollection != null ? primaryCollection.Band : null; }
		}

		/// <summary>The column's position in its band's Columns.</summary>
		public int Index
		{
			get { return primaryCollection != null ? primaryCollection.IndexOf(this) : -1; }
		}

		/// <summary>The client id of the column, the same as its header's.</summary>
		public string Id
		{
			get { return Band.Layout.Name + "c_" + Band.Index.ToString() + "_" + Index.ToString(); }
		}

		/// <summary>True when the column is in the layout's SelectedColumns.</summary>
		public bool Selected
		{
			get
			{
				SelectedColsCollection selected = Band.Layout.SelectedColumns;
				for (int i = 0; i < selected.Count; i++)
					if (selected[i] == this)
						return true;
				return false;
			}
		}

		#endregion Identity

		#region Grouping and sorting

		/// <summary>
		/// Grouping puts the column at the front of its band's SortedColumns, after the columns
		/// already grouped, and registers it with the layout; ungrouping takes it out of both.
		/// Either way the grid regroups its rows.
		/// </summary>
		public bool IsGroupByColumn
		{
			get { return Get("IsGroupByColumn", false); }
			set
			{
				if (value == IsGroupByColumn)
					return;
				UltraGridBand band = Band;
				SortedColsCollection sorted = band.SortedColumns;
				if (value)
				{
					sorted.Remove(this);
					int i = 0;
					while (i < sorted.Count && sorted[i].IsGroupByColumn)
						i++;
					ViewState["IsGroupByColumn"] = true;
					sorted.Insert(i, this);
					band.Layout.RegisterGroupByColumn(this);
				}
				else
				{
					// the registry orders columns by their place in SortedColumns, so leave it first
					band.Layout.UnRegisterGroupByColumn(this);
					ViewState["IsGroupByColumn"] = false;
					sorted.Remove(this);
				}
				band.Layout.Grid.NeedPerformGroupRows = true;
			}
		}

		public SortIndicator SortIndicator
		{
			get { return Get("SortIndicator", SortIndicator.None); }
			set
			{
				ViewState["SortIndicator"] = value;
				if (Band != null)
					Band.RefreshSortOrder();
			}
		}

		public HeaderClickAction HeaderClickAction
		{
			get { return Get("HeaderClickAction", HeaderClickAction.NotSet); }
			set { ViewState["HeaderClickAction"] = value; }
		}

		public HeaderClickAction HeaderClickActionResolved
		{
			get { return HeaderClickAction != HeaderClickAction.NotSet ? HeaderClickAction : Band.Layout.HeaderClickActionDefault; }
		}

		/// <summary>True when the column's values can be compared, so its rows can be sorted by it.</summary>
		public bool IsSortable()
		{
			System.Type type = System.Type.GetType(DataType);
			return type == null || typeof(IComparable).IsAssignableFrom(type);
		}

		public AllowGroupBy AllowGroupBy
		{
			get { return Get("AllowGroupBy", AllowGroupBy.Default); }
			set { ViewState["AllowGroupBy"] = value; }
		}

		#endregion Grouping and sorting

		#region Appearance

		public ColumnHeader Header
		{
			get
			{
				if (header == null)
					header = new ColumnHeader(this);
				return header;
			}
		}

		public string HeaderText
		{
			get { return Header.Caption; }
			set { Header.Caption = value; }
		}

		public ColumnFooter Footer
		{
			get
			{
				if (footer == null)
					footer = new ColumnFooter(this);
				return footer;
			}
		}

		public bool HasFooter
		{
			get { return footer != null; }
		}

		public string FooterText
		{
			get { return footer != null ? footer.Caption : null; }
			set { Footer.Caption = value; }
		}

		public SummaryInfo FooterTotal
		{
			get { return Get("FooterTotal", SummaryInfo.NotSet); }
			set { ViewState["FooterTotal"] = value; }
		}

		public bool Hidden
		{
			get { return Get("Hidden", false); }
			set { ViewState["Hidden"] = value; }
		}

		/// <summary>A column kept on the server only, never sent to the client.</summary>
		public bool ServerOnly
		{
			get { return Get("ServerOnly", false); }
			set { ViewState["ServerOnly"] = value; }
		}

		public Unit Width
		{
			get { return Get("Width", Unit.Empty); }
			set { ViewState["Width"] = value; }
		}

		/// <summary>Width, else the band's DefaultColWidth, else the layout's ColWidthDefault.</summary>
		public Unit WidthResolved
		{
			get
			{
				if (!Width.IsEmpty)
					return Width;
				return Band.DefaultColWidth.IsEmpty ? Band.Layout.ColWidthDefault : Band.DefaultColWidth;
			}
		}

		/// <summary>The mask the values are shown and edited with.</summary>
		[Editor(typeof(MaskEditor), typeof(UITypeEditor))]
		public string Format
		{
			get { return Get<string>("Format", null); }
			set { ViewState["Format"] = value; }
		}

		public string NullText
		{
			get { return Get<string>("NullText", null); }
			set { ViewState["NullText"] = value; }
		}

		public string NullTextResolved
		{
			get { return NullText ?? Band.NullTextResolved; }
		}

		public ColumnType Type
		{
			get { return Get("Type", ColumnType.Default); }
			set { ViewState["Type"] = value; }
		}

		public CellButtonDisplay CellButtonDisplay
		{
			get { return Get("CellButtonDisplay", default(CellButtonDisplay)); }
			set { ViewState["CellButtonDisplay"] = value; }
		}

		public CellMultiline CellMultiline
		{
			get { return Get("CellMultiline", CellMultiline.Default); }
			set { ViewState["CellMultiline"] = value; }
		}

		public bool MergeCells
		{
			get { return Get("MergeCells", false); }
			set { ViewState["MergeCells"] = value; }
		}

		/// <summary>The value text formatted with Format in the current culture; null gives NullTextResolved.</summary>
		public string GetFormattedText(object value)
		{
			if (value == null)
				return NullTextResolved;
			IFormattable formattable = value as IFormattable;
			return formattable != null && Format != null && Format.Length > 0 ? formattable.ToString(Format, CultureInfo.CurrentCulture) : value.ToString();
		}

		/// <summary>The unformatted value text in the culture given.</summary>
		public string GetCulturedText(object value, CultureInfo culture)
		{
			if (value == null)
				return string.Empty;
			IFormattable formattable = value as IFormattable;
			return formattable != null ? formattable.ToString(null, culture) : value.ToString();
		}

		/// <summary>The text HTML encoded; an empty text gives a non-breaking space so the cell keeps its height.</summary>
		internal string ConvertToBrowserFriendly(string text)
		{
			return text == null || text.Length == 0 ? "&nbsp;" : HttpUtility.HtmlEncode(text);
		}

		#endregion Appearance

		#region Editing

		public AllowUpdate AllowUpdate
		{
			get { return Get("AllowUpdate", AllowUpdate.NotSet); }
			set { ViewState["AllowUpdate"] = value; }
		}

		public AllowSizing AllowResize
		{
			get { return Get("AllowResize", Band.Layout.AllowColSizingDefault); }
			set { ViewState["AllowResize"] = value; }
		}

		public AllowSizing AllowResizeResolved
		{
			get { return AllowResize; }
		}

		public bool AllowNull
		{
			get { return Get("AllowNull", true); }
			set { ViewState["AllowNull"] = value; }
		}

		public Case Case
		{
			get { return Get("Case", Case.NotSet); }
			set { ViewState["Case"] = value; }
		}

		/// <summary>The longest text a cell accepts; 0 for no limit.</summary>
		public int FieldLen
		{
			get { return Get("FieldLen", 0); }
			set { ViewState["FieldLen"] = value; }
		}

		public object DefaultValue
		{
			get { return ViewState["DefaultValue"]; }
			set { ViewState["DefaultValue"] = value; }
		}

		/// <summary>The ID of a control next to the grid that edits the cells.</summary>
		public string EditorControlID
		{
			get { return Get<string>("EditorControlID", null); }
			set { ViewState["EditorControlID"] = value; }
		}

		/// <summary>The client ID of the editor found for EditorControlID while rendering.</summary>
		public string EditorClientID { get; set; }

		public ValueList ValueList
		{
			get
			{
				if (valueList == null)
					valueList = new ValueList();
				return valueList;
			}
		}

		public bool HasValueList
		{
			get { return valueList != null; }
		}

		/// <summary>The IDs of the page validators that check the column's edited values.</summary>
		public ListItemCollection Validators
		{
			get
			{
				if (validators == null)
					validators = new ListItemCollection();
				return validators;
			}
		}

		public bool HasValidators
		{
			get { return validators != null && validators.Count > 0; }
		}

		internal FormulaHolder FormulaHolder
		{
			get
			{
				if (formulaHolder == null)
					formulaHolder = new FormulaHolder(this, this);
				return formulaHolder;
			}
		}

		#endregion Editing

		#region Styles

		public GridItemStyle CellStyle { get { return styles.Get(CellSlot, Grid); } }
		public bool HasCellStyle { get { return styles.Has(CellSlot); } }

		public GridItemStyle CellButtonStyle { get { return styles.Get(CellButtonSlot, Grid); } }
		public bool HasCellButtonStyle { get { return styles.Has(CellButtonSlot); } }

		public GridItemStyle HeaderStyle { get { return styles.Get(HeaderSlot, Grid); } }
		public bool HasHeaderStyle { get { return styles.Has(HeaderSlot); } }
		internal GridItemStyle HeaderStyleMerged { get { return styles.Merged(HeaderSlot, Band.Layout, Band.HeaderStyleMerged); } }

		public GridItemStyle FooterStyle { get { return styles.Get(FooterSlot, Grid); } }
		public bool HasFooterStyle { get { return styles.Has(FooterSlot); } }
		public GridItemStyle FooterStyleMerged { get { return styles.Merged(FooterSlot, Band.Layout, Band.FooterStyleMerged); } }

		public GridItemStyle SelectedCellStyle { get { return styles.Get(SelectedCellSlot, Grid); } }
		public bool HasSelectedCellStyle { get { return styles.Has(SelectedCellSlot); } }
		public GridItemStyle SelectedCellStyleMerged
		{
			get { return styles.Merged(SelectedCellSlot, Band.Layout, Band.HasSelectedRowStyle ? Band.SelectedRowStyle : null, Band.Layout.SelectedRowStyleMerged); }
		}

		public GridItemStyle SelectedHeaderStyle { get { return styles.Get(SelectedHeaderSlot, Grid); } }
		public bool HasSelectedHeaderStyle { get { return styles.Has(SelectedHeaderSlot); } }
		public GridItemStyle SelectedHeaderStyleMerged
		{
			get { return styles.Merged(SelectedHeaderSlot, Band.Layout, Band.HasSelectedHeaderStyle ? Band.SelectedHeaderStyle : null, Band.Layout.SelectedHeaderStyleMerged); }
		}

		public GridItemStyle FormulaErrorStyle { get { return styles.Get(FormulaErrorSlot, Grid); } }
		public bool HasFormulaErrorStyle { get { return styles.Has(FormulaErrorSlot); } }
		public GridItemStyle FormulaErrorStyleMerged { get { return styles.Merged(FormulaErrorSlot, Band.Layout, Band.Layout.FormulaErrorStyleDefault); } }

		internal UltraWebGrid Grid
		{
			get { return Band != null ? Band.Grid : null; }
		}

		#endregion Styles

		#region CopyFrom

		/// <summary>Copies the settings, styles, value list and validators of source.</summary>
		public virtual UltraGridColumn CopyFrom(UltraGridColumn source)
		{
			viewState = null;
			foreach (string name in source.ViewState.Keys)
				ViewState[name] = source.ViewState[name];
			styles.CopyFrom(source.styles);
			footer = source.footer != null ? new ColumnFooter(this) : null;
			Header.Image = source.Header.Image;
			valueList = source.valueList;
			validators = source.validators;
			return this;
		}

		#endregion CopyFrom

		#region IStateManager implementation

		/// <summary>The column's own settings, with those of its header and footer; created on first use.</summary>
		internal StateBag ViewState
		{
			get
			{
				if (viewState == null)
				{
					viewState = new StateBag(false);
					if (isTrackingViewState)
						((IStateManager)viewState).TrackViewState();
				}
				return viewState;
			}
		}

		internal T Get<T>(string name, T unset)
		{
			object o = ViewState[name];
			return o != null ? (T)o : unset;
		}

		/// <summary>Marks every setting of the column to be saved.</summary>
		internal void SetDirty()
		{
			if (viewState != null)
				viewState.SetDirty(true);
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState == null)
				return;
			object[] state = (object[])savedState;
			if (state[0] != null) ((IStateManager)ViewState).LoadViewState(state[0]);
			if (state[1] != null) ((IStateManager)styles).LoadViewState(state[1]);
			if (footer == null && (ViewState["FooterCaption"] != null || styles.Has(FooterFormulaErrorSlot)))
				footer = new ColumnFooter(this);
		}

		object IStateManager.SaveViewState()
		{
			object vs = viewState != null ? ((IStateManager)viewState).SaveViewState() : null;
			object st = ((IStateManager)styles).SaveViewState();
			return vs != null || st != null ? new object[] { vs, st } : null;
		}

		void IStateManager.TrackViewState()
		{
			isTrackingViewState = true;
			if (viewState != null) ((IStateManager)viewState).TrackViewState();
			((IStateManager)styles).TrackViewState();
		}

		#endregion IStateManager implementation
	}
}
