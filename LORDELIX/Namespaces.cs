// Namespaces the parts 002, 010 and 012 import and use nothing from; a namespace reaches
// another assembly only with a type in it.
namespace fnc { internal static class NamespaceMark { } }
namespace LORDELIX.Util { internal static class NamespaceMark { } }
namespace LORDELIX.Common.Db { internal static class NamespaceMark { } }
namespace LORDELIX.Common.Db.Helpers { internal static class NamespaceMark { } }
namespace LORDELIX.Common.Classes { internal static class NamespaceMark { } }
namespace LORDELIX.Common.Forms { internal static class NamespaceMark { } }
namespace LORDELIX.Common.Forms.Control { internal static class NamespaceMark { } }
namespace LORDELIX.Common.UC { internal static class NamespaceMark { } }
namespace LORDELIX.BHYT.GiamDinhKPLamSan { internal static class NamespaceMark { } }
