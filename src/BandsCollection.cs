using System.Collections;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The bands of a layout, in hierarchy order: band 0 holds the top rows.
	/// </summary>
	public class BandsCollection : IStateManager
	{
		private readonly ArrayList bands = new ArrayList();
		private UltraGridLayout lo;
		private bool isTrackingViewState;

		/// <summary>The layout the bands belong to; setting it passes it on to every band.</summary>
		public UltraGridLayout Lo
		{
			get { return lo; }
			set
			{
				lo = value;
				foreach (UltraGridBand band in bands)
					band.Layout = value;
			}
		}

		public int Count
		{
			get { return bands.Count; }
		}

		/// <summary>The band at index, or null past the end (the renderers probe the next band this way).</summary>
		public UltraGridBand this[int index]
		{
			get { return index >= 0 && index < bands.Count ? (UltraGridBand)bands[index] : null; }
		}

		/// <summary>Appends the band, giving it its index and the layout; a band added while tracking is saved whole.</summary>
		public void Add(UltraGridBand band)
		{
			band.Index = bands.Count;
			band.Layout = lo;
			bands.Add(band);
			if (isTrackingViewState)
			{
				((IStateManager)band).TrackViewState();
				band.SetDirty();
			}
		}

		public IEnumerator GetEnumerator()
		{
			return bands.GetEnumerator();
		}

		#region IStateManager implementation

		bool IStateManager.IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		/// <summary>Restores each band's state, adding the bands that the saved state has beyond these.</summary>
		void IStateManager.LoadViewState(object savedState)
		{
			object[] states = (object[])savedState;
			for (int i = 0; i < states.Length; i++)
			{
				if (i == bands.Count)
					Add(new UltraGridBand(isTrackingViewState));
				((IStateManager)this[i]).LoadViewState(states[i]);
			}
		}

		object IStateManager.SaveViewState()
		{
			object[] states = new object[bands.Count];
			for (int i = 0; i < states.Length; i++)
				states[i] = ((IStateManager)this[i]).SaveViewState();
			return states;
		}

		void IStateManager.TrackViewState()
		{
			isTrackingViewState = true;
			foreach (IStateManager band in bands)
				band.TrackViewState();
		}
		#endregion IStateManager implementation
	}
}
