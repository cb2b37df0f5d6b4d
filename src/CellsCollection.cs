using System.Collections;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The cells of a row, by column index
	/// </summary>
	public class CellsCollection
	{
		private readonly ArrayList list = new ArrayList();
		private readonly UltraGridRow row;

		internal CellsCollection(UltraGridRow row)
		{
			this.row = row;
		}

		/// <summary>
		/// The row that holds the cells
		/// </summary>
		public UltraGridRow Row
		{
			get { return row; }
		}

		/// <summary>
		/// Number of cells
		/// </summary>
		public int Count
		{
			get { return list.Count; }
		}

		/// <summary>
		/// The cell at index; null past the end
		/// </summary>
		public UltraGridCell this[int index]
		{
			get { return index < list.Count ? (UltraGridCell)list[index] : null; }
		}

		/// <summary>
		/// The cell of the band's column with the given key; null if there is none
		/// </summary>
		public UltraGridCell FromKey(string key)
		{
			UltraGridColumn column = row.Band == null ? null : row.Band.Columns.FromKey(key);
			return column == null ? null : this[column.Index];
		}

		/// <summary>
		/// Adds an empty cell
		/// </summary>
		public void Add()
		{
			Add(new UltraGridCell());
		}

		/// <summary>
		/// Puts the cells in a new order: the cell at from[i] comes to i
		/// </summary>
		internal void Reorder(int[] from)
		{
			ArrayList cells = new ArrayList(list);
			list.Clear();
			foreach (int index in from)
				Add(index < cells.Count ? (UltraGridCell)cells[index] : new UltraGridCell());
		}

		/// <summary>
		/// Adds a cell at the end
		/// </summary>
		public void Add(UltraGridCell cell)
		{
			cell.row = row;
			cell.index = list.Count;
			list.Add(cell);
		}
	}
}
