// Stand-in for the VNPT hash-signature SDK (VnptHashSignatures.*; not served by any registry): 003 imports
// VnptHashSignatures.Interface and .Pdf and uses nothing from them, so they only have to exist.
namespace VnptHashSignatures.Interface { internal class Namespace { } }
namespace VnptHashSignatures.Pdf { internal class Namespace { } }
