// The namespaces of this part that other parts import. A namespace with no type is not seen from another
// assembly, so each holds its NamespaceDoc.
namespace LORDELIX.PublicCLS
{
    /// <summary>Shared classes of the modules: parameters, printing, signing, PACS, HL7, LIS and portal clients.</summary>
    internal static class NamespaceDoc { }
}

namespace LORDELIX.PublicCLS.Forms
{
    /// <summary>Shared forms of the modules.</summary>
    internal static class NamespaceDoc { }
}

namespace LORDELIX.PublicCLS.Dialogs
{
    /// <summary>Shared dialogs of the modules.</summary>
    internal static class NamespaceDoc { }
}

namespace LORDELIX.PublicCLS.Report
{
    /// <summary>Shared report helpers of the modules.</summary>
    internal static class NamespaceDoc { }
}

namespace LORDELIX.PublicCLS.CoSoDuLieu.Client
{
    /// <summary>Database objects of the client settings.</summary>
    internal static class NamespaceDoc { }
}

namespace LORDELIX.PublicCLS.CoSoDuLieu.KetQuaXN
{
    /// <summary>Database objects of the test results.</summary>
    internal static class NamespaceDoc { }
}

namespace LORDELIX.PublicCLS.CoSoDuLieu.Phieu_xn
{
    /// <summary>Database objects of the test slips.</summary>
    internal static class NamespaceDoc { }
}

namespace LORDELIX.PublicCLS.CoSoDuLieu.ho_he_thong
{
    /// <summary>Database objects of the system.</summary>
    internal static class NamespaceDoc { }
}

// The maker's text-box library, which VND.cs and VinhPhatPACS.cs import and use nothing from.
namespace OTHTextBox
{
}
