// Stand-in for the maker's design-time library: a control that takes
// designer plug-ins. The grid lists it among its interfaces; no member of it is used.
namespace Infragistics.WebUI.Design
{
	/// <summary>A control that takes designer plug-ins.</summary>
	public interface IPlugInConsumer
	{
	}
}
