// Stand-in for the maker's calc-engine library: the calc
// manager, a control on the page that keeps the formula network. Only the members the grid
// calls: it registers itself as a participant and adds or removes its references.
namespace Infragistics.WebUI.CalcEngine
{
	/// <summary>A control that computes the formulas of the participants registered with it.</summary>
	public interface IUltraCalcManager
	{
		void AddParticipant(IUltraCalcParticipant participant);
		void RemoveParticipant(IUltraCalcParticipant participant);
		void AddReference(object reference);
		void RemoveReference(object reference);
	}
}
