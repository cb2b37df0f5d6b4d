namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A cell whose value changed on postback, with the value to validate
	/// </summary>
	public class ChangedCellPair
	{
		/// <summary>
		/// The changed cell
		/// </summary>
		public UltraGridCell Cell { get; set; }

		/// <summary>
		/// The value posted for the cell
		/// </summary>
		public object ChangedValue { get; set; }
	}
}
