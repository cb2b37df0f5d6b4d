// Stand-in for the maker's calc-engine library: marks a
// control that takes part in a calc manager's formula network.
namespace Infragistics.WebUI.CalcEngine
{
	/// <summary>A control that registers with an IUltraCalcManager.</summary>
	public interface IUltraCalcParticipant
	{
	}
}
