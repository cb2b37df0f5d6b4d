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
	}
}
