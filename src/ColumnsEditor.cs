using System;
using System.ComponentModel.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>The designer's collection editor for the grid's Columns.</summary>
	public class ColumnsEditor : CollectionEditor
	{
		public ColumnsEditor() : base(typeof(ColumnsCollection)) { }

		protected override Type CreateCollectionItemType()
		{
			return typeof(UltraGridColumn);
		}

		protected override object[] GetItems(object editValue)
		{
			ColumnsCollection columns = (ColumnsCollection)editValue;
			object[] items = new object[columns.Count];
			for (int i = 0; i < items.Length; i++)
				items[i] = columns[i];
			return items;
		}

		/// <summary>The collection takes copies of the edited columns, in their edited order.</summary>
		protected override object SetItems(object editValue, object[] value)
		{
			ColumnsCollection edited = new ColumnsCollection();
			foreach (UltraGridColumn column in value)
				edited.Add(column);
			((ColumnsCollection)editValue).CopyFrom(edited);
			return editValue;
		}
	}
}
