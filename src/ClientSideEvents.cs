using System;
using System.Drawing.Design;
using System.Web.UI;
using System.ComponentModel;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Holds the names of client side event handlers for the grid.
	/// </summary>
	[Themeable(false)]
	public class ClientSideEvents : Infragistics.WebUI.Shared.WebComponentBase
	{
		/// <summary>
		/// The editor is named by an assembly-qualified string rather than a Type, so the design
		/// assembly is only loaded when a designer asks for the editor. It is not needed at run
		/// time. The string must match the design assembly's identity exactly, or the designer
		/// falls back to a plain text box.
		/// </summary>
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v5.3, Version=5.3.20053.1120, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		#region Constructor
		/// <summary>
		/// Creates a new instance of ClientSideEvents.
		/// </summary>
		public ClientSideEvents() : base()
		{
		}
		
		#endregion
		#region Members

		#region AfterXmlHttpResponseProcessed	
		/// <summary>
		/// Gets or sets a client side event handler to execute after xmlHTTP response has processed.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterHttpXmlResponseProcessed")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.SwitchToDesignView( true )]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName" )]
		public string AfterXmlHttpResponseProcessed
		{
			get
			{
				// Every getter follows this pattern. A missing entry, or one set to null, reads
				// back as an empty string, never null. Callers can test for an empty string to
				// mean "no handler".
				if( ViewState["AfterXmlHttpResponseProcessed"] != null )
					return (string)ViewState["AfterXmlHttpResponseProcessed"];
		
				return string.Empty;
			}
			set
			{
				// The key matches the property name. Other properties drop the "Handler" suffix
				// from their keys, so keys cannot be derived from property names.
				ViewState["AfterXmlHttpResponseProcessed"] = value;
			}
		}
		#endregion
		#region BeforeXmlHttpRequest	
		/// <summary>
		/// Gets or sets a client side event handler to execute before XmlHttprequest.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeXmlHttpRequest")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.SwitchToDesignView( true )]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName" )]
		public string BeforeXmlHttpRequest
		{
			get
			{
				// An empty result means no function name has been configured for this event.
				if( ViewState["BeforeXmlHttpRequest"] != null )
					return (string)ViewState["BeforeXmlHttpRequest"];
		
				return string.Empty;
			}
			set
			{
				ViewState["BeforeXmlHttpRequest"] = value;
			}
		}
		#endregion
		#region AfterRowUpdateHandler

		/// <summary>
		/// Gets or sets a client side event handler called after an existing row is updated.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowUpdateHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId" )]
		public string AfterRowUpdateHandler
		{
			get
			{
				// The key is "AfterRowUpdate", without the "Handler" suffix. Renaming it loses
				// values stored by earlier requests.
				if (ViewState["AfterRowUpdate"] != null)
					return (string)ViewState["AfterRowUpdate"];

				return string.Empty;
			}
			set
			{
				// Storing null is allowed. The getter then reports an empty string.
				ViewState["AfterRowUpdate"] = value;
			}
		}
		#endregion
		#region BeforeRowUpdateHandler

		/// <summary>
		/// Gets or sets a client side event handler called before an existing row is updated.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowUpdateHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)),  Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId" )]
		public string BeforeRowUpdateHandler
		{
			get
			{
				// The key is shared with nothing else. Each event keeps its own entry, so setting
				// one handler never changes another.
				if (ViewState["BeforeRowUpdate"] != null)
					return (string)ViewState["BeforeRowUpdate"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeRowUpdate"] = value;
			}
		}
		#endregion

		#region XmlHTTPResponseHandler

		/// <summary>
		/// Gets or sets a client side event handler called when an xmlHTTP response is received.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_XmlHTTPResponse")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId, gridResponse" )]
		public string XmlHTTPResponseHandler
		{
			get
			{
				// The key is "XmlHTTPResponse", with this exact casing. StateBag keys are matched
				// without regard to case, but using one spelling keeps reads and writes obviously
				// paired.
				if (ViewState["XmlHTTPResponse"] != null)
					return (string)ViewState["XmlHTTPResponse"];

				return string.Empty;
			}
			set
			{
				ViewState["XmlHTTPResponse"] = value;
			}
		}
		#endregion

		#region AfterCellUpdateHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a cell has been updated.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterCellUpdateHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId" )]
		public string AfterCellUpdateHandler
		{
			get
			{
				// Reads the entry by key and casts it to string. A non-string value stored under
				// this key by other code would throw InvalidCastException here.
				if (ViewState["AfterCellUpdate"] != null)
					return (string)ViewState["AfterCellUpdate"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterCellUpdate"] = value;
			}
		}
		#endregion
		#region AfterColumnMoveHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a column move has completed.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterColumnMove")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, columnId" )]
		public string AfterColumnMoveHandler
		{
			get
			{
				// Missing entry gives an empty string. The designer's DefaultValue("") matches
				// this, so an unset handler is not written to markup.
				if (ViewState["AfterColumnMove"] != null)
					return (string)ViewState["AfterColumnMove"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterColumnMove"] = value;
			}
		}
		#endregion
		#region AfterColumnSizeChangeHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a column's size has been changed.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterColumnSizeChangeHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, columnId, width" )]
		public string AfterColumnSizeChangeHandler
		{
			get
			{
				// The script function is declared to receive gridName, columnId and width, as
				// listed in the attribute above.
				if (ViewState["AfterColumnSizeChange"] != null)
					return (string)ViewState["AfterColumnSizeChange"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterColumnSizeChange"] = value;
			}
		}
		#endregion

		#region AfterEnterEditModeHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a cell has entered Edit Mode.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterEnterEditModeHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId" )]
		public string AfterEnterEditModeHandler
		{
			get
			{
				// The DefaultValue of "" equals what this getter returns when nothing is stored.
				// Keeping the two the same keeps designer serialization from writing unset
				// handlers.
				if (ViewState["AfterEnterEditMode"] != null)
					return (string)ViewState["AfterEnterEditMode"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterEnterEditMode"] = value;
			}
		}
		#endregion
		#region AfterExitEditModeHandler

		/// <summary>
		/// Gets or sets a client side event handler called after editing has finished for a cell.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterExitEditModeHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId" )]
		public string AfterExitEditModeHandler
		{
			get
			{
				// The script function is declared to receive gridName and cellId.
				if (ViewState["AfterExitEditMode"] != null)
					return (string)ViewState["AfterExitEditMode"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterExitEditMode"] = value;
			}
		}
		#endregion
		#region AfterRowActivateHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a row has become the active row.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowActivateHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId" )]
		public string AfterRowActivateHandler
		{
			get
			{
				// The script function is declared to receive gridName and rowId.
				if (ViewState["AfterRowActivate"] != null)
					return (string)ViewState["AfterRowActivate"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterRowActivate"] = value;
			}
		}
		#endregion
		#region AfterRowCollapsedHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a row has been collapsed.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowCollapsedHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId" )]
		public string AfterRowCollapsedHandler
		{
			get
			{
				if (ViewState["AfterRowCollapsed"] != null)
					return (string)ViewState["AfterRowCollapsed"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterRowCollapsed"] = value;
			}
		}
		
		#endregion

		#region AfterRowDeletedHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a row has been deleted.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowDeletedHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId" )]
		public string AfterRowDeletedHandler
		{
			get
			{
				if (ViewState["AfterRowDeleted"] != null)
					return (string)ViewState["AfterRowDeleted"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterRowDeleted"] = value;
			}
		}
		#endregion
		#region AfterRowTemplateCloseHandler

		/// <summary>
		/// Gets or sets a client side event handler called after template editing has completed.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowTemplateClose")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId, bSaveChanges" )]
		public string AfterRowTemplateCloseHandler
		{
			get
			{
				// The script function is declared to receive gridName, rowId and bSaveChanges.
				if (ViewState["AfterRowTemplateClose"] != null)
					return (string)ViewState["AfterRowTemplateClose"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterRowTemplateClose"] = value;
			}
		}
		#endregion
		#region AfterRowTemplateOpenHandler

		/// <summary>
		/// Gets or sets a client side event handler called after the row /column set template has been opened.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowTemplateOpen")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId" )]
		public string AfterRowTemplateOpenHandler
		{
			get
			{
				if (ViewState["AfterRowTemplateOpen"] != null)
					return (string)ViewState["AfterRowTemplateOpen"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterRowTemplateOpen"] = value;
			}
		}
		#endregion

		#region AfterRowExpandedHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a row has been expanded.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowExpandedHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId" )]
		public string AfterRowExpandedHandler
		{
			get
			{
				if (ViewState["AfterRowExpanded"] != null)
					return (string)ViewState["AfterRowExpanded"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterRowExpanded"] = value;
			}
		}
		#endregion
		#region AfterRowInsertHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a new row has been inserted.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowInsertHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId, index" )]
		public string AfterRowInsertHandler
		{
			get
			{
				// The script function is declared to receive gridName, rowId and index.
				if (ViewState["AfterRowInsert"] != null)
					return (string)ViewState["AfterRowInsert"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterRowInsert"] = value;
			}
		}
		#endregion
		#region AfterRowSizeChangeHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a row's height has changed.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowSizeChangeHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId, height" )]
		public string AfterRowSizeChangeHandler
		{
			get
			{
				// The script function is declared to receive gridName, rowId and height.
				if (ViewState["AfterRowSizeChange"] != null)
					return (string)ViewState["AfterRowSizeChange"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterRowSizeChange"] = value;
			}
		}
		#endregion
		#region AfterSelectChangeHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a row has been selected or de-selected.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterSelectChangeHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, id" )]
		public string AfterSelectChangeHandler
		{
			get
			{
				// The script function is declared to receive gridName and a generic id, not a
				// rowId.
				if (ViewState["AfterSelectChange"] != null)
					return (string)ViewState["AfterSelectChange"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterSelectChange"] = value;
			}
		}
		#endregion
		#region AfterSortColumnHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a column has been sorted.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_AfterSortColumnHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, columnId" )]
		public string AfterSortColumnHandler
		{
			get
			{
				// The key is "AfterSortColumn", spelled in full. Compare the Before counterpart,
				// whose key differs.
				if (ViewState["AfterSortColumn"] != null)
					return (string)ViewState["AfterSortColumn"];

				return string.Empty;
			}
			set
			{
				ViewState["AfterSortColumn"] = value;
			}
		}
		#endregion

		#region BeforeCellChangeHandler

		/// <summary>
		/// Gets or sets a client side event handler called before the active cell changes.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeCellChangeHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId" )]
		public string BeforeCellChangeHandler
		{
			get
			{
				if (ViewState["BeforeCellChange"] != null)
					return (string)ViewState["BeforeCellChange"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeCellChange"] = value;
			}
		}
		#endregion
		#region BeforeCellUpdateHandler

		/// <summary>
		/// Gets or sets a client side event handler called before a cell is updated.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeCellUpdateHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId, value" )]
		public string BeforeCellUpdateHandler
		{
			get
			{
				// The script function is declared to receive gridName, cellId and value.
				if (ViewState["BeforeCellUpdate"] != null)
					return (string)ViewState["BeforeCellUpdate"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeCellUpdate"] = value;
			}
		}
		#endregion
		#region BeforeColumnMoveHandler

		/// <summary>
		/// Gets or sets a client side event handler called before a column move completes.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeColumnMove")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, columnId" )]
		public string BeforeColumnMoveHandler
		{
			get
			{
				if (ViewState["BeforeColumnMove"] != null)
					return (string)ViewState["BeforeColumnMove"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeColumnMove"] = value;
			}
		}
		#endregion
		#region BeforeColumnSizeChangeHandler

		/// <summary>
		/// Gets or sets a client side event handler called before a column's size has been changed.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeColumnSizeChangeHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, columnId, width" )]
		public string BeforeColumnSizeChangeHandler
		{
			get
			{
				if (ViewState["BeforeColumnSizeChange"] != null)
					return (string)ViewState["BeforeColumnSizeChange"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeColumnSizeChange"] = value;
			}
		}
		#endregion

		#region BeforeEnterEditModeHandler

		/// <summary>
		/// Gets or sets a client side event handler called before a cell is about to enter Edit Mode.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeEnterEditModeHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId" )]
		public string BeforeEnterEditModeHandler
		{
			get
			{
				if (ViewState["BeforeEnterEditMode"] != null)
					return (string)ViewState["BeforeEnterEditMode"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeEnterEditMode"] = value;
			}
		}
		#endregion
		#region BeforeExitEditModeHandler

		/// <summary>
		/// Gets or sets a client side event handler called before a cell starts the end edit process.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeExitEditModeHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId, newValue" )]
		public string BeforeExitEditModeHandler
		{
			get
			{
				// The script function is declared to receive gridName, cellId and newValue.
				if (ViewState["BeforeExitEditMode"] != null)
					return (string)ViewState["BeforeExitEditMode"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeExitEditMode"] = value;
			}
		}
		#endregion
		#region BeforeRowActivateHandler

		/// <summary>
		/// Gets or sets a client side event handler called before a row becomes the active row.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowActivateHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId" )]
		public string BeforeRowActivateHandler
		{
			get
			{
				if (ViewState["BeforeRowActivate"] != null)
					return (string)ViewState["BeforeRowActivate"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeRowActivate"] = value;
			}
		}
		#endregion
		#region BeforeRowCollapsedHandler

		/// <summary>
		/// Gets or sets a client side event handler called before a row is about to be collapsed.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowCollapsedHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId" )]
		public string BeforeRowCollapsedHandler
		{
			get
			{
				if (ViewState["BeforeRowCollapsed"] != null)
					return (string)ViewState["BeforeRowCollapsed"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeRowCollapsed"] = value;
			}
		}
		#endregion

		#region BeforeRowDeletedHandler

		/// <summary>
		/// Gets or sets a client side event handler called before a row is deleted.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowDeletedHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId" )]
		public string BeforeRowDeletedHandler
		{
			get
			{
				if (ViewState["BeforeRowDeleted"] != null)
					return (string)ViewState["BeforeRowDeleted"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeRowDeleted"] = value;
			}
		}
		#endregion
		#region BeforeRowTemplateCloseHandler

		/// <summary>
		/// Gets or sets a client side event handler called before template are about to close.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowTemplateClose")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId, bSaveChanges" )]
		public string BeforeRowTemplateCloseHandler
		{
			get
			{
				if (ViewState["BeforeRowTemplateClose"] != null)
					return (string)ViewState["BeforeRowTemplateClose"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeRowTemplateClose"] = value;
			}
		}
		#endregion
		#region BeforeRowTemplateOpenHandler

		/// <summary>
		/// Gets or sets a client side event handler called before a row template editor is about to open.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowTemplateOpen")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId, templateId" )]
		public string BeforeRowTemplateOpenHandler
		{
			get
			{
				// The script function is declared to receive gridName, rowId and templateId, one
				// more argument than the Close events.
				if (ViewState["BeforeRowTemplateOpen"] != null)
					return (string)ViewState["BeforeRowTemplateOpen"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeRowTemplateOpen"] = value;
			}
		}
		#endregion
		#region BeforeRowExpandedHandler

		/// <summary>
		/// Gets or sets a client side event handler called before a row expands.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowExpandedHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId" )]
		public string BeforeRowExpandedHandler
		{
			get
			{
				if (ViewState["BeforeRowExpanded"] != null)
					return (string)ViewState["BeforeRowExpanded"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeRowExpanded"] = value;
			}
		}
		#endregion
		#region BeforeRowInsertHandler

		/// <summary>
		/// Gets or sets a client side event handler called before a new row is about to be inserted.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowInsertHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, parentRowId, rowId, index" )]
		public string BeforeRowInsertHandler
		{
			get
			{
				// The script function is declared to receive gridName, parentRowId, rowId and
				// index, one more argument than AfterRowInsertHandler.
				if (ViewState["BeforeRowInsert"] != null)
					return (string)ViewState["BeforeRowInsert"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeRowInsert"] = value;
			}
		}
		#endregion
		#region BeforeRowSizeChangeHandler

		/// <summary>
		/// Gets or sets a client side event handler called before a row's height is about to be changed.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowSizeChangeHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId" )]
		public string BeforeRowSizeChangeHandler
		{
			get
			{
				// The script function is declared to receive only gridName and rowId, unlike the
				// After event, which also gets height.
				if (ViewState["BeforeRowSizeChange"] != null)
					return (string)ViewState["BeforeRowSizeChange"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeRowSizeChange"] = value;
			}
		}
		#endregion
		#region BeforeSelectChangeHandler

		/// <summary>
		/// Gets or sets a client side event handler called before a row's selection changes.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeSelectChangeHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, id" )]
		public string BeforeSelectChangeHandler
		{
			get
			{
				if (ViewState["BeforeSelectChange"] != null)
					return (string)ViewState["BeforeSelectChange"];

				return string.Empty;
			}
			set
			{
				ViewState["BeforeSelectChange"] = value;
			}
		}
		#endregion
		#region BeforeSortColumnHandler

		/// <summary>
		/// Gets or sets a client side event handler called before the sort action is performed.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeSortColumnHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, columnId" )]
		public string BeforeSortColumnHandler
		{
			get
			{
				// The view-state key here is "eforeSortColumn", not the property name. Anything
				// that reads or writes this entry by key must use this exact spelling. Changing
				// the key loses values saved by earlier requests.
				if (ViewState["eforeSortColumn"] != null)
					return (string)ViewState["eforeSortColumn"];

				return string.Empty;
			}
			set
			{
				// Writes under the same key the getter reads. Both must change together.
				ViewState["eforeSortColumn"] = value;
			}
		}
		#endregion
		#region ClickCellButtonHandler

		/// <summary>
		/// Gets or sets a client side event handler called when a cell button is clicked.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_ClickCellButtonHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId" )]
		public string ClickCellButtonHandler
		{
			get
			{
				if (ViewState["ClickCellButton"] != null)
					return (string)ViewState["ClickCellButton"];

				return string.Empty;
			}
			set
			{
				ViewState["ClickCellButton"] = value;
			}
		}
		#endregion

		#region CellChangeHandler

		/// <summary>
		/// Gets or sets a client side event handler called when the active cell changes.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_CellChangeHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId" )]
		public string CellChangeHandler
		{
			get
			{
				if (ViewState["CellChange"] != null)
					return (string)ViewState["CellChange"];

				return string.Empty;
			}
			set
			{
				ViewState["CellChange"] = value;
			}
		}
		#endregion
		#region CellClickHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a cell is clicked.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_CellClickHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId, button" )]
		public string CellClickHandler
		{
			get
			{
				// The script function is declared to receive gridName, cellId and button.
				if (ViewState["CellClick"] != null)
					return (string)ViewState["CellClick"];

				return string.Empty;
			}
			set
			{
				ViewState["CellClick"] = value;
			}
		}
		#endregion
		#region ColumnDragHandler

		/// <summary>
		/// Gets or sets a client side event handler called when a column is dragged (before the column is placed into its new spot).
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_ColumnDragHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, columnId, insertBeforeColumnId" )]
		public string ColumnDragHandler
		{
			get
			{
				// The script function is declared to receive gridName, columnId and
				// insertBeforeColumnId.
				if (ViewState["ColumnDrag"] != null)
					return (string)ViewState["ColumnDrag"];

				return string.Empty;
			}
			set
			{
				ViewState["ColumnDrag"] = value;
			}
		}
		#endregion
		#region ColumnHeaderClickHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a column header has been clicked.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_ColumnHeaderClickHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, columnId, button" )]
		public string ColumnHeaderClickHandler
		{
			get
			{
				if (ViewState["ColumnHeaderClick"] != null)
					return (string)ViewState["ColumnHeaderClick"];

				return string.Empty;
			}
			set
			{
				ViewState["ColumnHeaderClick"] = value;
			}
		}
		#endregion
		#region DblClickHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a cell is double clicked.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_DblClickHandler")]
        [DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId" )]
		public string DblClickHandler
		{
			get
			{
				// The key is "DblClick". It is unrelated to the CellClick key, so the two handlers
				// are stored independently.
				if (ViewState["DblClick"] != null)
					return (string)ViewState["DblClick"];

				return string.Empty;
			}
			set
			{
				ViewState["DblClick"] = value;
			}
		}
		#endregion
		#region EditKeyDownHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a key is pressed in a Cell while it is in edit mode.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_EditKeyDownHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId, key" )]
		public string EditKeyDownHandler
		{
			get
			{
				// The script function is declared to receive gridName, cellId and key. The same
				// list is used by KeyDown and KeyUp.
				if (ViewState["EditKeyDown"] != null)
					return (string)ViewState["EditKeyDown"];

				return string.Empty;
			}
			set
			{
				ViewState["EditKeyDown"] = value;
			}
		}
		#endregion
		#region EditKeyUpHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a key is up.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_EditKeyUpHandler")] 
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId, key" )]
		public string EditKeyUpHandler
		{
			get
			{
				if (ViewState["EditKeyUp"] != null)
					return (string)ViewState["EditKeyUp"];

				return string.Empty;
			}
			set
			{
				ViewState["EditKeyUp"] = value;
			}
		}
		#endregion
		#region GridCornerImageClickHandler

		/// <summary>
		/// Gets or sets a client side event handler activated when an end-user clicks on the grid's corner image.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_GridCornerImageClickHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName" )]
		public string GridCornerImageClickHandler
		{
			get
			{
				// The script function is declared to receive only gridName.
				if (ViewState["GridCornerImageClick"] != null)
					return (string)ViewState["GridCornerImageClick"];

				return string.Empty;
			}
			set
			{
				ViewState["GridCornerImageClick"] = value;
			}
		}
		#endregion

		#region InitializeLayoutHandler

		/// <summary>
		/// Gets or sets a client side event handler called when the grid has been rendered to the client but before any client side processing of the grid has been done..
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_InitializeLayoutHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName" )]
		public string InitializeLayoutHandler
		{
			get
			{
				// The script function is declared to receive only gridName.
				if (ViewState["InitializeLayout"] != null)
					return (string)ViewState["InitializeLayout"];

				return string.Empty;
			}
			set
			{
				ViewState["InitializeLayout"] = value;
			}
		}
		#endregion
		#region InitializeRowHandler

		/// <summary>
		/// Gets or sets a client side event handler called after each row has been rendered.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_InitializeRowHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId" )]
		public string InitializeRowHandler
		{
			get
			{
				if (ViewState["InitializeRow"] != null)
					return (string)ViewState["InitializeRow"];

				return string.Empty;
			}
			set
			{
				ViewState["InitializeRow"] = value;
			}
		}
		#endregion
		#region KeyDownHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a key is pressed.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_KeyDownHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId, key" )]
		public string KeyDownHandler
		{
			get
			{
				if (ViewState["KeyDown"] != null)
					return (string)ViewState["KeyDown"];

				return string.Empty;
			}
			set
			{
				ViewState["KeyDown"] = value;
			}
		}
		#endregion
		#region KeyUpHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a key is UP.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_KeyUpHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, cellId, key" )]
		public string KeyUpHandler
		{
			get
			{
				if (ViewState["KeyUp"] != null)
					return (string)ViewState["KeyUp"];

				return string.Empty;
			}
			set
			{
				ViewState["KeyUp"] = value;
			}
		}
		#endregion
		#region MouseDownHandler

		/// <summary>
		/// Gets or sets a client side event handler called after the mouse button is pressed.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_MouseDownHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, id, button" )]
		public string MouseDownHandler
		{
			get
			{
				// The script function is declared to receive gridName, id and button.
				if (ViewState["MouseDown"] != null)
					return (string)ViewState["MouseDown"];

				return string.Empty;
			}
			set
			{
				ViewState["MouseDown"] = value;
			}
		}
		#endregion
		#region MouseOverHandler

		/// <summary>
		/// Gets or sets a client side event handler called after the mouse enters an object on the grid.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_MouseOverHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, id, objectType" )]
		public string MouseOverHandler
		{
			get
			{
				// The script function is declared to receive gridName, id and objectType. MouseOut
				// uses the same list.
				if (ViewState["MouseOver"] != null)
					return (string)ViewState["MouseOver"];

				return string.Empty;
			}
			set
			{
				ViewState["MouseOver"] = value;
			}
		}
		#endregion
		#region MouseOutHandler

		/// <summary>
		/// Gets or sets a client side event handler called after the mouse leaves an object on the grid.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_MouseOutHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, id, objectType" )]
		public string MouseOutHandler
		{
			get
			{
				if (ViewState["MouseOut"] != null)
					return (string)ViewState["MouseOut"];

				return string.Empty;
			}
			set
			{
				ViewState["MouseOut"] = value;
			}
		}
		#endregion
		#region MouseUpHandler

		/// <summary>
		/// Gets or sets a client side event handler called after the mouse button is released.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_MouseUpHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, id, button" )]
		public string MouseUpHandler
		{
			get
			{
				if (ViewState["MouseUp"] != null)
					return (string)ViewState["MouseUp"];

				return string.Empty;
			}
			set
			{
				ViewState["MouseUp"] = value;
			}
		}
		#endregion
		#region RowSelectorClickHandler

		/// <summary>
		/// Gets or sets a client side event handler called when a RowSelector is clicked.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_RowSelectorClickHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, rowId, button" )]
		public string RowSelectorClickHandler
		{
			get
			{
				if (ViewState["RowSelectorClick"] != null)
					return (string)ViewState["RowSelectorClick"];

				return string.Empty;
			}
			set
			{
				ViewState["RowSelectorClick"] = value;
			}
		}
		#endregion
		#region TemplateUpdateCellsHandler

		/// <summary>
		/// Gets or sets a client side event handler called when a template has performed an update to the control or to another cell.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_TemplateUpdateCellsHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, controlId, cellId" )]
		public string TemplateUpdateCellsHandler
		{
			get
			{
				// The script function is declared to receive gridName, controlId and cellId.
				if (ViewState["TemplateUpdateCells"] != null)
					return (string)ViewState["TemplateUpdateCells"];

				return string.Empty;
			}
			set
			{
				ViewState["TemplateUpdateCells"] = value;
			}
		}
		#endregion
		#region TemplateUpdateControlsHandler

		/// <summary>
		/// Gets or sets a client side event handler called after a template has performed an update on a child control.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_TemplateUpdateControlsHandler")]
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, controlId, cellId, value" )]
		public string TemplateUpdateControlsHandler
		{
			get
			{
				// The script function is declared to receive gridName, controlId, cellId and
				// value.
				if (ViewState["TemplateUpdateControls"] != null)
					return (string)ViewState["TemplateUpdateControls"];

				return string.Empty;
			}
			set
			{
				ViewState["TemplateUpdateControls"] = value;
			}
		}
		#endregion
		#region ValueListSelChangeHandler

		/// <summary>
		/// Gets or sets a client side event handler called after an item has been selected from the Valuelist.
		/// </summary>
		[LocalizedDescription("LD_ClientSideEvents_P_ValueListSelChangeHandler")] 
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), Infragistics.WebUI.Design.SwitchToDesignView( true ), NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "gridName, selectId, cellId" )]
		public string ValueListSelChangeHandler
		{
			get
			{
				// The script function is declared to receive gridName, selectId and cellId.
				if (ViewState["ValueListSelChange"] != null)
					return (string)ViewState["ValueListSelChange"];

				return string.Empty;
			}
			set
			{
				ViewState["ValueListSelChange"] = value;
			}
		}
		#endregion
	#endregion
		#region Overrides ToString
		/// <summary>
		/// Converts the value of the ClientSideEvents to a string representation.
		/// </summary>
		/// <returns>A string representation of the current ClientSideEvents.</returns>
		public override string ToString()
		{
			// Always returns an empty string, whatever handlers are set, so this value cannot be
			// used to compare or describe instances.
			return "";
		}
		#endregion


		/// <summary>
		/// Copies every handler name from passin into this instance and returns this, so calls can
		/// be chained. A null passin throws NullReferenceException on the first property read. Any
		/// property added to this class must also get a line here, or it will not be copied.
		/// </summary>
		public ClientSideEvents CopyFrom( ClientSideEvents passin )
		{
			// Copying onto itself would only rewrite each view-state entry with the value it
			// already holds, so it returns at once.
			if ( passin == this )
			{
				return this;
			}
			#region Copy settings
			// Each assignment goes through the public setter, so it writes to this instance's
			// ViewState. Once view-state tracking has started, the copied entries are marked dirty
			// and saved with the page. Empty names are copied too, so a handler set here but empty
			// in passin is cleared.
			this.AfterCellUpdateHandler = passin.AfterCellUpdateHandler;
			this.AfterColumnMoveHandler = passin.AfterColumnMoveHandler;
			this.AfterColumnSizeChangeHandler = passin.AfterColumnSizeChangeHandler;
			this.AfterEnterEditModeHandler = passin.AfterEnterEditModeHandler;
			this.AfterExitEditModeHandler = passin.AfterExitEditModeHandler;
			this.AfterRowActivateHandler = passin.AfterRowActivateHandler;
			this.AfterRowCollapsedHandler = passin.AfterRowCollapsedHandler;
			this.AfterRowDeletedHandler = passin.AfterRowDeletedHandler;
			this.AfterRowTemplateCloseHandler = passin.AfterRowTemplateCloseHandler;
			this.AfterRowTemplateOpenHandler = passin.AfterRowTemplateOpenHandler;
			this.AfterRowExpandedHandler = passin.AfterRowExpandedHandler;
			this.AfterRowInsertHandler = passin.AfterRowInsertHandler;
			this.AfterRowSizeChangeHandler = passin.AfterRowSizeChangeHandler;
			this.AfterSelectChangeHandler = passin.AfterSelectChangeHandler;
			this.BeforeCellChangeHandler = passin.BeforeCellChangeHandler;
			this.BeforeCellUpdateHandler = passin.BeforeCellUpdateHandler;
			this.BeforeColumnMoveHandler = passin.BeforeColumnMoveHandler;
			this.BeforeColumnSizeChangeHandler = passin.BeforeColumnSizeChangeHandler;
			this.BeforeEnterEditModeHandler = passin.BeforeEnterEditModeHandler;
			this.BeforeExitEditModeHandler = passin.BeforeExitEditModeHandler;
			this.BeforeRowActivateHandler = passin.BeforeRowActivateHandler;
			this.BeforeRowCollapsedHandler = passin.BeforeRowCollapsedHandler;
			this.BeforeRowDeletedHandler = passin.BeforeRowDeletedHandler;
			this.BeforeRowTemplateCloseHandler = passin.BeforeRowTemplateCloseHandler;
			this.BeforeRowTemplateOpenHandler = passin.BeforeRowTemplateOpenHandler;
			this.BeforeRowExpandedHandler = passin.BeforeRowExpandedHandler;
			this.BeforeRowInsertHandler = passin.BeforeRowInsertHandler;
			this.BeforeRowSizeChangeHandler = passin.BeforeRowSizeChangeHandler;
			this.BeforeSelectChangeHandler = passin.BeforeSelectChangeHandler;
			this.DblClickHandler = passin.DblClickHandler;
			this.EditKeyDownHandler = passin.EditKeyDownHandler;
			this.EditKeyUpHandler = passin.EditKeyUpHandler;
			this.GridCornerImageClickHandler = passin.GridCornerImageClickHandler;
			this.CellChangeHandler = passin.CellChangeHandler;
			this.CellClickHandler = passin.CellClickHandler;
			this.ClickCellButtonHandler = passin.ClickCellButtonHandler;
			this.ColumnDragHandler = passin.ColumnDragHandler;
			this.ColumnHeaderClickHandler = passin.ColumnHeaderClickHandler;
			this.InitializeLayoutHandler = passin.InitializeLayoutHandler;
			this.InitializeRowHandler = passin.InitializeRowHandler;
			this.KeyDownHandler = passin.KeyDownHandler;
			this.KeyUpHandler = passin.KeyUpHandler;
			this.MouseDownHandler = passin.MouseDownHandler;
			this.MouseOverHandler = passin.MouseOverHandler;
			this.MouseOutHandler = passin.MouseOutHandler;
			this.MouseUpHandler = passin.MouseUpHandler;
			this.RowSelectorClickHandler = passin.RowSelectorClickHandler;
			this.TemplateUpdateCellsHandler = passin.TemplateUpdateCellsHandler;
			this.TemplateUpdateControlsHandler = passin.TemplateUpdateControlsHandler;
			this.ValueListSelChangeHandler = passin.ValueListSelChangeHandler;
			this.XmlHTTPResponseHandler = passin.XmlHTTPResponseHandler;
			// BeforeSortColumnHandler goes through its property, not a raw key, so the copy works
			// whatever key spelling that property stores under.
			this.AfterSortColumnHandler = passin.AfterSortColumnHandler;
			this.BeforeSortColumnHandler = passin.BeforeSortColumnHandler;
			this.AfterRowUpdateHandler = passin.AfterRowUpdateHandler;
			this.BeforeRowUpdateHandler = passin.BeforeRowUpdateHandler;
			// These two names have no "Handler" suffix, unlike the other members, but they are
			// copied the same way.
			this.AfterXmlHttpResponseProcessed = passin.AfterXmlHttpResponseProcessed;
			this.BeforeXmlHttpRequest = passin.BeforeXmlHttpRequest;
			#endregion

			return this;
		}

	}
}
