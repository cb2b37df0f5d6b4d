// Stand-in for the maker's web-control library (Infragistics.WebUI.WebControls): what the
// requesting browser is, read from its user agent string.
namespace Infragistics.WebUI.WebControls
{
	/// <summary>The browser that sent the request.</summary>
	public class ClientMachine
	{
		private readonly string userAgent;

		public ClientMachine(string userAgent)
		{
			this.userAgent = userAgent ?? string.Empty;
		}

		/// <summary>True for Internet Explorer (its user agent carries "MSIE").</summary>
		public bool IsIE { get { return this.userAgent.Contains("MSIE"); } }

		/// <summary>True for Internet Explorer 7.</summary>
		public bool IsIE7 { get { return this.userAgent.Contains("MSIE 7."); } }
	}
}
