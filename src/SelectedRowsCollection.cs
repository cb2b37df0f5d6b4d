namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The layout's selected rows; view state keeps their levels
	/// </summary>
	public class SelectedRowsCollection : SelectedCollectionBase
	{
		/// <summary>
		/// The selected row at index; null past the end
		/// </summary>
		public UltraGridRow this[int index]
		{
			get { return (UltraGridRow)Get(index); }
		}

		/// <summary>
		/// Selects a row
		/// </summary>
		public void Add(UltraGridRow row)
		{
			AddItem(row);
		}

		/// <summary>
		/// True if the row is selected
		/// </summary>
		public bool Contains(UltraGridRow row)
		{
			return List.Contains(row);
		}

		internal override string KeyOf(object item)
		{
			return ((UltraGridRow)item).GetRowLevel();
		}

		internal override object Find(string key)
		{
			return lo.Rows.FromLevel(key);
		}

		internal override bool Ready
		{
			get { return lo.Rows.Count > 0; }
		}
	}
}
