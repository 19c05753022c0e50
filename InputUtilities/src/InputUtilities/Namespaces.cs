// Namespaces the files import and that hold nothing they use.
namespace InputUtilities.Classes { }
namespace InputUtilities.CLS { }
namespace InputUtilities.BaoCao.Reports.DataSetTableAdapters { }
namespace InputUtilities.Common.Utils { }
namespace InputUtilities.Common.Model { }
namespace InputUtilities.EMR.Forms { }
