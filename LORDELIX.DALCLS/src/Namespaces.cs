// Namespaces the adapters import and use no type from.
namespace LORDELIX.DALCLS.EntityClasses { }
namespace LORDELIX.DALCLS.Utility { }
namespace LORDELIX.DAL.DTO { }
namespace LORDELIX.DAL.DataHelper { }
namespace LORDELIX.Library.Adapter { }
namespace LibraryApp.Forms { }
namespace LibraryApp.CommonFunctions { }
// Imported by 011 (HOSODataAccess.cs); a namespace reaches another assembly only through a type.
namespace LORDELIX.DALCLS.image { internal static class NamespaceMarker { } }
