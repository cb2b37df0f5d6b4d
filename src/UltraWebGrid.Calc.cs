using System.Web.UI;
using Infragistics.WebUI.CalcEngine;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid
	{
		#region IUltraCalcParticipant
		/// <summary>
		/// The calc manager the grid takes part in: the one assigned, or else the first control on
		/// the page that implements IUltraCalcManager. Assigning it after initialization registers
		/// the grid with the new manager.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public IUltraCalcManager CalcManager
		{
			get { return this.calcManager; }
			set
			{
				this.calcManager = value;
				if (this.bInitialized)
					this.RegisterWithCalcManager();
			}
		}

		internal void FindCalcManagerAndRegisterWithIt()
		{
			if (this.calcManager == null && this.Page != null)
				this.calcManager = this.FindCalcManager(this.Page);
			this.RegisterWithCalcManager();
		}

		private IUltraCalcManager FindCalcManager(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				if (child == this)
					continue;
				IUltraCalcManager found = child as IUltraCalcManager ?? this.FindCalcManager(child);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Leaves the manager the grid last registered with and registers the grid and its reference
		/// with the current one. When the manager changed, the columns' and footers' references move
		/// to it. Nothing is told while the layout suspends notifications.
		/// </summary>
		internal void RegisterWithCalcManager()
		{
			if (this.DisplayLayout.CalcManagerNotificationsSuspended)
				return;
			IUltraCalcManager last = this.lastCalcManagerGridRegisteredTo;
			this.UnRegisterFromCalcManager();
			this.lastCalcManagerGridRegisteredTo = this.calcManager;
			if (this.calcManager != null)
			{
				this.calcManager.AddParticipant(this);
				this.calcManager.AddReference(this.DisplayLayout.CalcReference);
			}
			if (last != this.calcManager)
				this.DisplayLayout.RehookWithCalcManager(last);
		}

		/// <summary>Takes the grid and its reference back from the manager it last registered with.</summary>
		internal void UnRegisterFromCalcManager()
		{
			IUltraCalcManager last = this.lastCalcManagerGridRegisteredTo;
			if (last == null)
				return;
			last.RemoveParticipant(this);
			if (this.DisplayLayout.HasCalcReference)
				last.RemoveReference(this.DisplayLayout.CalcReference);
		}
		#endregion
	}
}
