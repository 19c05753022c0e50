/*
 * Plain data carriers for the cervical cytology request and its result, with auto-properties only.
 * Each tick box of the forms is its own bool: three specimen sites, three pregnancy answers, two
 * hormone-treatment answers and three smear ratings. Nothing here makes the answers to one
 * question exclusive, so the filler sets each box itself.
 */
using System;

namespace OTH.Entity.HosLabor
{
    /// <summary>The cervical cytology request form (current.pstebaotucung with names).</summary>
    public class ETeBaoTuCung
    {
        public string tensyt { get; set; }
        public string tenbv { get; set; }
        public string id { get; set; }
        public string hotenbn { get; set; }
        public string gioitinh { get; set; }
        public string diachi { get; set; }
        public int tuoi { get; set; }
        public string dvtuoi { get; set; }
        public string str_tuoi { get; set; }
        public string tenkhoadieutri { get; set; }
        public string sonhapvien { get; set; }
        public string buong { get; set; }
        public string sotebao { get; set; }
        public string para { get; set; }
        /// <summary>
        /// ngaykinhchot has no text twin, while the visit date exists only as the text str_ngaykcb.
        /// A reader has to format the first itself and cannot get a DateTime for the second from
        /// this class.
        /// </summary>
        public DateTime ngaykinhchot { get; set; }
        public string chandoanlamsang { get; set; }
        public bool vitribenhpham_amdao { get; set; }
        public bool vitribenhpham_congoai { get; set; }
        public bool vitribenhpham_cotrong { get; set; }
        public bool thai_co { get; set; }
        public bool thai_khong { get; set; }
        public bool thai_khongro { get; set; }
        public bool dieutrinoitietto_co { get; set; }
        public bool dieutrinoitietto_khong { get; set; }
        public string tenbsdieutri { get; set; }
        public string str_ngaykcb { get; set; }
        public DateTime ngayinphieu { get; set; }
    }

    /// <summary>The cervical cytology result.</summary>
    public class EKQTeBaoTuCung
    {
        public string id { get; set; }
        public string hotenbn { get; set; }
        public string sotebao { get; set; }
        public string buong { get; set; }
        public string chandoanlamsang { get; set; }
        public bool danhgiaphet_datyeucau { get; set; }
        public bool danhgiaphet_datyeucauhanche { get; set; }
        public bool danhgiaphet_khongdatyeucau { get; set; }
        public string danhgiaphetdo { get; set; }
        public bool motachandoan1 { get; set; }
        public bool motachandoan2 { get; set; }
        public string chandoantebao_lan1 { get; set; }
        /// <summary>
        /// The code and the name are separate fields, and setting one does not fill the other.
        /// </summary>
        public string manv_th { get; set; }
        public string tennv_th { get; set; }
        public string tenbsdieutri { get; set; }
        public DateTime ngayth { get; set; }
        public string str_ngayth { get; set; }
        public DateTime ngaygioin { get; set; }
    }
}
