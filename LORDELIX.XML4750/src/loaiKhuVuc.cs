/*
 * Six area kinds numbered 0 to 5, from Quet_the_CCCD_BHYT to Phat_thuoc.
 */
using LORDELIX.XML4750;

namespace LORDELIX.XML4750
{
    public enum loaiKhuVuc
    {
        Quet_the_CCCD_BHYT = 0,
        Kham_lam_sang = 1,
        Xet_nghiem = 2,
        Chan_doan_hinh_anh = 3,
        Tham_do_chuc_nang = 4,
        Phat_thuoc = 5
    }
}
