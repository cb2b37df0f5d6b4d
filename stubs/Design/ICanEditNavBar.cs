// Stand-in for the maker's design-time library: a control whose
// designer offers a navigation bar. The grid lists it among its interfaces; no member is used.
namespace Infragistics.WebUI.Design
{
	/// <summary>A control a designer can show a navigation bar for.</summary>
	public interface ICanEditNavBar
	{
	}
}
