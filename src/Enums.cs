// The grid's enumerations. Where a value is cast to int it goes to the client script, so the
// members keep their declaration order; look-alike names are aliases of one value.
namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A field of any of these enums that is never assigned holds 0, which is its first member;
	/// here that is NotSet.
	/// </summary>
	public enum AddNewRowView
	{
		NotSet,
		Top,
		Bottom,
	}

	public enum AddNewRowVisible
	{
		NotSet,
		No,
		Yes,
	}

	public enum AllowAddNew
	{
		No,
		Yes,
	}

	public enum AllowColumnMoving
	{
		None,
		OnServer,
		OnClient,
	}

	public enum AllowDelete
	{
		No,
		Yes,
	}

	/// <summary>
	/// Default is the only named member, with the value 0.
	/// </summary>
	public enum AllowEditing
	{
		Default,
	}

	public enum AllowGroupBy
	{
		Default,
		No,
		Yes,
	}

	public enum AllowSizing
	{
		Fixed,
		Free,
	}

	public enum AllowSorting
	{
		No,
		OnClient,
	}

	public enum AllowUpdate
	{
		NotSet,
		No,
		Yes,
		RowTemplateOnly,
	}

	public enum BindingOption
	{
		Default,
		ColumnsOnly,
		RowsOnly,
	}

	public enum BorderCollapse
	{
		NotSet,
		Collapse,
		Separate,
	}

	public enum BoxLocation
	{
		Top,
		Bottom,
	}

	public enum BrowserLevel
	{
		Auto,
		UpLevel,
		Xml,
	}

	public enum BrowserTarget
	{
		PreIE5,
		IE5,
		IE6,
		Net4,
		Net6,
		Net7,
		FireFox,
	}

	public enum ButtonConnectorStyle
	{
		None,
	}

	public enum Case
	{
		NotSet,
		Lower,
		Upper,
	}

	public enum CellButtonDisplay
	{
		Always,
	}

	public enum CellClickAction
	{
		CellSelect,
		Edit,
		RowSelect,
	}

	public enum CellMultiline
	{
		Default,
		No,
		Yes,
	}

	public enum ColumnType
	{
		Default,
		Button,
		CheckBox,
		DropDownList,
		HyperLink,
		Custom,
	}

	// Modified first: a changed row counts as added only when marked so.
	public enum DataChanged
	{
		Modified,
		Added,
	}

	public enum Expandable
	{
		Default,
		Yes,
	}

	public enum FixedColumnScrollType
	{
		Pixel,
	}

	public enum FixedHeaderIndicator
	{
		None,
	}

	public enum GroupByColumnsHidden
	{
		No,
		Yes,
	}

	public enum HeaderClickAction
	{
		NotSet,
		Select,
		SortSingle,
		SortMulti,
	}

	public enum IndentationType
	{
		Flat,
		Indented,
	}

	/// <summary>
	/// None and NotSet are both 0, so Xml is 1, and a test against None also matches NotSet.
	/// Formatting 0 by name may give either alias, so code should compare values rather than names.
	/// </summary>
	public enum LoadOnDemand
	{
		NotSet,
		None = NotSet,
		Xml,
	}

	public enum PagerAppearance
	{
		Bottom,
	}

	public enum PagerStyleMode
	{
		PrevNext,
		QuickPages,
	}

	/// <summary>
	/// NotSet, None and No all share 0, which makes LevelZero 1, LevelOne 2, LevelTwo 3 and
	/// PrintingFriendly 4. The level names do not match their numbers.
	/// </summary>
	public enum ReadOnly
	{
		NotSet,
		None = NotSet,
		No = NotSet,
		LevelZero,
		LevelOne,
		LevelTwo,
		PrintingFriendly,
	}

	public enum RenderDtdType
	{
		Unknown,
		DefaultMissing,
		Other,
		Html40Strict,
		Html40Transitional,
		Html40Frameset,
		Xhtml10Transitional,
		Xhtml11Strict,
	}

	public enum RowNumbering
	{
		None,
		Continuous,
		ByDataIsland,
		ByBandLevel,
	}

	public enum RowSelectors
	{
		No,
		Yes,
	}

	public enum RowSizing
	{
		Default,
		Fixed,
		Free,
	}

	public enum ScrollBar
	{
		Auto,
		Always,
		Never,
	}

	public enum ScrollBarView
	{
		Both,
		Horizontal,
		Vertical,
	}

	public enum SelectType
	{
		None,
		Single,
		Extended,
	}

	public enum ShowBandLabels
	{
		Default,
		All,
		AllWithGroupByColumnsOnly,
		IntermediateBandsOnly,
	}

	public enum ShowMarginInfo
	{
		No,
		Yes,
	}

	// The client sends these codes back as numbers (UltraWebGrid.ClientChanges.cs decodes them).
	public enum SortIndicator
	{
		/// <summary>
		/// The explicit numbers fix these codes, so reordering the members cannot change what a
		/// number sent back from the client means.
		/// </summary>
		None = 0,
		Ascending = 1,
		Descending = 2,
		Disabled = 3,
	}

	/// <summary>
	/// No and None are both 0, so Header is 1, Footer is 2 and HeaderAndFooter is 3.
	/// </summary>
	public enum StationaryMargins
	{
		No,
		None = No,
		Header,
		Footer,
		HeaderAndFooter,
	}

	public enum SummaryInfo
	{
		NotSet,
		Avg,
		Count,
		Max,
		Min,
		Sum,
	}

	public enum TabDirection
	{
		LeftToRight,
	}

	public enum TableLayout
	{
		Auto,
		Fixed,
	}

	public enum UltraGridLines
	{
		Both,
		Horizontal,
		None,
		Vertical,
	}

	public enum ValueListDisplayStyle
	{
		DisplayText,
		DataValue,
	}

	public enum ViewType
	{
		Flat,
		Hierarchical,
		OutlookGroupBy,
	}

	/// <summary>
	/// The implicit numbers run from LoadChildRows at 0 to Page at 8. A new member goes at the end,
	/// since inserting one earlier would shift every later number.
	/// </summary>
	public enum XmlHTTPRequestType
	{
		LoadChildRows,
		LoadMoreRows,
		Sort,
		UpdateCell,
		UpdateRow,
		AddNewRow,
		DeleteRow,
		Custom,
		Page,
	}

	/// <summary>
	/// Success is 0, so a status that is never assigned reads as Success.
	/// </summary>
	public enum XmlHTTPResponseStatus
	{
		Success,
		Failed,
	}
}
