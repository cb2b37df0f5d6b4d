// The renderer files import both System.Web.UI.WebControls and the shared library's
// namespace, which each hold a Style; their unqualified Style means the WebControls one.
global using Style = System.Web.UI.WebControls.Style;
