using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A row of the grid: its cells, its child rows and its state, kept in a StateBag that
	/// travels with the rows collection's view state.
	/// </summary>
	public class UltraGridRow
	{
		#region Private Members

		internal RowsCollection rows;
		private RowsCollection parentCollection;
		private CellsCollection cells;
		private StateBag viewState;
		private GridItemStyle style;
		private GridItemStyle rowSelectorStyle;
		private long rowNumber;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraGridRow() { }

		/// <summary>
		/// Constructor; the row's state bag tracks changes from the start when trackViewState is true
		/// </summary>
		public UltraGridRow(bool trackViewState)
		{
			if (trackViewState) ((IStateManager)ViewState).TrackViewState();
		}

		#endregion Constructors

		#region State

		/// <summary>
		/// State of the row kept across postbacks
		/// </summary>
		protected StateBag ViewState
		{
			get
			{
				if (viewState == null) viewState = new StateBag(false);
				return viewState;
			}
		}

		private bool GetFlag(string name)
		{
			object o = viewState == null ? null : viewState[name];
			return o != null && (bool)o;
		}

		/// <summary>
		/// Saves the row's bag, cell values, child rows and style; every item is saved since rows are never declared in markup.
		/// </summary>
		internal virtual object SaveViewState()
		{
			object bag = null;
			if (viewState != null)
			{
				viewState.SetDirty(true);
				bag = ((IStateManager)viewState).SaveViewState();
			}
			object[] values = new object[Cells.Count];
			for (int i = 0; i < values.Length; i++) values[i] = Cells[i].Value;
			object styleState = null;
			if (style != null)
			{
				((IStateManager)style).TrackViewState();
				style.SetDirty();
				styleState = ((IStateManager)style).SaveViewState();
			}
			return new object[] { bag, values, HasChildRows ? ((IStateManager)rows).SaveViewState() : null, styleState };
		}

		internal virtual void LoadViewState(object[] state)
		{
			if (state[0] != null) ((IStateManager)ViewState).LoadViewState(state[0]);
			foreach (object value in (object[])state[1])
				Cells.Add(new UltraGridCell(value));
			if (state[2] != null) ((IStateManager)Rows).LoadViewState(state[2]);
			if (state[3] != null) ((IStateManager)Style).LoadViewState(state[3]);
		}

		#endregion State

		#region Links

		/// <summary>
		/// The band of the rows collection that holds the row
		/// </summary>
		public UltraGridBand Band
		{
			get { return parentCollection == null ? null : parentCollection.Band; }
		}

		/// <summary>
		/// The collection that holds the row
		/// </summary>
		public RowsCollection ParentCollection
		{
			get { return parentCollection; }
		}

		internal void setParentCollection(RowsCollection rows)
		{
			parentCollection = rows;
		}

		/// <summary>
		/// The row (data or group row) whose child rows hold this row; null at the top level
		/// </summary>
		public UltraGridRow ParentRow
		{
			get { return parentCollection == null ? null : parentCollection.Owner as UltraGridRow; }
		}

		/// <summary>
		/// The cells of the row, one per column of the band, by column index
		/// </summary>
		public CellsCollection Cells
		{
			get
			{
				if (cells == null) cells = new CellsCollection(this);
				return cells;
			}
		}

		/// <summary>
		/// The child rows: rows of the next band under a data row, the grouped rows under a group row
		/// </summary>
		public RowsCollection Rows
		{
			get
			{
				if (rows == null)
				{
					rows = new RowsCollection();
					rows.setOwner(this);
				}
				return rows;
			}
		}

		/// <summary>
		/// True if the row holds child rows
		/// </summary>
		public bool HasChildRows
		{
			get { return rows != null && rows.Count > 0; }
		}

		/// <summary>
		/// Position of the row in its collection; -1 when it is in none
		/// </summary>
		public int Index
		{
			get { return parentCollection == null ? -1 : parentCollection.IndexOf(this); }
		}

		private UltraGridLayout Layout
		{
			get { return Band == null ? null : Band.Layout; }
		}

		#endregion Links

		#region Properties

		/// <summary>
		/// Key of the row's record: one value, or an object[] for a key of several fields
		/// </summary>
		public object DataKey
		{
			get { return viewState == null ? null : viewState["DataKey"]; }
			set { ViewState["DataKey"] = value; }
		}

		/// <summary>
		/// True if the row's child rows are shown
		/// </summary>
		public bool Expanded
		{
			get { return GetFlag("Expanded"); }
			set { ViewState["Expanded"] = value; }
		}

		/// <summary>
		/// True if the row is hidden
		/// </summary>
		public bool Hidden
		{
			get { return GetFlag("Hidden"); }
			set { ViewState["Hidden"] = value; }
		}

		/// <summary>
		/// True if the row shows an expansion button though its child rows are not loaded
		/// </summary>
		public bool ShowExpand
		{
			get { return GetFlag("ShowExpand"); }
			set { ViewState["ShowExpand"] = value; }
		}

		/// <summary>
		/// Whether the user may resize the row
		/// </summary>
		public RowSizing Sizing
		{
			get
			{
				object o = viewState == null ? null : viewState["Sizing"];
				return o != null ? (RowSizing)o : RowSizing.Default;
			}
			set { ViewState["Sizing"] = value; }
		}

		/// <summary>
		/// True if the row is in the layout's selected rows
		/// </summary>
		public bool Selected
		{
			get { return Layout != null && Layout.SelectedRows.Contains(this); }
			set
			{
				if (value == Selected) return;
				if (value) Layout.SelectedRows.Add(this);
				else Layout.SelectedRows.Remove(this);
			}
		}

		/// <summary>
		/// How the row changed on the client: added or modified
		/// </summary>
		public DataChanged DataChanged { get; set; }

		internal bool IsAddNewRow { get; set; }

		#endregion Properties

		#region Styles

		/// <summary>
		/// Style of the row
		/// </summary>
		public GridItemStyle Style
		{
			get
			{
				if (style == null) style = new GridItemStyle(Band == null ? null : Band.Grid);
				return style;
			}
		}

		/// <summary>
		/// True if the row has a style of its own
		/// </summary>
		public bool HasStyle
		{
			get { return style != null; }
		}

		/// <summary>
		/// Style of the row's selector
		/// </summary>
		public GridItemStyle RowSelectorStyle
		{
			get
			{
				if (rowSelectorStyle == null) rowSelectorStyle = new GridItemStyle(Band == null ? null : Band.Grid);
				return rowSelectorStyle;
			}
		}

		/// <summary>
		/// True if the row's selector has a style of its own
		/// </summary>
		public bool HasRowSelectorStyle
		{
			get { return rowSelectorStyle != null; }
		}

		/// <summary>
		/// The row selector style merged with the band's
		/// </summary>
		public GridItemStyle RowSelectorStyleMerged
		{
			get
			{
				GridItemStyle merged = new GridItemStyle(Band == null ? null : Band.Grid);
				if (HasRowSelectorStyle) merged.CopyFrom(rowSelectorStyle);
				if (Band != null) merged.MergeWith(Band.RowSelectorStyleMerged);
				return merged;
			}
		}

		/// <summary>
		/// Height of the row: its style's height, else the band's row height
		/// </summary>
		public Unit HeightResolved
		{
			get
			{
				if (HasStyle && !style.Height.IsEmpty) return style.Height;
				return Band == null ? Unit.Empty : Band.RowHeightResolved;
			}
		}

		/// <summary>
		/// Height written for an XHTML document: less the row style's padding and borders when minusStyle is true
		/// </summary>
		internal Unit GetHeightResolvedDTD(bool minusStyle)
		{
			return minusStyle && HasStyle ? GridItemStyle.CalcHeightMinus(style, HeightResolved) : HeightResolved;
		}

		#endregion Styles

		#region Levels and numbers

		/// <summary>
		/// The row's path from the top: the indexes of its ancestors and its own, joined by '_' ("0_2_1")
		/// </summary>
		public string GetRowLevel()
		{
			return GetRowLevel(false);
		}

		/// <summary>
		/// The row's path; with a leading '_' when withSeparator is true ("_0_2_1")
		/// </summary>
		public string GetRowLevel(bool withSeparator)
		{
			string level = ParentRow == null ? Index.ToString() : ParentRow.GetRowLevel(false) + "_" + Index;
			return withSeparator ? "_" + level : level;
		}

		/// <summary>
		/// The row's path with a leading '_', its top index counted from the first row of the current page,
		/// or from the client's index of the first row a NeedMoreRows request asked for
		/// </summary>
		internal string GetPageRowLevel(UltraGridLayout layout)
		{
			string level = GetRowLevel(true);
			Pager pager = layout.Pager;
			int offset = layout.Grid.indexToStart;
			if (pager.AllowPaging && layout.EnableInternalRowsManagement && !pager.AllowCustomPaging && pager.CurrentPageIndex > 1)
				offset -= (pager.CurrentPageIndex - 1) * pager.PageSize;
			if (offset == 0)
				return level;
			int end = level.IndexOf('_', 1);
			int top = int.Parse(end < 0 ? level.Substring(1) : level.Substring(1, end - 1)) + offset;
			return "_" + top + (end < 0 ? "" : level.Substring(end));
		}

		/// <summary>
		/// Client id of the row's element
		/// </summary>
		internal virtual string GetRowId()
		{
			return Layout.Name + "r" + GetRowLevel();
		}

		/// <summary>
		/// Number shown in the row selector, given on first request from the counter the band's
		/// row numbering names: the layout's, the band's or the row's collection's; -1 outside a collection
		/// </summary>
		public long GetRowNumber()
		{
			if (parentCollection == null) return -1;
			if (rowNumber == 0)
			{
				RowNumbering numbering = Band.AllowRowNumberingResolved;
				if (numbering == RowNumbering.Continuous) rowNumber = ++Band.Layout.CurrentRowNumber;
				else if (numbering == RowNumbering.ByBandLevel) rowNumber = ++Band.CurrentRowNumber;
				else rowNumber = ++parentCollection.CurrentRowNumber;
			}
			return rowNumber;
		}

		/// <summary>
		/// True for every second row of a collection
		/// </summary>
		public bool IsAlternate()
		{
			return Index % 2 == 1;
		}

		#endregion Levels and numbers

		#region Copy

		/// <summary>
		/// Copies the state, cell values and (deeply) the child rows of source
		/// </summary>
		public UltraGridRow CopyFrom(UltraGridRow source)
		{
			CopyOwn(source);
			if (source.HasChildRows) Rows.CopyFrom(source.rows);
			return this;
		}

		internal virtual void CopyOwn(UltraGridRow source)
		{
			if (source.viewState != null)
				foreach (string key in source.viewState.Keys) ViewState[key] = source.viewState[key];
			for (int i = 0; i < source.Cells.Count; i++)
			{
				if (i >= Cells.Count) Cells.Add();
				Cells[i].Value = source.Cells[i].Value;
			}
			DataChanged = source.DataChanged;
			if (source.HasStyle) Style.CopyFrom(source.style);
		}

		#endregion Copy
	}
}
