// Namespaces HOSODataAccess imports that hold nothing it uses.
namespace LORDELIX.DALCLS.image
{
}
