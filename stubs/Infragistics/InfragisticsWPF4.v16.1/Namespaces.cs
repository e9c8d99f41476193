// Stand-in for namespaces of the Infragistics WPF v16.1 libraries that 016 imports with `using` but
// takes no type from (Resizing, Editors.Events, Documents.Report[.Report]). Each holds only an internal
// marker so that the namespace exists for those using directives.
namespace Infragistics.Windows.Resizing { internal static class NamespaceMarker { } }
namespace Infragistics.Windows.Editors.Events { internal static class NamespaceMarker { } }
namespace Infragistics.Documents.Report { internal static class NamespaceMarker { } }
namespace Infragistics.Documents.Report.Report { internal static class NamespaceMarker { } }
