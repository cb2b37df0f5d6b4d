namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// What the server answers to an XmlHttp request of the client: a status, a message, a tag
	/// for the client's own use, whether the client should cancel its action, and a row to send.
	/// </summary>
	public class XmlHTTPResponse
	{
		public bool Cancel { get; set; }
		public XmlHTTPResponseStatus ResponseStatus { get; set; }
		public UltraGridRow Row { get; set; }
		public string StatusMessage { get; set; }
		public string Tag { get; set; }
	}
}
