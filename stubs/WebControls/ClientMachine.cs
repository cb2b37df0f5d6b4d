// Stand-in for the maker's web-controls library: what the
// requesting browser is, read from its user-agent string.
namespace Infragistics.WebUI.WebControls
{
	public class ClientMachine
	{
		public ClientMachine(string userAgent)
		{
			string agent = userAgent ?? string.Empty;
			this.IsIE = agent.Contains("MSIE") || agent.Contains("Trident/");
			this.IsIE7 = agent.Contains("MSIE 7.");
		}

		public bool IsIE { get; }
		public bool IsIE7 { get; }
	}
}
