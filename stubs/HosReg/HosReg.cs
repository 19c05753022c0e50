// Stands in for the HosReg function library. The data layer only imports these namespaces
// (ChanDoanGiaiPhauAdapter.cs) and uses no type from them; this file is compiled into 008.
namespace HosReg.FunctionLibrary { }
namespace HosReg.FunctionLibrary.ClsAlert { }
namespace HosReg.FunctionLibrary.ClsDateTime { }
namespace HosReg.FunctionLibrary.StringConstant { }
namespace HosReg.FunctionLibrary.ClsMessage { }
