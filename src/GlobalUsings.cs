// The renderer files import both System.Web.UI.WebControls and the shared library's
// namespace, which each hold a Style; their unqualified Style means the WebControls one.
global using Style = System.Web.UI.WebControls.Style;
// Other names the files use for one type.
global using GroupByBoxLocation = Infragistics.WebUI.UltraWebGrid.BoxLocation;
global using LoadOnDemandType = Infragistics.WebUI.UltraWebGrid.LoadOnDemand;
global using DateTime = System.DateTime;
