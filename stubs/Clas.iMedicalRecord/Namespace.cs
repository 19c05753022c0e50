// Stand-in for the Clas iMedicalRecord library (not served by any registry): 012 imports the namespace and uses
// nothing from it, so it only has to exist.
namespace Clas.iMedicalRecord { internal class Namespace { } }
