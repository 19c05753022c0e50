// Stand-in for the Mirth web-service inbox client (not served by any registry): 012 imports
// Mirth.Wsinbox.NetClient.Implmentation and uses nothing from it, so it only has to exist.
namespace Mirth.Wsinbox.NetClient.Implmentation { internal class Namespace { } }
