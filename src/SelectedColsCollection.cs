namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The layout's selected columns; view state keeps each as its band's and its own index ("1_3")
	/// </summary>
	public class SelectedColsCollection : SelectedCollectionBase
	{
		/// <summary>
		/// The selected column at index; null past the end
		/// </summary>
		public UltraGridColumn this[int index]
		{
			get { return (UltraGridColumn)Get(index); }
		}

		/// <summary>
		/// Selects a column
		/// </summary>
		public void Add(UltraGridColumn column)
		{
			AddItem(column);
		}

		internal override string KeyOf(object item)
		{
			UltraGridColumn column = (UltraGridColumn)item;
			return column.Band.Index + "_" + column.Index;
		}

		internal override object Find(string key)
		{
			string[] indexes = key.Split('_');
			UltraGridBand band = lo.Bands[int.Parse(indexes[0])];
			return band == null ? null : band.Columns[int.Parse(indexes[1])];
		}

		internal override bool Ready
		{
			get { return lo.Bands.Count > 0; }
		}
	}
}
