using System.Collections;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The columns a band is sorted by, in sort order; group-by columns come first.
	/// Every change refreshes the band's sort expression.
	/// </summary>
	public class SortedColsCollection
	{
		private readonly ArrayList columns = new ArrayList();
		private readonly UltraGridBand band;

		internal SortedColsCollection(UltraGridBand band)
		{
			this.band = band;
		}

		public int Count
		{
			get { return columns.Count; }
		}

		public UltraGridColumn this[int index]
		{
			get { return (UltraGridColumn)columns[index]; }
		}

		/// <summary>Appends the column unless the band is already sorted by it.</summary>
		public void Add(UltraGridColumn column)
		{
			if (!columns.Contains(column))
				Insert(columns.Count, column);
		}

		internal void Insert(int index, UltraGridColumn column)
		{
			columns.Insert(index, column);
			band.RefreshSortOrder();
		}

		internal void Remove(UltraGridColumn column)
		{
			columns.Remove(column);
			band.RefreshSortOrder();
		}

		internal void Clear()
		{
			columns.Clear();
			band.RefreshSortOrder();
		}

		public int IndexOf(IKeyedObject item)
		{
			return columns.IndexOf(item);
		}
	}
}
