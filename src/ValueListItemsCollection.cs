using System.Collections;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The items of a value list, in display order.
	/// </summary>
	public class ValueListItemsCollection : CollectionBase
	{
		public ValueListItem this[int index]
		{
			get { return (ValueListItem)List[index]; }
		}

		public int Add(ValueListItem item)
		{
			return List.Add(item);
		}
	}
}
