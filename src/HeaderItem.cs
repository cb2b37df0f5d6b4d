using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The container a TemplatedColumn's header template is instantiated in.
	/// </summary>
	public class HeaderItem : Control, INamingContainer
	{
	}
}
