// Stand-in for the Infragistics.Windows.DataPresenter.ExcelExporter namespace, which 016 imports with
// `using` but takes no type from. It holds only an internal marker so that the namespace exists.
namespace Infragistics.Windows.DataPresenter.ExcelExporter { internal static class NamespaceMarker { } }
