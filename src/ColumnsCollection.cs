using System;
using System.Collections;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The columns of a band, in cell order.
	/// </summary>
	public class ColumnsCollection : IStateManager
	{
		private readonly ArrayList columns = new ArrayList();
		private UltraGridBand band;
		private bool isTrackingViewState;

		public UltraGridBand Band
		{
			get { return band; }
		}

		internal void setBand(UltraGridBand band)
		{
			this.band = band;
		}

		public int Count
		{
			get { return columns.Count; }
		}

		/// <summary>The column at index, or null past the end.</summary>
		public UltraGridColumn this[int index]
		{
			get { return index >= 0 && index < columns.Count ? (UltraGridColumn)columns[index] : null; }
		}

		/// <summary>The column with the key, or null.</summary>
		public UltraGridColumn FromKey(string key)
		{
			foreach (UltraGridColumn column in columns)
				if (column.Key == key)
					return column;
			return null;
		}

		/// <summary>Appends the column and makes this its collection; a column added while tracking is saved whole.</summary>
		public void Add(UltraGridColumn column)
		{
			column.setPrimaryCollection(this);
			columns.Add(column);
			if (isTrackingViewState)
			{
				((IStateManager)column).TrackViewState();
				column.SetDirty();
			}
		}

		internal int IndexOf(UltraGridColumn column)
		{
			return columns.IndexOf(column);
		}

		/// <summary>Instantiates the header and footer templates of the templated columns.</summary>
		internal void OnInit()
		{
			foreach (UltraGridColumn column in columns)
			{
				TemplatedColumn templated = column as TemplatedColumn;
				if (templated != null)
					templated.InstantiateTemplates();
			}
		}

		/// <summary>
		/// Puts the columns in the order of the keys (';' separated; columns not named follow) and
		/// the cells of the band's rows with them; gives the keys in the order before.
		/// </summary>
		internal string Reorder(string keys)
		{
			ArrayList order = new ArrayList();
			foreach (string key in keys.Split(';'))
			{
				UltraGridColumn column = FromKey(key);
				if (column != null && !order.Contains(column))
					order.Add(column);
			}
			string[] old = new string[columns.Count];
			for (int i = 0; i < columns.Count; i++)
			{
				old[i] = this[i].Key;
				if (!order.Contains(columns[i]))
					order.Add(columns[i]);
			}
			int[] from = new int[columns.Count];
			for (int i = 0; i < from.Length; i++)
				from[i] = columns.IndexOf(order[i]);
			columns.Clear();
			columns.AddRange(order);
			ReorderCells(band.Layout.Rows, from);
			return string.Join(";", old);
		}

		private void ReorderCells(RowsCollection rows, int[] from)
		{
			foreach (UltraGridRow row in rows)
			{
				if (row.Band == band)
					row.Cells.Reorder(from);
				if (row.HasChildRows)
					ReorderCells(row.Rows, from);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return columns.GetEnumerator();
		}

		internal void CopyFrom(ColumnsCollection source)
		{
			columns.Clear();
			foreach (UltraGridColumn column in source)
			{
				UltraGridColumn copy = (UltraGridColumn)Activator.CreateInstance(column.GetType());
				Add(copy);
				copy.CopyFrom(column);
			}
		}

		#region IStateManager implementation

		bool IStateManager.IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		/// <summary>
		/// Restores each column's state, adding the columns that the saved state has beyond these;
		/// an added templated column raises TemplatedColumnRestored, so its templates can be set again.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			object[] states = (object[])savedState;
			for (int i = 0; i < states.Length; i++)
			{
				Pair templated = states[i] as Pair;
				bool restored = i == columns.Count;
				if (restored)
					Add(templated != null ? new TemplatedColumn() : new UltraGridColumn());
				((IStateManager)this[i]).LoadViewState(templated != null ? templated.Second : states[i]);
				if (restored && templated != null)
					band.Grid.OnTemplatedColumnRestored((TemplatedColumn)this[i]);
			}
		}

		/// <summary>Saves each column's state; a templated column's is held in a Pair, marking its kind.</summary>
		object IStateManager.SaveViewState()
		{
			object[] states = new object[columns.Count];
			for (int i = 0; i < states.Length; i++)
			{
				states[i] = ((IStateManager)this[i]).SaveViewState();
				if (this[i] is TemplatedColumn)
					states[i] = new Pair(null, states[i]);
			}
			return states;
		}

		void IStateManager.TrackViewState()
		{
			isTrackingViewState = true;
			foreach (IStateManager column in columns)
				column.TrackViewState();
		}
		#endregion IStateManager implementation
	}
}
