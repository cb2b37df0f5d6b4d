/*
 * Checks ClientSideEvents state: a view-state round trip keeps only the handlers set after
 * tracking starts, and CopyFrom overwrites every handler with the source's value, clearing any the
 * source leaves unset.
 */
using System.Web.UI;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class ClientSideEventsTests
	{
		[Fact]
		public void ViewStateRoundTripKeepsHandlersSetAfterTracking()
		{
			var source = new ClientSideEvents();
			source.DblClickHandler = "setBeforeTracking";
			((IStateManager)source).TrackViewState();
			source.CellClickHandler = "onCellClick";
			source.BeforeSortColumnHandler = "onBeforeSort";
			source.XmlHTTPResponseHandler = "onResponse";

			object state = ((IStateManager)source).SaveViewState();
			var target = new ClientSideEvents();
			((IStateManager)target).LoadViewState(state);

			Assert.Equal("onCellClick", target.CellClickHandler);
			Assert.Equal("onBeforeSort", target.BeforeSortColumnHandler);
			Assert.Equal("onResponse", target.XmlHTTPResponseHandler);
			Assert.Equal(string.Empty, target.DblClickHandler);
		}

		[Fact]
		public void CopyFromCopiesEveryHandlerAndClearsWhatTheSourceLacks()
		{
			var source = new ClientSideEvents { AfterSortColumnHandler = "after", BeforeXmlHttpRequest = "beforeXml" };
			var target = new ClientSideEvents { KeyDownHandler = "stale" };

			// CopyFrom returns the target itself, so calls can be chained.
			Assert.Same(target, target.CopyFrom(source));

			Assert.Equal("after", target.AfterSortColumnHandler);
			Assert.Equal("beforeXml", target.BeforeXmlHttpRequest);
			// The source has no KeyDownHandler, so the copy clears "stale" to empty.
			Assert.Equal(string.Empty, target.KeyDownHandler);
		}
	}
}
