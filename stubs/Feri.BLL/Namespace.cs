// Stand-in for the Feri business library (not served by any registry): 012 imports Feri.BLL and uses nothing from
// it, so it only has to exist.
namespace Feri.BLL { internal class Namespace { } }
