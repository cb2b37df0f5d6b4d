namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The layout's selected cells; view state keeps each as its row's level and its index ("0_2_3")
	/// </summary>
	public class SelectedCellsCollection : SelectedCollectionBase
	{
		/// <summary>
		/// The selected cell at index; null past the end
		/// </summary>
		public UltraGridCell this[int index]
		{
			get { return (UltraGridCell)Get(index); }
		}

		/// <summary>
		/// Selects a cell
		/// </summary>
		public void Add(UltraGridCell cell)
		{
			AddItem(cell);
		}

		internal bool Contains(UltraGridCell cell)
		{
			return List.Contains(cell);
		}

		internal override string KeyOf(object item)
		{
			UltraGridCell cell = (UltraGridCell)item;
			return cell.Row.GetRowLevel() + "_" + cell.index;
		}

		internal override object Find(string key)
		{
			int split = key.LastIndexOf('_');
			UltraGridRow row = lo.Rows.FromLevel(key.Substring(0, split));
			return row == null ? null : row.Cells[int.Parse(key.Substring(split + 1))];
		}

		internal override bool Ready
		{
			get { return lo.Rows.Count > 0; }
		}
	}
}
