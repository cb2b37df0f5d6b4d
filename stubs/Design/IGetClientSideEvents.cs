// Stand-in for the maker's design-time library: what a designer's
// client-side event editor asks a control for.
namespace Infragistics.WebUI.Design
{
	/// <summary>A control whose client-side events a designer can edit.</summary>
	public interface IGetClientSideEvents
	{
		/// <summary>The object holding the control's client-side event handler names.</summary>
		object GetClientSideEvents();
		/// <summary>The name under which the client script knows the control.</summary>
		string GetClientSideControlName();
	}
}
