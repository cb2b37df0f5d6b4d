using Infragistics.WebUI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A row of the Outlook group-by view: it holds the rows whose Column has its Value
	/// </summary>
	public class GroupByRow : UltraGridRow
	{
		private readonly UltraGridColumn column;

		internal GroupByRow(UltraGridColumn column)
		{
			this.column = column;
		}

		/// <summary>
		/// The grouped column
		/// </summary>
		public UltraGridColumn Column
		{
			get { return column; }
		}

		/// <summary>
		/// The value that the grouped rows share in Column
		/// </summary>
		public object Value
		{
			get { return ViewState["Value"]; }
			set { ViewState["Value"] = value; }
		}

		/// <summary>
		/// The description shown in the row, made from the layout's GroupByRowDescriptionMaskDefault
		/// </summary>
		public string Text
		{
			get { return (string)ViewState["Text"]; }
			set { ViewState["Text"] = value; }
		}

		/// <summary>
		/// Image shown before the description
		/// </summary>
		public SimpleImage Image { get; set; }

		internal override string GetRowId()
		{
			return Band.Layout.Name + "gr" + GetRowLevel(true);
		}

		internal override object SaveViewState()
		{
			object[] state = (object[])base.SaveViewState();
			return new object[] { state[0], state[1], state[2], state[3], column.Index };
		}
	}
}
