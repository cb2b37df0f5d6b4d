// Stand-in markers for namespaces of the maker's libraries that the grid's files import but
// take no type from.
namespace Infragistics.Shared { internal static class NamespaceMarker { } }
namespace Infragistics.WebUI.WebCombo { internal static class NamespaceMarker { } }
namespace Infragistics.WebUI.Misc { internal static class NamespaceMarker { } }
namespace Infragistics.WebUI.Misc.Serialization { internal static class NamespaceMarker { } }
