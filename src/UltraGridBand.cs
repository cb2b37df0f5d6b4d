/*
 * Holds one band's settings, styles, columns and sort state, and saves and restores them across
 * postbacks. Plain settings live in a StateBag that is created on first use and read through
 * Get<T>. When a setting is unset, Get<T> returns a fallback, often a layout *Default read at that
 * moment, so the band needs a layout before those getters run. Sorting and grouping go through
 * SortedColumns, and RefreshSortOrder turns that list into a sort string. SaveViewState packs five
 * parts in a fixed order: settings, styles, columns, sorted column indices and add-new row;
 * LoadViewState reads them back in that order.
 */
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// One level of the grid's hierarchy: its columns and the settings of its rows. Settings
	/// the band leaves unset fall back to the layout's *Default properties.
	/// </summary>
	public class UltraGridBand : IStateManager
	{
		#region Private Members

		// style slots
		private const int RowSlot = 0, RowAlternateSlot = 1, HeaderSlot = 2, FooterSlot = 3, RowSelectorSlot = 4,
			EditCellSlot = 5, SelectedRowSlot = 6, SelectedHeaderSlot = 7, GroupByRowSlot = 8, SelectedGroupByRowSlot = 9,
			RowExpAreaSlot = 10, FixedCellSlot = 11, FixedHeaderSlot = 12, FixedFooterSlot = 13;

		/// <summary>
		/// One slot for each of the fourteen constants, 0 through 13, so a new slot constant needs
		/// a larger count here.
		/// </summary>
		private readonly StyleSlots styles = new StyleSlots(14);
		private readonly ColumnsCollection columns = new ColumnsCollection();
		/// <summary>
		/// This is assigned in the constructor because its initializer needs this, which a C# field
		/// initializer cannot use.
		/// </summary>
		private readonly SortedColsCollection sortedColumns;
		private UltraGridLayout layout;
		private AddNewRow addNewRow;
		/// <summary>
		/// The layout sets this through the internal setter. AddNewInternal treats any value other
		/// than 0 as a child band.
		/// </summary>
		private int index;
		private bool isTrackingViewState;
		private StateBag viewState;

		internal string columnsOrder;								// column keys in client order, ';' separated
		internal string sortOrder;									// DataView sort expression of the sorted columns
		internal string lastKey;									// the key before the last change of Key

		#endregion Private Members

		#region Constructors

		public UltraGridBand() : this(false)
		{
		}

		public UltraGridBand(bool trackViewState)
		{
			// Gives the columns collection its band. It runs in the constructor, before any column
			// can be added through Columns.
			columns.setBand(this);
			sortedColumns = new SortedColsCollection(this);
			// Tracking starts only after both collections exist, because TrackViewState calls into
			// styles and columns.
			if (trackViewState)
				((IStateManager)this).TrackViewState();
		}

		#endregion Constructors

		#region Identity

		/// <summary>The band's position in the layout's Bands.</summary>
		public int Index
		{
			get { return index; }
			internal set { index = value; }
		}

		/// <summary>The layout the band belongs to.</summary>
		public UltraGridLayout Layout
		{
			get { return layout; }
			set
			{
				// An add-new row that already exists is moved to the new layout. One created later
				// gets the layout from the AddNewRow getter.
				layout = value;
				if (addNewRow != null)
					addNewRow.Layout = value;
			}
		}

		public UltraWebGrid Grid
		{
			get { return layout != null ? layout.Grid : null; }
		}

		/// <summary>The key of the band; a change keeps the previous key in lastKey.</summary>
		public string Key
		{
			get { return Get<string>("Key", null); }
			set
			{
				// lastKey changes only when the old key is non-empty and differs from the new one.
				// Renaming "Orders" to "Items" sets lastKey to "Orders". Going from null to
				// "Orders", or setting the same key again, leaves lastKey as it was.
				if (Key != null && Key.Length > 0 && Key != value)
					lastKey = Key;
				ViewState["Key"] = value;
			}
		}

		/// <summary>The name of the table the band is bound to.</summary>
		public string BaseTableName
		{
			get { return Get<string>("BaseTableName", null); }
			set { ViewState["BaseTableName"] = value; }
		}

		/// <summary>The data fields, comma separated, that make a row's DataKey.</summary>
		public string DataKeyField
		{
			get { return Get<string>("DataKeyField", null); }
			set { ViewState["DataKeyField"] = value; }
		}

		public ColumnsCollection Columns
		{
			get { return columns; }
		}

		/// <summary>The columns the rows are sorted by; group-by columns come first.</summary>
		public SortedColsCollection SortedColumns
		{
			get { return sortedColumns; }
		}

		/// <summary>True when the band's rows are grouped by a column.</summary>
		public bool IsGrouped()
		{
			// Only the first entry is checked, because grouping puts group-by columns ahead of
			// plain sorted columns.
			return sortedColumns.Count > 0 && sortedColumns[0].IsGroupByColumn;
		}

		/// <summary>Makes sortOrder the DataView sort expression of the sorted columns ("Key, Key2 DESC").</summary>
		internal void RefreshSortOrder()
		{
			// With Name ascending and Date descending, the loop builds "Name,Date DESC". With no
			// sorted columns, sortOrder is an empty string.
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < sortedColumns.Count; i++)
			{
				if (i > 0)
					sb.Append(',');
				sb.Append(sortedColumns[i].Key);
				if (sortedColumns[i].SortIndicator == SortIndicator.Descending)
					sb.Append(" DESC");
			}
			sortOrder = sb.ToString();
		}

		internal long CurrentRowNumber { get; set; }

		internal void ResetCalcReference()
		{
			// Each column's formula is re-added to the layout's calc manager. A footer formula is
			// re-added only when the column already has a footer, because HasFooter does not
			// create one. Layout must be set.
			foreach (UltraGridColumn column in this.Columns)
			{
				column.FormulaHolder.ReAddReferenceToCalcNetwork(this.Layout.CalcManager);
				if (column.HasFooter)
					column.Footer.FormulaHolder.ReAddReferenceToCalcNetwork(this.Layout.CalcManager);
			}
		}

		#endregion Identity

		#region Rows

		/// <summary>The band's add-new row settings; unset ones fall back to the layout's AddNewRowDefault.</summary>
		public AddNewRow AddNewRow
		{
			get
			{
				// The object is created on first read and gets the current layout. If the band is
				// already tracking, the new object starts tracking too, so later changes to it are
				// saved.
				if (addNewRow == null)
				{
					addNewRow = new AddNewRow();
					addNewRow.Layout = layout;
					if (isTrackingViewState)
						((IStateManager)addNewRow).TrackViewState();
				}
				return addNewRow;
			}
		}

		/// <summary>Adds a new row, with a cell of each column's default value, to the top rows; null for a child band, whose rows belong to a parent row.</summary>
		internal UltraGridRow AddNewInternal()
		{
			// Only band 0 owns the layout's top-level Rows, so every other band returns null here.
			if (index != 0)
				return null;
			UltraGridRow row = new UltraGridRow();
			foreach (UltraGridColumn column in columns)
				row.Cells.Add(new UltraGridCell(column.DefaultValue));
			layout.Rows.Add(row, false, true);
			// The parent collection is set after the row is added to layout.Rows.
			row.setParentCollection(layout.Rows);
			return row;
		}

		/// <summary>Adds a new row to the band's top rows.</summary>
		public UltraGridRow AddNew()
		{
			return AddNewInternal();
		}

		#endregion Rows

		#region Settings

		public bool Hidden
		{
			get { return Get("Hidden", false); }
			set { ViewState["Hidden"] = value; }
		}

		public Expandable Expandable
		{
			get { return Get("Expandable", Expandable.Default); }
			set { ViewState["Expandable"] = value; }
		}

		public string AddButtonCaption
		{
			// When no caption is set, the band's current Key is used, read at the moment of the
			// call. A later change of Key therefore changes the caption too.
			get { return Get("AddButtonCaption", Key); }
			set { ViewState["AddButtonCaption"] = value; }
		}

		public AllowUpdate AllowUpdate
		{
			get { return Get("AllowUpdate", AllowUpdate.NotSet); }
			set { ViewState["AllowUpdate"] = value; }
		}

		public BorderCollapse BorderCollapse
		{
			get { return Get("BorderCollapse", BorderCollapse.NotSet); }
			set { ViewState["BorderCollapse"] = value; }
		}

		public BorderCollapse BorderCollapseResolved
		{
			// An explicitly stored NotSet also falls back to the layout here, because the check is
			// on the value and not on whether the setting exists.
			get { return BorderCollapse != BorderCollapse.NotSet ? BorderCollapse : layout.BorderCollapseDefault; }
		}

		public AllowAddNew AllowAdd
		{
			// The layout default is read on each call, so this throws while layout is null. A
			// value set on the band wins even when it equals the layout's.
			get { return Get("AllowAdd", layout.AllowAddNewDefault); }
			set { ViewState["AllowAdd"] = value; }
		}

		public AllowAddNew AllowAddResolved
		{
			// The fallback already happens inside AllowAdd, so the resolved value is the same. The
			// same holds for the other *Resolved properties that only return their setting.
			get { return AllowAdd; }
		}

		public AllowColumnMoving AllowColumnMoving
		{
			get { return Get("AllowColumnMoving", layout.AllowColumnMovingDefault); }
			set { ViewState["AllowColumnMoving"] = value; }
		}

		public AllowColumnMoving AllowColumnMovingResolved
		{
			get { return AllowColumnMoving; }
		}

		public RowNumbering AllowRowNumbering
		{
			get { return Get("AllowRowNumbering", layout.AllowRowNumberingDefault); }
			set { ViewState["AllowRowNumbering"] = value; }
		}

		public RowNumbering AllowRowNumberingResolved
		{
			get { return AllowRowNumbering; }
		}

		public AllowSorting AllowSorting
		{
			get { return Get("AllowSorting", layout.AllowSortingDefault); }
			set { ViewState["AllowSorting"] = value; }
		}

		public AllowSorting AllowSortingResolved
		{
			get { return AllowSorting; }
		}

		public int CellPadding
		{
			get { return Get("CellPadding", layout.CellPaddingDefault); }
			set { ViewState["CellPadding"] = value; }
		}

		public int CellPaddingResolved
		{
			get { return CellPadding; }
		}

		public int CellSpacing
		{
			get { return Get("CellSpacing", layout.CellSpacingDefault); }
			set { ViewState["CellSpacing"] = value; }
		}

		public int CellSpacingResolved
		{
			get { return CellSpacing; }
		}

		public ShowMarginInfo ColHeadersVisible
		{
			get { return Get("ColHeadersVisible", layout.ColHeadersVisibleDefault); }
			set { ViewState["ColHeadersVisible"] = value; }
		}

		public ShowMarginInfo ColFootersVisible
		{
			get { return Get("ColFootersVisible", layout.ColFootersVisibleDefault); }
			set { ViewState["ColFootersVisible"] = value; }
		}

		public UltraGridLines GridLines
		{
			get { return Get("GridLines", layout.GridLinesDefault); }
			set { ViewState["GridLines"] = value; }
		}

		public UltraGridLines GridLinesResolved
		{
			get { return GridLines; }
		}

		public GroupByColumnsHidden GroupByColumnsHidden
		{
			get { return Get("GroupByColumnsHidden", layout.GroupByColumnsHiddenDefault); }
			set { ViewState["GroupByColumnsHidden"] = value; }
		}

		public GroupByColumnsHidden GroupByColumnsHiddenResolved
		{
			get { return GroupByColumnsHidden; }
		}

		/// <summary>Indentation of the child rows in pixels.</summary>
		public int Indentation
		{
			get { return Get("Indentation", layout.IndentationDefault); }
			set { ViewState["Indentation"] = value; }
		}

		public int IndentationResolved
		{
			get { return Indentation; }
		}

		/// <summary>The indentation as a CSS length; flag is not used.</summary>
		public string GetIndentationString(bool flag)
		{
			// For an Indentation of 20 this gives "20px".
			return Unit.Pixel(IndentationResolved).ToString();
		}

		public IndentationType IndentationType
		{
			get { return Get("IndentationType", layout.IndentationTypeDefault); }
			set { ViewState["IndentationType"] = value; }
		}

		public IndentationType IndentationTypeResolved
		{
			get { return IndentationType; }
		}

		public RowSelectors RowSelectors
		{
			get { return Get("RowSelectors", layout.RowSelectorsDefault); }
			set { ViewState["RowSelectors"] = value; }
		}

		public RowSelectors RowSelectorsResolved
		{
			get { return RowSelectors; }
		}

		/// <summary>The layout's row sizing, as the rows state it.</summary>
		public RowSizing RowSizingResolved
		{
			// The band has no setting of its own here. Free maps to RowSizing.Free, and every
			// other layout value maps to Fixed.
			get { return layout.RowSizingDefault == AllowSizing.Free ? RowSizing.Free : RowSizing.Fixed; }
		}

		public string NullText
		{
			get { return Get<string>("NullText", null); }
			set { ViewState["NullText"] = value; }
		}

		public string NullTextResolved
		{
			// Only null falls back to the layout's NullTextDefault. An empty string set on the
			// band is kept.
			get { return NullText ?? layout.NullTextDefault; }
		}

		public Unit DefaultColWidth
		{
			// Unit.Empty stands for unset; RowHeightResolved checks IsEmpty to decide whether to
			// fall back to the layout.
			get { return Get("DefaultColWidth", Unit.Empty); }
			set { ViewState["DefaultColWidth"] = value; }
		}

		public Unit DefaultRowHeight
		{
			get { return Get("DefaultRowHeight", Unit.Empty); }
			set { ViewState["DefaultRowHeight"] = value; }
		}

		public Unit RowHeightResolved
		{
			get { return DefaultRowHeight.IsEmpty ? layout.RowHeightDefault : DefaultRowHeight; }
		}

		public string ExpandImage
		{
			get { return Get<string>("ExpandImage", null); }
			set { ViewState["ExpandImage"] = value; }
		}

		public string ExpandImageResolved
		{
			get { return layout.ImageUrls.LocalImgPath(ExpandImage, ImageUrls.IMG_expandImage); }
		}

		public string CollapseImage
		{
			get { return Get<string>("CollapseImage", null); }
			set { ViewState["CollapseImage"] = value; }
		}

		public string CollapseImageResolved
		{
			get { return layout.ImageUrls.LocalImgPath(CollapseImage, ImageUrls.IMG_collapseImage); }
		}

		public bool HasStationaryHeader
		{
			// Both this and HasStationaryFooter read only the layout's StationaryMargins.
			// HeaderAndFooter makes both true.
			get { return layout.StationaryMargins == StationaryMargins.Header || layout.StationaryMargins == StationaryMargins.HeaderAndFooter; }
		}

		public bool HasStationaryFooter
		{
			get { return layout.StationaryMargins == StationaryMargins.Footer || layout.StationaryMargins == StationaryMargins.HeaderAndFooter; }
		}

		#endregion Settings

		#region Styles

		// Each merged style is the band's own style over the layout's merged style of its kind.

		public GridItemStyle RowStyle { get { return styles.Get(RowSlot, Grid); } }
		public bool HasRowStyle { get { return styles.Has(RowSlot); } }
		/// <summary>
		/// The band's slot is merged over the layout's merged style of the same kind, so a property
		/// the band sets wins over the layout's.
		/// </summary>
		public GridItemStyle RowStyleMerged { get { return styles.Merged(RowSlot, layout, layout.RowStyleMerged); } }

		public GridItemStyle RowAlternateStyle { get { return styles.Get(RowAlternateSlot, Grid); } }
		public bool HasRowAlternateStyle { get { return styles.Has(RowAlternateSlot); } }
		public GridItemStyle RowAlternateStyleMerged { get { return styles.Merged(RowAlternateSlot, layout, layout.RowAlternateStyleMerged); } }

		public GridItemStyle HeaderStyle { get { return styles.Get(HeaderSlot, Grid); } }
		public bool HasHeaderStyle { get { return styles.Has(HeaderSlot); } }
		public GridItemStyle HeaderStyleMerged { get { return styles.Merged(HeaderSlot, layout, layout.HeaderStyleMerged); } }

		public GridItemStyle FooterStyle { get { return styles.Get(FooterSlot, Grid); } }
		public bool HasFooterStyle { get { return styles.Has(FooterSlot); } }
		public GridItemStyle FooterStyleMerged { get { return styles.Merged(FooterSlot, layout, layout.FooterStyleMerged); } }

		public GridItemStyle RowSelectorStyle { get { return styles.Get(RowSelectorSlot, Grid); } }
		public bool HasRowSelectorStyle { get { return styles.Has(RowSelectorSlot); } }
		public GridItemStyle RowSelectorStyleMerged { get { return styles.Merged(RowSelectorSlot, layout, layout.RowSelectorStyleMerged); } }

		public GridItemStyle EditCellStyle { get { return styles.Get(EditCellSlot, Grid); } }
		public bool HasEditCellStyle { get { return styles.Has(EditCellSlot); } }
		/// <summary>
		/// The layout's EditCellStyleDefault is used as the base only when HasEditCellStyleDefault
		/// is true; otherwise null is passed as the base.
		/// </summary>
		public GridItemStyle EditCellStyleMerged { get { return styles.Merged(EditCellSlot, layout, layout.HasEditCellStyleDefault ? layout.EditCellStyleDefault : null); } }

		public GridItemStyle SelectedRowStyle { get { return styles.Get(SelectedRowSlot, Grid); } }
		public bool HasSelectedRowStyle { get { return styles.Has(SelectedRowSlot); } }

		public GridItemStyle SelectedHeaderStyle { get { return styles.Get(SelectedHeaderSlot, Grid); } }
		public bool HasSelectedHeaderStyle { get { return styles.Has(SelectedHeaderSlot); } }

		public GridItemStyle GroupByRowStyle { get { return styles.Get(GroupByRowSlot, Grid); } }
		public bool HasGroupByRowStyle { get { return styles.Has(GroupByRowSlot); } }
		public GridItemStyle GroupByRowStyleMerged { get { return styles.Merged(GroupByRowSlot, layout, layout.GroupByRowStyleMerged); } }

		public GridItemStyle SelectedGroupByRowStyle { get { return styles.Get(SelectedGroupByRowSlot, Grid); } }
		public bool HasSelectedGroupByRowStyle { get { return styles.Has(SelectedGroupByRowSlot); } }

		public GridItemStyle RowExpAreaStyle { get { return styles.Get(RowExpAreaSlot, Grid); } }
		public bool HasRowExpAreaStyle { get { return styles.Has(RowExpAreaSlot); } }
		public GridItemStyle RowExpAreaStyleMerged { get { return styles.Merged(RowExpAreaSlot, layout, layout.RowExpAreaStyleMerged); } }

		public GridItemStyle FixedCellStyle { get { return styles.Get(FixedCellSlot, Grid); } }
		public bool HasFixedCellStyle { get { return styles.Has(FixedCellSlot); } }
		public GridItemStyle FixedCellStyleMerged { get { return styles.Merged(FixedCellSlot, layout, layout.FixedCellStyleMerged); } }

		public GridItemStyle FixedHeaderStyle { get { return styles.Get(FixedHeaderSlot, Grid); } }
		public bool HasFixedHeaderStyle { get { return styles.Has(FixedHeaderSlot); } }
		public GridItemStyle FixedHeaderStyleMerged { get { return styles.Merged(FixedHeaderSlot, layout, layout.FixedHeaderStyleMerged); } }

		public GridItemStyle FixedFooterStyle { get { return styles.Get(FixedFooterSlot, Grid); } }
		public bool HasFixedFooterStyle { get { return styles.Has(FixedFooterSlot); } }
		public GridItemStyle FixedFooterStyleMerged { get { return styles.Merged(FixedFooterSlot, layout, layout.FixedFooterStyleMerged); } }

		#endregion Styles

		#region CopyFrom

		/// <summary>Copies the settings, styles, columns and sorted columns of source.</summary>
		public UltraGridBand CopyFrom(UltraGridBand source)
		{
			// Copying a band onto itself has to stop here. Otherwise clearing viewState would also
			// empty the bag being copied from.
			if (source == this)
				return this;
			// Dropping the bag makes the copy start empty, so no old keys survive. The new bag
			// tracks if this band tracks, so the copied values are saved.
			viewState = null;
			foreach (string name in source.ViewState.Keys)
				ViewState[name] = source.ViewState[name];
			styles.CopyFrom(source.styles);
			// Columns are copied before the sorted indices, because SetSortedColumns looks those
			// indices up in this band's columns.
			columns.CopyFrom(source.columns);
			SetSortedColumns(source.SortedIndices());
			// When source has no add-new row, this band's add-new row is left as it is.
			if (source.addNewRow != null)
				AddNewRow.CopyFrom(source.addNewRow);
			columnsOrder = source.columnsOrder;
			return this;
		}

		/// <summary>
		/// For sorted columns at positions 3 and 0, this returns {3, 0}, in sort order.
		/// </summary>
		private int[] SortedIndices()
		{
			int[] indices = new int[sortedColumns.Count];
			for (int i = 0; i < indices.Length; i++)
				indices[i] = sortedColumns[i].Index;
			return indices;
		}

		/// <summary>Sorts by the columns at the indices, registering the group-by ones with the layout.</summary>
		private void SetSortedColumns(int[] indices)
		{
			// Clearing first makes the list match the given indices exactly.
			sortedColumns.Clear();
			foreach (int i in indices)
			{
				sortedColumns.Add(columns[i]);
				// Group-by columns are registered with the layout in index order, so the layout
				// must be set when any of them is a group-by column.
				if (columns[i].IsGroupByColumn)
					layout.RegisterGroupByColumn(columns[i]);
			}
		}

		#endregion CopyFrom

		#region IStateManager implementation

		/// <summary>The band's own settings; created on first use.</summary>
		protected StateBag ViewState
		{
			get
			{
				if (viewState == null)
				{
					// With false, keys are case-sensitive, so "Key" and "key" are separate
					// settings.
					viewState = new StateBag(false);
					// A bag created after tracking began starts tracking at once, so a setting
					// written into it is saved.
					if (isTrackingViewState)
						((IStateManager)viewState).TrackViewState();
				}
				return viewState;
			}
		}

		private T Get<T>(string name, T unset)
		{
			// Reading here creates the bag if it does not exist yet. An unset name returns unset;
			// for example, an unset "Hidden" gives false. A stored value of another type throws
			// InvalidCastException.
			object o = ViewState[name];
			return o != null ? (T)o : unset;
		}

		/// <summary>Marks every setting of the band and its columns to be saved.</summary>
		internal void SetDirty()
		{
			// Columns are marked even when the band's own bag was never created.
			if (viewState != null)
				viewState.SetDirty(true);
			foreach (UltraGridColumn column in columns)
				column.SetDirty();
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		void IStateManager.LoadViewState(object savedState)
		{
			// Null leaves every setting, style, column and sort as it is.
			if (savedState == null)
				return;
			// The slots follow SaveViewState's order. Columns are loaded from slot 2 even when it
			// is null; the other slots are skipped when null.
			object[] state = (object[])savedState;
			if (state[0] != null) ((IStateManager)ViewState).LoadViewState(state[0]);
			if (state[1] != null) ((IStateManager)styles).LoadViewState(state[1]);
			((IStateManager)columns).LoadViewState(state[2]);
			// Sorted indices are loaded after the columns, so they refer to the restored columns.
			// A group-by column among them needs the layout to be set.
			if (state[3] != null) SetSortedColumns((int[])state[3]);
			// The AddNewRow getter creates the row first if it is missing, so saved add-new
			// settings are never dropped.
			if (state[4] != null) ((IStateManager)AddNewRow).LoadViewState(state[4]);
		}

		object IStateManager.SaveViewState()
		{
			// A band without sorted columns saves null. Loading null then leaves SortedColumns as
			// it is instead of clearing it.
			int[] sorted = SortedIndices();
			return new object[] {
				viewState != null ? ((IStateManager)viewState).SaveViewState() : null,
				((IStateManager)styles).SaveViewState(),
				((IStateManager)columns).SaveViewState(),
				sorted.Length > 0 ? sorted : null,
				addNewRow != null ? ((IStateManager)addNewRow).SaveViewState() : null };
		}

		void IStateManager.TrackViewState()
		{
			// The flag is set first, so a bag or add-new row created later by its getter also
			// starts tracking.
			isTrackingViewState = true;
			if (viewState != null) ((IStateManager)viewState).TrackViewState();
			((IStateManager)styles).TrackViewState();
			((IStateManager)columns).TrackViewState();
			if (addNewRow != null) ((IStateManager)addNewRow).TrackViewState();
		}

		#endregion IStateManager implementation
	}
}
