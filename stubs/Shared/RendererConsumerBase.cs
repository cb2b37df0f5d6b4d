// Stand-in for the maker's shared library: the base of objects that
// consume a control's renderer. The grid only creates one; no member of it is used.
namespace Infragistics.WebUI.Shared
{
	/// <summary>Consumer of a control's renderer.</summary>
	public class RendererConsumerBase
	{
	}
}
