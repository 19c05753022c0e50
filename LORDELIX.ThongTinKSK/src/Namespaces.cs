// Namespaces LORDELIX.ThongTinKSK imports and uses nothing from (its XML templates, fee, database, insurance API and signer folders are
// not in the source); a namespace exists for the compiler only with a type in it.
namespace LORDELIX.ThongTinKSK.XML { internal static class NamespaceMark { } }
namespace LORDELIX.ThongTinKSK.VIENPHI { internal static class NamespaceMark { } }
namespace LORDELIX.ThongTinKSK.DB { internal static class NamespaceMark { } }
namespace LORDELIX.ThongTinKSK.CLASSES.ApiKsk { internal static class NamespaceMark { } }
namespace LORDELIX.ThongTinKSK.CLASSES.Ky2Soft_KS { internal static class NamespaceMark { } }

namespace LORDELIX.ThongTinKSK
{
    /// <summary>The adapters and forms name the shared SQL helper without a namespace.</summary>
    internal class NpgsqlHelper : LibraryApp.NpgsqlHelper { }
}
