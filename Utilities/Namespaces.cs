// The Utilities namespaces the laboratory program imports that hold no class yet. A namespace with no
// type is not seen from another assembly, so each holds its NamespaceDoc.
namespace Utilities.Executable.Forms.User { internal static class NamespaceDoc { } }
namespace Utilities.Executable.Forms.RIS { internal static class NamespaceDoc { } }
namespace Utilities.Forms.Subclinical.Laboratory.DbLab { internal static class NamespaceDoc { } }
namespace Utilities.Forms.Subclinical.Laboratory.Microbiology { internal static class NamespaceDoc { } }
namespace Utilities.Forms.Events { internal static class NamespaceDoc { } }
namespace Utilities.Forms.FloatingMenu { internal static class NamespaceDoc { } }
namespace Utilities.Forms.sysAsync { internal static class NamespaceDoc { } }
namespace Utilities.Audio.Dialogs { internal static class NamespaceDoc { } }
namespace Utilities.Report { internal static class NamespaceDoc { } }
