using System.Globalization;
using System.Resources;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Reads the grid's localizable strings from the embedded resource SR.resources.
	/// </summary>
	internal static class SR
	{
		private static readonly ResourceManager resources =
			new ResourceManager("Infragistics.WebUI.UltraWebGrid.SR", typeof(SR).Assembly);

		/// <summary>
		/// Returns the string stored under <paramref name="name"/> for the current UI culture,
		/// or the name itself when no string is stored under it.
		/// </summary>
		internal static string GetString(string name)
		{
			string value = resources.GetString(name, CultureInfo.CurrentUICulture);
			return value ?? name;
		}
	}
}
