using Infragistics.WebUI.CalcEngine;

namespace Infragistics.WebUI.UltraWebGrid.UltraCalc
{
	/// <summary>
	/// A column's or footer's link into the calc network: it keeps the owner's reference in the
	/// grid's calc manager. Formulas are the manager's work.
	/// </summary>
	public class FormulaHolder
	{
		private UltraGridColumn column;
		private object owner;
		private IUltraCalcManager calcManager;

		/// <param name="column">The column, through whose band the grid's calc manager is found.</param>
		/// <param name="owner">The column or footer the reference stands for.</param>
		internal FormulaHolder(UltraGridColumn column, object owner)
		{
			this.column = column;
			this.owner = owner;
		}

		/// <summary>True while the owner's reference is in a calc manager.</summary>
		internal bool HasActiveFormula
		{
			get { return this.calcManager != null; }
		}

		/// <summary>Moves the owner's reference from the old calc manager to the grid's current one.</summary>
		internal void ReAddReferenceToCalcNetwork(IUltraCalcManager oldCalcManager)
		{
			if (oldCalcManager != null)
				oldCalcManager.RemoveReference(this.owner);
			this.calcManager = this.column.Band.Layout.CalcManager;
			if (this.calcManager != null)
				this.calcManager.AddReference(this.owner);
		}
	}
}
