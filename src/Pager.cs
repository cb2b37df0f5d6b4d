using System;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Paging settings of the grid and the look of its pager. Page indexes start at 1.
	/// </summary>
	public class Pager : LayoutPart
	{
		public Pager() : base(1)
		{
		}

		internal UltraGridLayout Lo
		{
			get { return this.lo; }
			set { this.lo = value; }
		}

		#region Paging

		/// <summary>Whether the rows of the first band are shown page by page.</summary>
		public bool AllowPaging
		{
			get { return this.Get("AllowPaging", false); }
			set { this.ViewState["AllowPaging"] = value; }
		}

		/// <summary>Whether the data source gives one page at a time, so the grid shows all rows it holds.</summary>
		public bool AllowCustomPaging
		{
			get { return this.Get("AllowCustomPaging", false); }
			set { this.ViewState["AllowCustomPaging"] = value; }
		}

		/// <summary>Number of rows on a page.</summary>
		public int PageSize
		{
			get { return this.Get("PageSize", 10); }
			set { this.ViewState["PageSize"] = value; }
		}

		/// <summary>The page shown, starting at 1.</summary>
		public int CurrentPageIndex
		{
			get { return this.Get("CurrentPageIndex", 1); }
			set { this.ViewState["CurrentPageIndex"] = value; }
		}

		/// <summary>
		/// Number of pages: the value set (by custom paging or by binding), otherwise the pages
		/// the layout's rows fill, at least one.
		/// </summary>
		public int PageCount
		{
			get
			{
				object o = this.ViewState["PageCount"];
				if (o != null) return (int)o;
				int rows = this.lo == null ? 0 : this.lo.Rows.Count;
				return Math.Max(1, (rows + this.PageSize - 1) / this.PageSize);
			}
			set
			{
				this.ViewState["PageCount"] = value;
			}
		}

		#endregion Paging

		#region Appearance

		public PagerStyleMode StyleMode
		{
			get { return this.Get("StyleMode", PagerStyleMode.PrevNext); }
			set { this.ViewState["StyleMode"] = value; }
		}

		/// <summary>Number of page links shown around the current page in the QuickPages mode.</summary>
		public int QuickPages
		{
			get { return this.Get("QuickPages", 0); }
			set { this.ViewState["QuickPages"] = value; }
		}

		/// <summary>Where the pager is shown.</summary>
		public PagerAppearance PagerAppearance
		{
			get { return this.Get("PagerAppearance", PagerAppearance.Bottom); }
			set { this.ViewState["PagerAppearance"] = value; }
		}

		public HorizontalAlign Alignment
		{
			get { return this.Get("Alignment", HorizontalAlign.Left); }
			set { this.ViewState["Alignment"] = value; }
		}

		/// <summary>Labels of the pages with custom paging, one per page.</summary>
		public string[] CustomLabels
		{
			get { return this.Get<string[]>("CustomLabels", null); }
			set { this.ViewState["CustomLabels"] = value; }
		}

		/// <summary>Pattern of the pager text.</summary>
		public string Pattern
		{
			get { return this.Get("Pattern", string.Empty); }
			set { this.ViewState["Pattern"] = value; }
		}

		public string NextText
		{
			get { return this.Get("NextText", "Next"); }
			set { this.ViewState["NextText"] = value; }
		}

		public string PrevText
		{
			get { return this.Get("PrevText", "Prev"); }
			set { this.ViewState["PrevText"] = value; }
		}

		/// <summary>Whether the page links take the fore colour of the merged pager style.</summary>
		public bool ChangeLinksColor
		{
			get { return this.Get("ChangeLinksColor", false); }
			set { this.ViewState["ChangeLinksColor"] = value; }
		}

		public GridItemStyle Style
		{
			get { return this.GetStyle(0); }
		}

		public bool HasStyle
		{
			get { return this.IsStyleCreated(0); }
		}

		/// <summary>The pager style merged with the layout's frame style.</summary>
		public GridItemStyle PagerStyleMerged
		{
			get { return this.MergedStyle(0, this.lo.FrameStyle); }
		}

		#endregion Appearance

		/// <summary>Copies the settings and style of source.</summary>
		public Pager CopyFrom(Pager source)
		{
			this.CopyState(source);
			return this;
		}

		internal string RenderPagerLabels(GridRendererBase renderer)
		{
			return renderer.RenderPagerLabels(this);
		}
	}
}
