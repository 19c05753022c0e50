// Namespaces the adapters import and use no type from.
namespace LORDELIX.DALCLS.EntityClasses { }
namespace LORDELIX.DALCLS.Utility { }
namespace LORDELIX.DAL.DTO { }
namespace LORDELIX.DAL.DataHelper { }
namespace LORDELIX.Library.Adapter { }
namespace LibraryApp.Forms { }
namespace LibraryApp.CommonFunctions { }
