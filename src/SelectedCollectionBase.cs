using System.Collections;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Base of the layout's selected rows, cells and columns. View state keeps each item as a
	/// key string; the keys are looked up again once the layout holds what they name (the
	/// rows and bands are loaded after the selections).
	/// </summary>
	public abstract class SelectedCollectionBase : System.Web.UI.IStateManager
	{
		internal UltraGridLayout lo;
		private readonly ArrayList list = new ArrayList();
		private string[] pending;
		private bool isTrackingViewState;

		internal abstract string KeyOf(object item);

		// the item named by key, or null; called only when Ready
		internal abstract object Find(string key);

		internal abstract bool Ready { get; }

		internal ArrayList List
		{
			get
			{
				if (pending != null && lo != null && Ready)
				{
					foreach (string key in pending)
					{
						object item = Find(key);
						if (item != null) list.Add(item);
					}
					pending = null;
				}
				return list;
			}
		}

		/// <summary>
		/// Number of selected items
		/// </summary>
		public int Count
		{
			get { return List.Count; }
		}

		internal object Get(int index)
		{
			return index < List.Count ? List[index] : null;
		}

		internal void AddItem(object item)
		{
			if (!List.Contains(item)) List.Add(item);
		}

		internal void Remove(object item)
		{
			List.Remove(item);
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			isTrackingViewState = true;
		}

		object IStateManager.SaveViewState()
		{
			string[] keys = new string[List.Count];
			for (int i = 0; i < keys.Length; i++) keys[i] = KeyOf(list[i]);
			return keys;
		}

		void IStateManager.LoadViewState(object state)
		{
			list.Clear();
			pending = (string[])state;
		}
	}
}
