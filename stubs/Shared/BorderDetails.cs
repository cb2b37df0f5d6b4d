// Stand-in for the maker's shared library: per-side border colours
// and widths of a style, kept in the owning style's StateBag under their CSS names
// ("border-left-color", "border-left-width" ...), so they travel with the style's view state.
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>The colour and width of each side of a border.</summary>
	public class BorderDetails
	{
		private readonly StateBag bag;

		public BorderDetails(StateBag bag)
		{
			this.bag = bag;
		}

		public Color ColorLeft { get { return this.Get("left-color", Color.Empty); } set { this.Set("left-color", value, value.IsEmpty); } }
		public Color ColorTop { get { return this.Get("top-color", Color.Empty); } set { this.Set("top-color", value, value.IsEmpty); } }
		public Color ColorRight { get { return this.Get("right-color", Color.Empty); } set { this.Set("right-color", value, value.IsEmpty); } }
		public Color ColorBottom { get { return this.Get("bottom-color", Color.Empty); } set { this.Set("bottom-color", value, value.IsEmpty); } }
		public Unit WidthLeft { get { return this.Get("left-width", Unit.Empty); } set { this.Set("left-width", value, value.IsEmpty); } }
		public Unit WidthTop { get { return this.Get("top-width", Unit.Empty); } set { this.Set("top-width", value, value.IsEmpty); } }
		public Unit WidthRight { get { return this.Get("right-width", Unit.Empty); } set { this.Set("right-width", value, value.IsEmpty); } }
		public Unit WidthBottom { get { return this.Get("bottom-width", Unit.Empty); } set { this.Set("bottom-width", value, value.IsEmpty); } }

		private T Get<T>(string name, T empty)
		{
			object o = this.bag["border-" + name];
			return o == null ? empty : (T)o;
		}

		// An empty value clears the entry rather than storing it.
		private void Set(string name, object value, bool isEmpty)
		{
			this.bag["border-" + name] = isEmpty ? null : value;
		}
	}
}
