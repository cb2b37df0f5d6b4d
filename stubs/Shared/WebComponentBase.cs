// Stand-in for the maker's shared web component base: a
// sub-object of a control that keeps its settings in its own case-insensitive StateBag and
// takes part in the owner's view state through IStateManager.
using System.Web.UI;

namespace Infragistics.WebUI.Shared
{
	public class WebComponentBase : IStateManager
	{
		private StateBag viewState;

		public WebComponentBase() { }

		protected StateBag ViewState
		{
			get
			{
				if (this.viewState == null)
				{
					this.viewState = new StateBag(true);
					if (this.isTracking)
						((IStateManager)this.viewState).TrackViewState();
				}
				return this.viewState;
			}
		}

		private bool isTracking;

		bool IStateManager.IsTrackingViewState { get { return this.isTracking; } }

		void IStateManager.LoadViewState(object state)
		{
			if (state != null)
				((IStateManager)this.ViewState).LoadViewState(state);
		}

		object IStateManager.SaveViewState()
		{
			return this.viewState == null ? null : ((IStateManager)this.viewState).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			this.isTracking = true;
			if (this.viewState != null)
				((IStateManager)this.viewState).TrackViewState();
		}
	}
}
