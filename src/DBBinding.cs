using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Fills the grid's bands, columns and rows from its DataSource or DataSourceID: one band per
	/// table down the relations, one bound column per data field, one row per data item.
	/// </summary>
	public class DBBinding
	{
		#region Private Variables
		private UltraWebGrid grid;
		// One BandData per bound band, by band index.
		private ArrayList bands = new ArrayList();

		// What the binding knows of one band: the item properties, the property behind each
		// column (by column index) and the relation down to the next band.
		private class BandData
		{
			internal UltraGridBand Band;
			internal PropertyDescriptorCollection Props;
			internal PropertyDescriptor[] Fields;
			internal DataRelation Relation;
		}

		// Nulls sort first, as in a DataView.
		private static readonly IComparer<object> valueComparer = Comparer<object>.Create(
			(x, y) => x == null ? (y == null ? 0 : -1) : y == null ? 1 : Comparer.Default.Compare(x, y));
		#endregion

		internal DBBinding(UltraWebGrid grid)
		{
			this.grid = grid;
		}

		#region DataBind
		/// <summary>
		/// Binds the grid's data: bands and columns unless the BindingOption is RowsOnly, rows
		/// unless it is ColumnsOnly.
		/// </summary>
		internal void DataBind()
		{
			IEnumerable data = this.GetData();
			if (data == null)
				return;
			ArrayList items = new ArrayList();
			foreach (object item in data)
				items.Add(item);

			UltraGridLayout lo = this.grid.DisplayLayout;
			BindingOption option = this.grid.BindingOption;
			PropertyDescriptorCollection props = data is ITypedList ? ((ITypedList)data).GetItemProperties(null)
				: items.Count > 0 ? TypeDescriptor.GetProperties(items[0]) : PropertyDescriptorCollection.Empty;
			this.BindBands(lo, props, data is DataView ? ((DataView)data).Table : null, option != BindingOption.RowsOnly);
			if (option != BindingOption.ColumnsOnly)
			{
				this.BindRows(lo, items);
				// Columns still grouped from view state group the new rows too.
				this.grid.NeedPerformGroupRows = true;
				foreach (UltraGridBand band in lo.Bands)
					if (band.ColFootersVisible == ShowMarginInfo.Yes)
						this.grid.OnInitializeFooter(band);
			}
		}

		// The data of DataSourceID's view, or the DataSource; a DataSet gives its DataMember table
		// (the first table without one), a DataTable its default view.
		private IEnumerable GetData()
		{
			object source = this.grid.DataSource;
			if (this.grid.DataSourceID.Length > 0)
				this.grid.GetDataSourceView().Select(DataSourceSelectArguments.Empty, delegate(IEnumerable selected) { source = selected; });
			DataSet dataSet = source as DataSet;
			if (dataSet != null)
				source = this.grid.DataMember.Length > 0 ? dataSet.Tables[this.grid.DataMember] : dataSet.Tables[0];
			if (source is IListSource)
				source = ((IListSource)source).GetList();
			return source as IEnumerable;
		}
		#endregion

		#region Bands and columns
		private void BindBands(UltraGridLayout lo, PropertyDescriptorCollection props, DataTable table, bool build)
		{
			this.bands.Clear();
			for (int i = 0; props != null; i++)
			{
				UltraGridBand band = lo.Bands[i];
				if (band == null)
				{
					if (!build || !lo.AutoGenerateColumns)
						break;
					band = new UltraGridBand();
					lo.Bands.Add(band);
				}
				BandData bandData = new BandData();
				bandData.Band = band;
				bandData.Props = props;
				bandData.Fields = this.BindColumns(band, props, table, build && lo.AutoGenerateColumns);
				this.bands.Add(bandData);
				if (table != null)
				{
					if (String.IsNullOrEmpty(band.BaseTableName))
						band.BaseTableName = table.TableName;
					if (String.IsNullOrEmpty(band.Key))
						band.Key = table.TableName;
					if (table.ChildRelations.Count > 0)
						bandData.Relation = table.ChildRelations[0];
				}
				if (build)
					this.grid.OnInitializeBand(band);
				table = bandData.Relation == null ? null : bandData.Relation.ChildTable;
				props = table == null ? null : ((ITypedList)new DataView(table)).GetItemProperties(null);
			}
			if (build)
				this.grid.OnInitializeLayout();
		}

		// Adds a column for each field that no column names (when generating), then returns the
		// field behind each column, matched by BaseColumnName or Key; a DataView's relations are
		// no fields.
		private PropertyDescriptor[] BindColumns(UltraGridBand band, PropertyDescriptorCollection props, DataTable table, bool generate)
		{
			if (generate)
			{
				foreach (PropertyDescriptor prop in props)
				{
					if ((table == null || table.Columns.Contains(prop.Name)) && FindColumn(band, prop.Name) == null)
					{
						UltraGridColumn column = new UltraGridColumn();
						column.Key = prop.Name;
						column.HeaderText = prop.Name;
						band.Columns.Add(column);
					}
				}
			}
			PropertyDescriptor[] fields = new PropertyDescriptor[band.Columns.Count];
			for (int i = 0; i < fields.Length; i++)
			{
				UltraGridColumn column = band.Columns[i];
				foreach (PropertyDescriptor prop in props)
				{
					if ((prop.Name == column.BaseColumnName || prop.Name == column.Key) && (table == null || table.Columns.Contains(prop.Name)))
					{
						fields[i] = prop;
						column.BaseColumnName = prop.Name;
						column.IsBound = true;
						column.DataType = (Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType).FullName;
						break;
					}
				}
			}
			return fields;
		}

		/// <summary>The band's column whose Key or BaseColumnName is the given field name.</summary>
		internal static UltraGridColumn FindColumn(UltraGridBand band, string name)
		{
			for (int i = 0; i < band.Columns.Count; i++)
			{
				UltraGridColumn column = band.Columns[i];
				if (column.Key == name || column.BaseColumnName == name)
					return column;
			}
			return null;
		}
		#endregion

		#region Rows
		// Fills the grid's rows: the page or the load-on-demand window of the top rows, or the
		// children of the row the client expands (filtered by its sqlWhere).
		private void BindRows(UltraGridLayout lo, IList items)
		{
			RowsCollection rows = lo.Rows;
			rows.Clear();
			items = this.Sort(items, 0);
			Pager pager = lo.Pager;
			bool paged = pager.AllowPaging && !pager.AllowCustomPaging;
			int[] path = this.grid.rowToExpand;
			if (path != null)
			{
				object item = items[path[0] + (paged ? (pager.CurrentPageIndex - 1) * pager.PageSize : 0)];
				for (int i = 1; i <= path.Length; i++)
				{
					DataView children = ((DataRowView)item).CreateChildView(((BandData)this.bands[i - 1]).Relation);
					if (i == path.Length && !String.IsNullOrEmpty(this.grid.sqlWhere))
						children.RowFilter = this.grid.sqlWhere;
					items = this.Sort(children, i);
					if (i < path.Length)
						item = items[path[i]];
				}
				rows.Band = lo.Bands[path.Length];
				this.AddRows(rows, items, path.Length, 0, items.Count);
				return;
			}
			int start = 0, count = items.Count;
			if (paged)
			{
				pager.PageCount = Math.Max(1, (items.Count + pager.PageSize - 1) / pager.PageSize);
				if (!lo.EnableInternalRowsManagement)
				{
					start = (pager.CurrentPageIndex - 1) * pager.PageSize;
					count = pager.PageSize;
				}
			}
			else if (lo.LoadOnDemand == LoadOnDemand.Xml && lo.getRowsRange() >= 0)
			{
				start = this.grid.rowToStart;
				count = lo.getRowsRange();
			}
			this.AddRows(rows, items, 0, start, count);
		}

		private void AddRows(RowsCollection rows, IList items, int level, int start, int count)
		{
			BandData bandData = (BandData)this.bands[level];
			bool hasChildren = bandData.Relation != null && level + 1 < this.bands.Count;
			for (int i = Math.Max(start, 0); i < items.Count && i < start + count; i++)
			{
				object item = items[i];
				UltraGridRow row = new UltraGridRow();
				rows.Add(row, false, false);
				foreach (PropertyDescriptor field in bandData.Fields)
					row.Cells.Add(new UltraGridCell(field == null ? null : Value(field, item)));
				row.DataKey = DataKey(bandData, item);
				this.grid.OnInitializeRow(row);
				if (hasChildren)
				{
					IList children = this.Sort(((DataRowView)item).CreateChildView(bandData.Relation), level + 1);
					this.AddRows(row.Rows, children, level + 1, 0, children.Count);
				}
			}
		}

		// The value for one field of the band's DataKeyField, object[] for several; none when a
		// field names no property.
		private static object DataKey(BandData bandData, object item)
		{
			if (String.IsNullOrEmpty(bandData.Band.DataKeyField))
				return null;
			string[] names = bandData.Band.DataKeyField.Split(',');
			object[] keys = new object[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				PropertyDescriptor prop = bandData.Props.Find(names[i], true);
				if (prop == null)
					return null;
				keys[i] = Value(prop, item);
			}
			return keys.Length == 1 ? keys[0] : keys;
		}

		private static object Value(PropertyDescriptor field, object item)
		{
			object value = field.GetValue(item);
			return value == DBNull.Value ? null : value;
		}

		// The items in the order of the band's sortOrder, DataView style ("Key DESC, Key2").
		private IList Sort(IEnumerable items, int level)
		{
			BandData bandData = (BandData)this.bands[level];
			IEnumerable<object> sorted = items.Cast<object>();
			if (!String.IsNullOrEmpty(bandData.Band.sortOrder))
			{
				IOrderedEnumerable<object> ordered = null;
				foreach (string part in bandData.Band.sortOrder.Split(','))
				{
					string key = part.Trim();
					bool descending = key.EndsWith(" DESC", StringComparison.OrdinalIgnoreCase);
					if (descending || key.EndsWith(" ASC", StringComparison.OrdinalIgnoreCase))
						key = key.Substring(0, key.LastIndexOf(' ')).TrimEnd();
					UltraGridColumn column = bandData.Band.Columns.FromKey(key);
					PropertyDescriptor field = column == null ? null : bandData.Fields[column.Index];
					if (field == null)
						continue;
					Func<object, object> value = item => Value(field, item);
					ordered = ordered == null
						? (descending ? sorted.OrderByDescending(value, valueComparer) : sorted.OrderBy(value, valueComparer))
						: (descending ? ordered.ThenByDescending(value, valueComparer) : ordered.ThenBy(value, valueComparer));
				}
				if (ordered != null)
					sorted = ordered;
			}
			return sorted.ToList();
		}
		#endregion
	}
}
