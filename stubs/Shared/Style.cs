// Stand-in for the maker's shared style library: its design-time
// helper that tells a control's designer that a property changed, so that it persists the
// property and redraws the control.
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;

namespace Infragistics.WebUI.Shared
{
	public class Style
	{
		/// <summary>Raises ComponentChanged for the named property through the control's site.</summary>
		public static void UpdateDesigner(Control control, string propertyName)
		{
			IComponentChangeService changes = control.Site == null ? null : (IComponentChangeService)control.Site.GetService(typeof(IComponentChangeService));
			if (changes != null)
				changes.OnComponentChanged(control, TypeDescriptor.GetProperties(control)[propertyName], null, null);
		}
	}
}
