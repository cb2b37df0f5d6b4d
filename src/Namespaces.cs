// Sub-namespaces that the layout's files import; they hold no type of their own yet.
namespace Infragistics.WebUI.UltraWebGrid.Data { internal static class NamespaceMarker { } }
namespace Infragistics.WebUI.UltraWebGrid.DocumentObject { internal static class NamespaceMarker { } }
namespace Infragistics.WebUI.UltraWebGrid.Resources { internal static class NamespaceMarker { } }
