namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A cell: the value of one column in one row
	/// </summary>
	public class UltraGridCell
	{
		internal UltraGridRow row;
		internal int index = -1;
		private GridItemStyle style;
		/// <summary>The container of the column's cell template, once instantiated.</summary>
		internal CellItem templateItem;

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraGridCell() { }

		/// <summary>
		/// Constructor with the cell's value
		/// </summary>
		public UltraGridCell(object value)
		{
			Value = value;
		}

		/// <summary>
		/// Value of the cell
		/// </summary>
		public object Value { get; set; }

		/// <summary>
		/// The value as text, formatted by the column
		/// </summary>
		public string Text
		{
			get
			{
				if (Column != null) return Column.GetFormattedText(Value);
				return Value == null ? string.Empty : Value.ToString();
			}
		}

		/// <summary>
		/// The row that holds the cell
		/// </summary>
		public UltraGridRow Row
		{
			get { return row; }
		}

		/// <summary>
		/// The band's column at the cell's index; null if the row has no band or the band no such column
		/// </summary>
		public UltraGridColumn Column
		{
			get
			{
				UltraGridBand band = row == null ? null : row.Band;
				return band == null || index < 0 || index >= band.Columns.Count ? null : band.Columns[index];
			}
		}

		/// <summary>
		/// Key of the cell's column
		/// </summary>
		public string Key
		{
			get { return Column == null ? null : Column.Key; }
		}

		/// <summary>
		/// True if the value was changed on the client
		/// </summary>
		public bool DataChanged { get; set; }

		/// <summary>
		/// Whether the cell may be edited
		/// </summary>
		public AllowEditing AllowEditing { get; set; }

		/// <summary>
		/// Tooltip of the cell
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// True if the cell is in the layout's selected cells
		/// </summary>
		public bool Selected
		{
			get
			{
				UltraGridBand band = row == null ? null : row.Band;
				return band != null && band.Layout != null && band.Layout.SelectedCells.Contains(this);
			}
		}

		/// <summary>
		/// Style of the cell
		/// </summary>
		public GridItemStyle Style
		{
			get
			{
				if (style == null) style = new GridItemStyle(row == null || row.Band == null ? null : row.Band.Grid);
				return style;
			}
		}

		/// <summary>
		/// True if the cell has a style of its own
		/// </summary>
		public bool HasStyle
		{
			get { return style != null; }
		}
	}
}
