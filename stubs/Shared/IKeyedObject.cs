// Stand-in for the maker's shared library: an object that a keyed
// collection can look up. The grid only casts to it; no member of it is used.
namespace Infragistics.WebUI.Shared
{
	/// <summary>An object held in a keyed collection.</summary>
	public interface IKeyedObject
	{
	}
}
