// Stand-in for the maker's web-control library: a control that
// resolves its image directory. The grid lists it among its interfaces; no member is used.
namespace Infragistics.WebUI.WebControls
{
	/// <summary>A control that resolves its image directory.</summary>
	public interface IProvideImageDirectoryResolution
	{
	}
}
