// Stand-in for the maker's design-time library: a control that gives
// its own design-time markup. The grid lists it among its interfaces; no member of it is used.
namespace Infragistics.WebUI.Design
{
	/// <summary>A control that gives its own design-time markup.</summary>
	public interface IProvideDesignTimeHtml
	{
	}
}
