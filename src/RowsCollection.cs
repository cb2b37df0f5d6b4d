using System;
using System.Collections;
using System.Globalization;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The rows of a band under one owner: the layout's top rows, a data row's child rows or a group row's rows
	/// </summary>
	public class RowsCollection : System.Web.UI.IStateManager
	{
		#region Private Members

		private readonly ArrayList list = new ArrayList();
		private UltraGridBand band;
		private UltraGridRow owner;
		private bool isTrackingViewState;
		// the data rows in their order before grouping, while the collection holds group rows
		internal ArrayList flatRows;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public RowsCollection() { }

		/// <summary>
		/// Constructor that starts tracking view state when trackViewState is true
		/// </summary>
		public RowsCollection(bool trackViewState)
		{
			isTrackingViewState = trackViewState;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The band of the rows. Unless set, a group row's rows are of its band and a data row's of the next band.
		/// </summary>
		public UltraGridBand Band
		{
			get
			{
				if (band != null || owner == null || owner.Band == null) return band;
				if (owner is GroupByRow) return owner.Band;
				return owner.Band.Layout == null ? null : owner.Band.Layout.Bands[owner.Band.Index + 1];
			}
			set { band = value; }
		}

		/// <summary>
		/// The row whose child rows these are; null for the top rows
		/// </summary>
		public object Owner
		{
			get { return owner; }
		}

		internal void setOwner(UltraGridRow owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Number of rows
		/// </summary>
		public int Count
		{
			get { return list.Count; }
		}

		/// <summary>
		/// Counter from which the rows take their numbers
		/// </summary>
		internal long CurrentRowNumber { get; set; }

		/// <summary>
		/// The row at index; null past the end
		/// </summary>
		public UltraGridRow this[int index]
		{
			get { return index < list.Count ? (UltraGridRow)list[index] : null; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Appends a row and links it to the collection. The flags tell where the row comes from
		/// (a copy, a new row of the client); the row is added the same way for both.
		/// </summary>
		public void Add(UltraGridRow row, bool copied, bool added)
		{
			list.Add(row);
			row.setParentCollection(this);
		}

		/// <summary>
		/// Inserts a row at index and links it to the collection
		/// </summary>
		public void Insert(int index, UltraGridRow row, bool added)
		{
			list.Insert(index, row);
			row.setParentCollection(this);
		}

		/// <summary>
		/// Removes a row
		/// </summary>
		public void Remove(UltraGridRow row)
		{
			list.Remove(row);
		}

		/// <summary>
		/// Removes the row at index
		/// </summary>
		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
		}

		/// <summary>
		/// Removes every row
		/// </summary>
		public void Clear()
		{
			list.Clear();
			flatRows = null;
		}

		/// <summary>
		/// Removes every row (the flag is kept for the designer's reset)
		/// </summary>
		public void Clear(bool resetting)
		{
			Clear();
		}

		internal int IndexOf(UltraGridRow row)
		{
			return list.IndexOf(row);
		}

		/// <summary>
		/// The row whose DataKey, as strings, equals keys; null if there is none
		/// </summary>
		public UltraGridRow FromDataKey(string[] keys)
		{
			foreach (UltraGridRow row in list)
			{
				object[] key = row.DataKey as object[];
				if (key == null) key = new object[] { row.DataKey };
				if (key.Length != keys.Length) continue;
				int i = 0;
				while (i < keys.Length && key[i] != null && key[i].ToString() == keys[i]) i++;
				if (i == keys.Length) return row;
			}
			return null;
		}

		/// <summary>
		/// The row at a level path ("0_2_1") under this collection; null if there is none
		/// </summary>
		internal UltraGridRow FromLevel(string level)
		{
			UltraGridRow row = null;
			RowsCollection rows = this;
			foreach (string index in level.Split('_'))
			{
				row = rows[int.Parse(index)];
				if (row == null) return null;
				rows = row.Rows;
			}
			return row;
		}

		/// <summary>
		/// The data rows: the rows themselves, or those under the group rows in their order before grouping
		/// </summary>
		internal ArrayList DataRows()
		{
			if (flatRows != null) return flatRows;
			ArrayList data = new ArrayList();
			foreach (UltraGridRow row in list)
			{
				if (row is GroupByRow) data.AddRange(row.Rows.DataRows());
				else data.Add(row);
			}
			return data;
		}

		/// <summary>
		/// Summary of a column's values over the data rows; null values are skipped
		/// </summary>
		internal object GetSummary(int columnIndex, SummaryInfo summary)
		{
			int count = 0;
			decimal sum = 0;
			object min = null, max = null;
			foreach (UltraGridRow row in DataRows())
			{
				UltraGridCell cell = row.Cells[columnIndex];
				object value = cell == null ? null : cell.Value;
				if (value == null || value is DBNull) continue;
				count++;
				if (summary == SummaryInfo.Sum || summary == SummaryInfo.Avg)
					sum += Convert.ToDecimal(value, CultureInfo.InvariantCulture);
				if (min == null || Comparer.Default.Compare(value, min) < 0) min = value;
				if (max == null || Comparer.Default.Compare(value, max) > 0) max = value;
			}
			switch (summary)
			{
				case SummaryInfo.Count: return count;
				case SummaryInfo.Sum: return sum;
				case SummaryInfo.Avg: return count == 0 ? null : (object)(sum / count);
				case SummaryInfo.Min: return min;
				case SummaryInfo.Max: return max;
				default: return null;
			}
		}

		/// <summary>
		/// Footer text of a column: its summary over these rows when it has a FooterTotal, else its FooterText
		/// </summary>
		internal string GetFooterText(int columnIndex)
		{
			UltraGridColumn column = Band.Columns[columnIndex];
			if (column.FooterTotal == SummaryInfo.NotSet) return column.FooterText;
			return column.GetFormattedText(GetSummary(columnIndex, column.FooterTotal));
		}

		/// <summary>
		/// Copies source's rows deeply, each as a row of the same kind
		/// </summary>
		public void CopyFrom(RowsCollection source)
		{
			Clear();
			foreach (UltraGridRow row in source.list)
			{
				GroupByRow group = row as GroupByRow;
				UltraGridRow copy = group == null ? new UltraGridRow(isTrackingViewState) : new GroupByRow(Band.Columns[group.Column.Index]);
				Add(copy, true, false);
				copy.CopyFrom(row);
			}
		}

		/// <summary>
		/// Enumerates the rows
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		#endregion Methods

		#region IStateManager

		bool IStateManager.IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			isTrackingViewState = true;
		}

		object IStateManager.SaveViewState()
		{
			object[] state = new object[list.Count];
			for (int i = 0; i < state.Length; i++) state[i] = this[i].SaveViewState();
			return state;
		}

		/// <summary>
		/// Rebuilds the rows from their saved states; a state with a fifth item is a group row's, naming its column's index
		/// </summary>
		void IStateManager.LoadViewState(object state)
		{
			Clear();
			foreach (object[] rowState in (object[])state)
			{
				UltraGridRow row = rowState.Length > 4 ? new GroupByRow(Band.Columns[(int)rowState[4]]) : new UltraGridRow();
				Add(row, false, false);
				row.LoadViewState(rowState);
			}
		}

		#endregion IStateManager
	}
}
