using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Settings of the active cell or row
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ActivationObject : System.Web.UI.IStateManager
	{
		private StateBag viewState;
		private bool isTrackingViewState;

		/// <summary>
		/// Settings kept in view state
		/// </summary>
		protected StateBag ViewState
		{
			get
			{
				if (viewState == null)
				{
					viewState = new StateBag(false);
					if (isTrackingViewState) ((IStateManager)viewState).TrackViewState();
				}
				return viewState;
			}
		}

		/// <summary>
		/// True if a cell or row can be made active, so the grid answers the keyboard
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(true)]
		public bool AllowActivation
		{
			get
			{
				object o = ViewState["AllowActivation"];
				return o == null || (bool)o;
			}
			set { ViewState["AllowActivation"] = value; }
		}

		/// <summary>
		/// Copies the settings of source
		/// </summary>
		public ActivationObject CopyFrom(ActivationObject source)
		{
			AllowActivation = source.AllowActivation;
			return this;
		}

		/// <summary>
		/// Returns every setting to its default
		/// </summary>
		public void Reset()
		{
			ViewState.Clear();
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			isTrackingViewState = true;
			if (viewState != null) ((IStateManager)viewState).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			return viewState == null ? null : ((IStateManager)viewState).SaveViewState();
		}

		void IStateManager.LoadViewState(object state)
		{
			if (state != null) ((IStateManager)ViewState).LoadViewState(state);
		}
	}
}
