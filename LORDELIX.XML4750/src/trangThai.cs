/*
 * Three states numbered 0 to 2: Chua_phuc_vu, Da_phuc_vu and Huy_phuc_vu.
 */
namespace LORDELIX.XML4750
{
    public enum trangThai
    {
        Chua_phuc_vu = 0,
        Da_phuc_vu = 1,
        Huy_phuc_vu = 2
    }
}
