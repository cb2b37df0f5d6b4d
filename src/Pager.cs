using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
	public class Pager : System.Web.UI.IStateManager
	{
		public UltraGridLayout Lo { get; set; }
		public HorizontalAlign Alignment { get; set; }
		public bool AllowCustomPaging { get; set; }
		public bool AllowPaging { get; set; }
		public bool ChangeLinksColor { get; set; }
		public Pager CopyFrom(Pager source) { throw new NotImplementedException(); }
		public int CurrentPageIndex { get; set; }
		public string[] CustomLabels { get; set; }
		public bool HasStyle { get; set; }
		public string NextText { get; set; }
		public int PageCount { get; set; }
		public PagerAppearance PagerAppearance { get; set; }
		public int PageSize { get; set; }
		public GridItemStyle PagerStyleMerged { get; set; }
		public string Pattern { get; set; }
		public string PrevText { get; set; }
		public int QuickPages { get; set; }
		internal string RenderPagerLabels(GridRendererBase renderer) { throw new NotImplementedException(); }
		public void Reset() { throw new NotImplementedException(); }
		public GridItemStyle Style { get; set; }
		public PagerStyleMode StyleMode { get; set; }
		bool IStateManager.IsTrackingViewState { get { throw new NotImplementedException(); } }
		void IStateManager.LoadViewState(object state) { throw new NotImplementedException(); }
		object IStateManager.SaveViewState() { throw new NotImplementedException(); }
		void IStateManager.TrackViewState() { throw new NotImplementedException(); }
	}
}
