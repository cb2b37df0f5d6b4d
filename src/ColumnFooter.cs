using Infragistics.WebUI.UltraWebGrid.UltraCalc;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The footer of a column. Its settings are kept in the column's view state.
	/// </summary>
	public class ColumnFooter
	{
		private readonly UltraGridColumn column;
		private FormulaHolder formulaHolder;

		internal ColumnFooter(UltraGridColumn column)
		{
			this.column = column;
		}

		public string Caption
		{
			get { return column.Get<string>("FooterCaption", null); }
			set { column.ViewState["FooterCaption"] = value; }
		}

		internal FormulaHolder FormulaHolder
		{
			get
			{
				if (formulaHolder == null)
					formulaHolder = new FormulaHolder(column, this);
				return formulaHolder;
			}
		}

		/// <summary>True once the footer takes part in the calc network.</summary>
		internal bool HasCalcReference
		{
			get { return formulaHolder != null; }
		}

		public GridItemStyle FormulaErrorStyle
		{
			get { return column.styles.Get(UltraGridColumn.FooterFormulaErrorSlot, column.Grid); }
		}

		public bool HasFormulaErrorStyle
		{
			get { return column.styles.Has(UltraGridColumn.FooterFormulaErrorSlot); }
		}

		public GridItemStyle FormulaErrorStyleMerged
		{
			get { return column.styles.Merged(UltraGridColumn.FooterFormulaErrorSlot, column.Band.Layout, column.Band.Layout.FormulaErrorStyleDefault); }
		}
	}
}
