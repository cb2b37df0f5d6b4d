using System.IO;
using System.Threading;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid
	{
		#region ICallbackEventHandler

		/// <summary>Runs the XmlHttp command the client sent (see RaiseCallbackEventHandler).</summary>
		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
		{
			this.RaiseCallbackEventHandler(eventArgument);
		}

		/// <summary>The Xml answer to the request: the response object, the rows asked for and the pager.</summary>
		string ICallbackEventHandler.GetCallbackResult()
		{
			StringWriter answer = new StringWriter();
			try
			{
				new RenderXmlGrid(this.DisplayLayout).VisitObjects(new HtmlTextWriter(answer));
			}
			catch (ThreadAbortException)
			{
				// Response.End ends the answer; the page itself writes it out.
				Thread.ResetAbort();
			}
			return answer.ToString();
		}

		#endregion ICallbackEventHandler
	}
}
