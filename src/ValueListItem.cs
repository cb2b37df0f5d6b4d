namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// An entry of a value list: the value stored in the cell and the text shown for it.
	/// </summary>
	public class ValueListItem
	{
		public object DataValue { get; set; }

		public string DisplayText { get; set; }
	}
}
