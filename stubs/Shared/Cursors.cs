// Stand-in for the maker's shared library: the mouse cursor a
// style asks for.
namespace Infragistics.WebUI.Shared
{
	/// <summary>Mouse cursor of a style; NotSet leaves the cursor to the browser.</summary>
	public enum Cursors
	{
		NotSet,
	}
}
