using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid
	{
		#region View state
		/// <summary>
		/// Saves the grid's own state together with its layout's: settings, styles, bands and,
		/// as the layout decides, the rows.
		/// </summary>
		protected override object SaveViewState()
		{
			object own = base.SaveViewState();
			object layout = this.lo == null ? null : ((IStateManager)this.lo).SaveViewState();
			return own == null && layout == null ? null : new Pair(own, layout);
		}

		protected override void LoadViewState(object savedState)
		{
			Pair state = (Pair)savedState;
			if (state == null)
				return;
			base.LoadViewState(state.First);
			if (state.Second != null)
				((IStateManager)this.DisplayLayout).LoadViewState(state.Second);
		}

		protected override void TrackViewState()
		{
			base.TrackViewState();
			if (this.lo != null)
				((IStateManager)this.lo).TrackViewState();
		}
		#endregion
	}
}
