using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The container a TemplatedColumn's cell template is instantiated in for one cell; a child
	/// control of the grid, so the template's controls take part in postback.
	/// </summary>
	public class CellItem : Control, INamingContainer
	{
		internal CellItem(UltraGridCell cell)
		{
			this.Cell = cell;
		}

		/// <summary>The cell the template shows.</summary>
		public UltraGridCell Cell { get; }
	}
}
