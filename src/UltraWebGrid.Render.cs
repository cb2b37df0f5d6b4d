using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid
	{
		/// <summary>Binds the data when DataBind asks for it; rows kept in view state need nothing here.</summary>
		protected override void CreateControlHierarchy(bool useDataSource)
		{
			if (useDataSource)
				this.dataBinding.DataBind();
			this.InstantiateCellTemplates(this.Rows);
		}

		/// <summary>Instantiates each templated cell's template into its container, a child control of the grid; group rows have no cells.</summary>
		private void InstantiateCellTemplates(RowsCollection rows)
		{
			foreach (UltraGridRow row in rows)
			{
				foreach (UltraGridColumn column in row.Band.Columns)
				{
					TemplatedColumn templated = column as TemplatedColumn;
					if (templated == null || templated.CellTemplate == null || row is GroupByRow)
						continue;
					UltraGridCell cell = row.Cells[column.Index];
					cell.templateItem = new CellItem(cell) { ID = "rc" + row.GetRowLevel() + "_" + column.Index };
					templated.CellTemplate.InstantiateIn(cell.templateItem);
					this.Controls.Add(cell.templateItem);
				}
				if (row.HasChildRows)
					this.InstantiateCellTemplates(row.Rows);
			}
		}

		/// <summary>Raises ItemCommand for a command bubbled up from a control in a templated cell.</summary>
		protected override bool OnBubbleEvent(object source, EventArgs args)
		{
			CommandEventArgs command = args as CommandEventArgs;
			if (command == null)
				return false;
			if (this.itemCommandHandler != null)
				this.itemCommandHandler(this, new UltraWebGridCommandEventArgs(source, command));
			return true;
		}

		#region Rendering

		/// <summary>
		/// Prepares the layout for rendering: the browser the markup targets, read from the
		/// request's user agent (standards browsers are served as IE6).
		/// </summary>
		protected override void PrepareControlHierarchy()
		{
			string agent = this.Context == null ? null : this.Context.Request.UserAgent;
			agent = agent ?? string.Empty;
			this.DisplayLayout.Browser = agent.Contains("Firefox") ? BrowserTarget.FireFox
				: agent.Contains("Netscape/7") ? BrowserTarget.Net7
				: agent.Contains("Netscape6") ? BrowserTarget.Net6
				: agent.Contains("MSIE 5") ? BrowserTarget.IE5
				: agent.Contains("MSIE 4") ? BrowserTarget.PreIE5
				: BrowserTarget.IE6;
		}

		/// <summary>
		/// Asks for the grid's post data on the next postback and groups the rows anew when
		/// grouping changed since they were last grouped.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (this.Page != null)
				this.Page.RegisterRequiresPostBack(this);
			if (this.NeedPerformGroupRows)
				this.PerformGroupRows();
		}

		/// <summary>Renders the grid as DHTML, or as the Xml island with its frame when Browser is Xml.</summary>
		protected override void Render(HtmlTextWriter writer)
		{
			this.PrepareControlHierarchy();
			this.renderer = this.Browser == BrowserLevel.Xml ? new RenderXmlGrid(this.DisplayLayout) : new RenderDHTMLGrid(this.DisplayLayout);
			this.renderer.VisitObjects(writer);
		}

		#endregion Rendering
	}
}
