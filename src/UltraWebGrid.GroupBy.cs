using System;
using System.Collections;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid
	{
		#region PerformGroupRows

		/// <summary>
		/// Groups every band's rows by the band's group-by columns (the leading group-by columns of its
		/// SortedColumns): one GroupByRow per distinct value of the first, nested for each further one,
		/// the data rows under the last level. A band without group-by columns gets its data rows back.
		/// </summary>
		internal void PerformGroupRows()
		{
			GroupRows(this.Rows);
			this.NeedPerformGroupRows = false;
		}

		private void GroupRows(RowsCollection rows)
		{
			UltraGridBand band = rows.Band;
			if (band == null) return;
			ArrayList data = rows.DataRows();
			ArrayList columns = new ArrayList();
			for (int i = 0; i < band.SortedColumns.Count && band.SortedColumns[i].IsGroupByColumn; i++)
				columns.Add(band.SortedColumns[i]);

			rows.Clear();
			if (columns.Count == 0)
			{
				foreach (UltraGridRow row in data) rows.Add(row, false, false);
			}
			else
			{
				AddGroups(rows, data, columns, 0);
				rows.flatRows = data;
			}
			foreach (UltraGridRow row in data)
				if (row.HasChildRows) GroupRows(row.Rows);
		}

		private void AddGroups(RowsCollection rows, ArrayList data, ArrayList columns, int level)
		{
			UltraGridColumn column = (UltraGridColumn)columns[level];
			ArrayList values = new ArrayList();
			Hashtable groups = new Hashtable();
			foreach (UltraGridRow row in data)
			{
				UltraGridCell cell = row.Cells[column.Index];
				object key = cell == null || cell.Value == null ? DBNull.Value : cell.Value;
				ArrayList group = (ArrayList)groups[key];
				if (group == null)
				{
					groups[key] = group = new ArrayList();
					values.Add(key);
				}
				group.Add(row);
			}
			values.Sort(new GroupValueComparer(column.SortIndicator == SortIndicator.Descending));

			foreach (object key in values)
			{
				ArrayList group = (ArrayList)groups[key];
				GroupByRow groupRow = new GroupByRow(column);
				groupRow.Value = key is DBNull ? null : key;
				rows.Add(groupRow, false, false);
				if (level + 1 < columns.Count)
					AddGroups(groupRow.Rows, group, columns, level + 1);
				else
					foreach (UltraGridRow row in group) groupRow.Rows.Add(row, false, false);
				groupRow.Text = this.DisplayLayout.GroupByRowDescriptionMaskDefault
					.Replace("[caption]", column.HeaderText)
					.Replace("[value]", column.GetFormattedText(groupRow.Value))
					.Replace("[count]", group.Count.ToString());
				this.OnInitializeGroupByRow(groupRow);
			}
		}

		/// <summary>
		/// Orders group values, the null group first
		/// </summary>
		private class GroupValueComparer : IComparer
		{
			private readonly bool descending;

			internal GroupValueComparer(bool descending)
			{
				this.descending = descending;
			}

			public int Compare(object x, object y)
			{
				int result = x is DBNull ? (y is DBNull ? 0 : -1) : y is DBNull ? 1 : Comparer.Default.Compare(x, y);
				return descending ? -result : result;
			}
		}

		#endregion PerformGroupRows
	}
}
