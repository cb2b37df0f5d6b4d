// Stand-in for the maker's shared library: the four sides of a
// style's padding or margin. The sides live in the owning style's StateBag under their CSS
// names (prefix "padding" gives "padding-left" ...), so they travel with the style's view state.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>Padding or margin of a style, one Unit per side.</summary>
	public class Spacing
	{
		private readonly StateBag bag;
		private readonly string prefix;

		/// <summary>Sides kept in <paramref name="bag"/> under <paramref name="prefix"/> + "-left" etc.</summary>
		public Spacing(StateBag bag, string prefix)
		{
			this.bag = bag;
			this.prefix = prefix;
		}

		public Unit Left { get { return this.Get("-left"); } set { this.Set("-left", value); } }
		public Unit Top { get { return this.Get("-top"); } set { this.Set("-top", value); } }
		public Unit Right { get { return this.Get("-right"); } set { this.Set("-right", value); } }
		public Unit Bottom { get { return this.Get("-bottom"); } set { this.Set("-bottom", value); } }

		/// <summary>True when no side is set.</summary>
		public bool IsEmpty()
		{
			return this.Left.IsEmpty && this.Top.IsEmpty && this.Right.IsEmpty && this.Bottom.IsEmpty;
		}

		private Unit Get(string side)
		{
			object o = this.bag[this.prefix + side];
			return o == null ? Unit.Empty : (Unit)o;
		}

		// An empty Unit clears the side rather than storing it.
		private void Set(string side, Unit value)
		{
			this.bag[this.prefix + side] = value.IsEmpty ? null : (object)value;
		}
	}
}
