using System;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Base of the layout's settings objects (pager, group-by box, add-new box, add-new row,
	/// strings): keeps their settings in a StateBag and their styles in numbered slots, and
	/// takes part in the layout's view state with both.
	/// </summary>
	public abstract class LayoutPart : IStateManager
	{
		private StateBag viewState;
		private bool isTrackingViewState;
		private readonly GridItemStyle[] styles;

		/// <summary>The layout the object belongs to.</summary>
		internal UltraGridLayout lo;

		internal LayoutPart(int styleCount)
		{
			this.styles = new GridItemStyle[styleCount];
		}

		/// <summary>The object's settings.</summary>
		protected StateBag ViewState
		{
			get
			{
				if (this.viewState == null)
				{
					this.viewState = new StateBag(false);
					if (this.isTrackingViewState) ((IStateManager)this.viewState).TrackViewState();
				}
				return this.viewState;
			}
		}

		/// <summary>The setting stored under key, or defaultValue when it is not set.</summary>
		internal T Get<T>(string key, T defaultValue)
		{
			object o = this.ViewState[key];
			return o != null ? (T)o : defaultValue;
		}

		#region Styles

		/// <summary>The style in the slot, created on first use.</summary>
		internal GridItemStyle GetStyle(int slot)
		{
			if (this.styles[slot] == null)
				this.styles[slot] = new GridItemStyle(this.isTrackingViewState, this.lo == null ? null : this.lo.Grid);
			return this.styles[slot];
		}

		internal bool IsStyleCreated(int slot)
		{
			return this.styles[slot] != null;
		}

		/// <summary>
		/// A copy of the style in the slot, merged with <paramref name="layoutStyle"/> when the
		/// layout merges styles.
		/// </summary>
		internal GridItemStyle MergedStyle(int slot, GridItemStyle layoutStyle)
		{
			GridItemStyle merged = new GridItemStyle(this.lo.Grid);
			if (this.styles[slot] != null)
				merged.CopyFrom(this.styles[slot]);
			if (this.lo.MergeStyles)
				merged.MergeWith(layoutStyle);
			return merged;
		}

		#endregion Styles

		#region CopyFrom, Reset

		/// <summary>Copies the settings and styles made in source over this object's.</summary>
		internal void CopyState(LayoutPart source)
		{
			if (source.viewState != null)
				foreach (string key in source.viewState.Keys)
					this.ViewState[key] = source.viewState[key];
			for (int i = 0; i < this.styles.Length; i++)
				if (source.styles[i] != null)
					this.GetStyle(i).CopyFrom(source.styles[i]);
		}

		/// <summary>Clears every setting and style of the object.</summary>
		public void Reset()
		{
			this.viewState = null;
			foreach (GridItemStyle style in this.styles)
				if (style != null)
					style.Reset();
		}

		#endregion CopyFrom, Reset

		#region IStateManager implementation

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		// The state is an array: the StateBag's state, then one entry per style slot.
		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState == null)
				return;
			object[] state = (object[])savedState;
			if (state[0] != null) ((IStateManager)this.ViewState).LoadViewState(state[0]);
			for (int i = 0; i < this.styles.Length; i++)
				if (state[i + 1] != null) ((IStateManager)this.GetStyle(i)).LoadViewState(state[i + 1]);
		}

		object IStateManager.SaveViewState()
		{
			object[] state = new object[this.styles.Length + 1];
			if (this.viewState != null) state[0] = ((IStateManager)this.viewState).SaveViewState();
			for (int i = 0; i < this.styles.Length; i++)
				if (this.styles[i] != null) state[i + 1] = ((IStateManager)this.styles[i]).SaveViewState();
			return Array.Exists(state, s => s != null) ? state : null;
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
			if (this.viewState != null) ((IStateManager)this.viewState).TrackViewState();
			foreach (GridItemStyle style in this.styles)
				if (style != null) ((IStateManager)style).TrackViewState();
		}

		#endregion IStateManager implementation
	}
}
