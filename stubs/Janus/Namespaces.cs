// Stand-in for the Janus WinForms controls: namespaces the code only imports (nothing of them is used). A namespace
// of an assembly exists only while it holds a type, hence one empty internal type each.
namespace Janus.Windows.UI.CommandBars { internal static class CommandBarsNamespace { } }
namespace Janus.Windows.UI.Layout { internal static class LayoutNamespace { } }
namespace Janus.Windows.UI.StatusBar { internal static class StatusBarNamespace { } }
namespace Janus.Windows.UI.Tab { internal static class TabNamespace { } }
namespace Janus.Windows.UI.TabbedMdi { internal static class TabbedMdiNamespace { } }
