using System.ComponentModel.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid
	{
		#region Design time
		/// <summary>
		/// True when the grid is sited on a designer's surface in design mode.
		/// </summary>
		internal bool IsDesign
		{
			get { return this.Site != null && this.Site.DesignMode; }
		}

		/// <summary>
		/// Tells the designer's change service that the grid changed, so that the designer
		/// persists and redraws it. Does nothing when no designer hosts the grid.
		/// </summary>
		internal void RaiseComponentChanged()
		{
			if (this.Site == null)
				return;
			IComponentChangeService changes = (IComponentChangeService)this.Site.GetService(typeof(IComponentChangeService));
			if (changes != null)
				changes.OnComponentChanged(this, null, null, null);
		}
		#endregion
	}
}
