namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Resolves the styles of the layout it wraps; the grid recreates it with each layout.
	/// </summary>
	public class StyleResolver
	{
		private readonly UltraGridLayout layout;

		public StyleResolver(UltraGridLayout layout)
		{
			this.layout = layout;
		}
	}
}
