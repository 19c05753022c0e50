/*
 * Two mauso_TT25 choices, numbered 0 and 1.
 */
namespace LORDELIX.XML4750
{
    public enum mauso_TT25
    {
        Xac_Nhan_Dieu_Tri = 0,
        Xac_Nhan_Khong_Du_Suc_Khoe = 1
    }
}
