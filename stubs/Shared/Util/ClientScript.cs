// Stand-in for the maker's shared library: resolving urls of a
// control's scripts and images. A site may name one directory for the shared scripts and images
// in the appSettings key "ScriptDirectory".
using System.Configuration;
using System.Web.UI;

namespace Infragistics.WebUI.Shared.Util
{
	/// <summary>Url helpers for a control's client files.</summary>
	public static class ClientScript
	{
		private const string ScriptDirectoryKey = "ScriptDirectory";

		/// <summary>Resolves an app-relative ("~/") or relative url against the control; rooted urls stay.</summary>
		public static string ResolveUrl(string url, Control control)
		{
			return control == null ? url : control.ResolveUrl(url);
		}

		/// <summary>True when the site's configuration names the script directory.</summary>
		public static bool IsScriptDirectoryDefinedInConfig()
		{
			return !string.IsNullOrEmpty(ConfigurationManager.AppSettings[ScriptDirectoryKey]);
		}

		/// <summary>
		/// The url of an image directory, ending in "/": the given directory, or the configured
		/// script directory when none is given, resolved against the control; "" when neither is set.
		/// </summary>
		public static string ResolveImageDirectory(string directory, Control control)
		{
			if (string.IsNullOrEmpty(directory))
				directory = ConfigurationManager.AppSettings[ScriptDirectoryKey];
			if (string.IsNullOrEmpty(directory))
				return string.Empty;
			directory = ResolveUrl(directory, control);
			return directory.EndsWith("/") ? directory : directory + "/";
		}
	}
}
