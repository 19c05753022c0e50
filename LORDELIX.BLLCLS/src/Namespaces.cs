// Namespaces that 001 (FrmMainDH.cs) imports and uses no type from; a namespace reaches another
// assembly only through a type, hence one empty internal class in each.
namespace LORDELIX.BLLCLS.TienIchBLLCls { internal static class NamespaceMarker { } }
namespace LORDELIX.BLLCLS.TienIchBLLCls.DuTru { internal static class NamespaceMarker { } }
namespace LORDELIX.BLLCLS.CoSoDuLieuBLLCls.ho_he_thong { internal static class NamespaceMarker { } }
