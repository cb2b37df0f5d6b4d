// Stand-in for the maker's shared library: a control that resolves
// its styles. The grid lists it among its interfaces; no member of it is used.
namespace Infragistics.WebUI.Shared
{
	/// <summary>A control that resolves its styles.</summary>
	public interface IResolveStyles
	{
	}
}
