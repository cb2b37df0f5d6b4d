using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The container a TemplatedColumn's footer template is instantiated in; the template can
	/// bind to the summary of the rendered rows.
	/// </summary>
	public class FooterItem : Control, INamingContainer
	{
		/// <summary>The column's footer summary, set before the footer is rendered.</summary>
		public object FooterSummary { get; set; }
	}
}
