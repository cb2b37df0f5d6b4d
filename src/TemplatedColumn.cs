using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A column whose header, cells and footer are drawn by templates.
	/// </summary>
	public class TemplatedColumn : UltraGridColumn
	{
		private HeaderItem headerItem;
		private FooterItem footerItem;

		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(HeaderItem))]
		public ITemplate HeaderTemplate { get; set; }

		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(CellItem))]
		public ITemplate CellTemplate { get; set; }

		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(FooterItem))]
		public ITemplate FooterTemplate { get; set; }

		/// <summary>The header template's controls, once instantiated; else null.</summary>
		public HeaderItem HeaderItem
		{
			get { return headerItem; }
		}

		/// <summary>The footer template's controls, once instantiated; else null.</summary>
		public FooterItem FooterItem
		{
			get { return footerItem; }
		}

		/// <summary>Instantiates the header and footer templates into their items.</summary>
		internal void InstantiateTemplates()
		{
			if (HeaderTemplate != null)
			{
				headerItem = new HeaderItem();
				HeaderTemplate.InstantiateIn(headerItem);
			}
			if (FooterTemplate != null)
			{
				footerItem = new FooterItem();
				FooterTemplate.InstantiateIn(footerItem);
			}
		}

		public override UltraGridColumn CopyFrom(UltraGridColumn source)
		{
			base.CopyFrom(source);
			TemplatedColumn templated = source as TemplatedColumn;
			if (templated != null)
			{
				HeaderTemplate = templated.HeaderTemplate;
				CellTemplate = templated.CellTemplate;
				FooterTemplate = templated.FooterTemplate;
			}
			return this;
		}
	}
}
