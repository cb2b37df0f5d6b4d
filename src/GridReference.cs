namespace Infragistics.WebUI.UltraWebGrid.UltraCalc
{
	/// <summary>The grid's reference in a calc manager's network, created by the layout.</summary>
	public class GridReference
	{
		internal GridReference(UltraGridLayout layout)
		{
			this.Layout = layout;
		}

		/// <summary>The layout of the grid the reference stands for.</summary>
		public UltraGridLayout Layout { get; }
	}
}
