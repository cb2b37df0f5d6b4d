namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>The grid's localizable strings, kept with the layout's view state.</summary>
	public class Strings : LayoutPart
	{
		public Strings() : base(0)
		{
		}

		/// <summary>Copies the strings of source.</summary>
		public Strings CopyFrom(Strings source)
		{
			this.CopyState(source);
			return this;
		}
	}
}
