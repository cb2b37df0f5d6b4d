using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The values a drop-down column offers, or the combo control that offers them.
	/// </summary>
	public class ValueList
	{
		private GridItemStyle style;
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();

		/// <summary>Whether the list shows each item's display text or its data value.</summary>
		public ValueListDisplayStyle DisplayStyle { get; set; }

		/// <summary>The text shown at the top of the list.</summary>
		public string Prompt { get; set; }

		public ValueListItemsCollection ValueListItems
		{
			get { return items; }
		}

		/// <summary>A combo control that edits the column instead of the list.</summary>
		public Control WebCombo { get; set; }

		public GridItemStyle Style
		{
			get
			{
				if (style == null)
					style = new GridItemStyle(null);
				return style;
			}
		}

		public bool HasStyle
		{
			get { return style != null; }
		}
	}
}
