/*
 * Declares an empty HOSOPACS class with no members.
 */
namespace LORDELIX.XML4750
{
    public class HOSOPACS
    {
    }
}
