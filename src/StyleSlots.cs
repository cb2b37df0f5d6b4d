using System;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The styles a band or a column may own, each created on first use, with their merged forms
	/// cached the way the layout caches its own; they take part in view state as one entry.
	/// </summary>
	internal class StyleSlots : IStateManager
	{
		private readonly GridItemStyle[] own;
		private readonly GridItemStyle[] merged;
		private bool isTrackingViewState;

		internal StyleSlots(int count)
		{
			own = new GridItemStyle[count];
			merged = new GridItemStyle[count];
		}

		/// <summary>The style in slot i, created on first use.</summary>
		internal GridItemStyle Get(int i, UltraWebGrid grid)
		{
			if (own[i] == null)
				own[i] = new GridItemStyle(isTrackingViewState, grid);
			if (own[i].Grid == null)
				own[i].Grid = grid;
			return own[i];
		}

		internal bool Has(int i)
		{
			return own[i] != null;
		}

		/// <summary>
		/// The style in slot i merged with the parents, nearest first; null parents are skipped and
		/// no parent is merged when the layout does not merge styles.
		/// </summary>
		internal GridItemStyle Merged(int i, UltraGridLayout layout, params GridItemStyle[] parents)
		{
			if (merged[i] == null)
			{
				merged[i] = new GridItemStyle(layout.Grid);
				if (own[i] != null)
					merged[i].CopyFrom(own[i]);
				if (layout.MergeStyles)
					foreach (GridItemStyle parent in parents)
						if (parent != null)
							merged[i].MergeWith(parent);
			}
			return merged[i];
		}

		internal void CopyFrom(StyleSlots source)
		{
			Array.Clear(merged, 0, merged.Length);
			for (int i = 0; i < own.Length; i++)
			{
				own[i] = null;
				if (source.own[i] != null)
					Get(i, source.own[i].Grid).CopyFrom(source.own[i]);
			}
		}

		#region IStateManager implementation

		bool IStateManager.IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[] states = (object[])savedState;
			Array.Clear(merged, 0, merged.Length);
			for (int i = 0; i < own.Length; i++)
				if (states[i] != null)
					((IStateManager)Get(i, null)).LoadViewState(states[i]);
		}

		object IStateManager.SaveViewState()
		{
			object[] states = new object[own.Length];
			bool any = false;
			for (int i = 0; i < own.Length; i++)
			{
				if (own[i] != null)
					states[i] = ((IStateManager)own[i]).SaveViewState();
				any |= states[i] != null;
			}
			return any ? states : null;
		}

		void IStateManager.TrackViewState()
		{
			isTrackingViewState = true;
			foreach (GridItemStyle style in own)
				if (style != null)
					((IStateManager)style).TrackViewState();
		}
		#endregion IStateManager implementation
	}
}
