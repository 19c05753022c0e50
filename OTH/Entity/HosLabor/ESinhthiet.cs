/*
 * Plain data carriers for the biopsy paperwork: the request form, the result with its pictures,
 * and result form no. 27. Each is a flat set of auto-properties with no logic, filled in by
 * whoever builds the print. A date usually comes twice, as a DateTime and as a str_ text, and the
 * age comes as a number, a unit and a text. Nothing here keeps such a pair in step, so the filler
 * sets both. Unset strings and pictures stay null, and unset dates stay DateTime.MinValue.
 */
using System;

namespace OTH.Entity.HosLabor
{
    /// <summary>The biopsy request form (phiếu giải phẫu bệnh sinh thiết).</summary>
    public class ESinhthiet
    {
        public string id { get; set; }
        public string hotenbn { get; set; }
        public string gioitinh { get; set; }
        public string diachi { get; set; }
        public int tuoi { get; set; }
        public string dvtuoi { get; set; }
        public string str_tuoi { get; set; }
        public string tenkhoadieutri { get; set; }
        public string tencls { get; set; }
        public string duoclaytu { get; set; }
        public string dungdichcodinh { get; set; }
        public DateTime ngaycodinh { get; set; }
        public string str_ngaycodinh { get; set; }
        public string tomtat { get; set; }
        public string quatrinhdieutri { get; set; }
        public string nhanxetdaithelaysinhthiet { get; set; }
        public string ketqualantruoc { get; set; }
        public string chandoanlamsang { get; set; }
        public string tenbsdieutri { get; set; }
        public DateTime ngaygui { get; set; }
        public string str_ngaygui { get; set; }
        public string buong { get; set; }
        public string giuong { get; set; }
        public string tensyt { get; set; }
        public string tenbv { get; set; }
        /// <summary>
        /// thuong and capcuu are two separate flags, not one choice. The class lets both or neither
        /// be set, so a print that ticks a box has to read each flag on its own.
        /// </summary>
        public bool thuong { get; set; }
        public bool capcuu { get; set; }
    }

    /// <summary>The biopsy result (current.pssinhthiet with names), with up to two result pictures.</summary>
    public class EKQSinhThiet
    {
        public string id { get; set; }
        public string mabn { get; set; }
        public string hotenbn { get; set; }
        public string mathe { get; set; }
        public string buong { get; set; }
        public string giuong { get; set; }
        public string chandoan { get; set; }
        public string duoclaytu { get; set; }
        public string nhanxetdaithe { get; set; }
        public string nhanxetvithe { get; set; }
        public string ketqua { get; set; }
        public string chandoangiaiphaubenh { get; set; }
        public string soluutru { get; set; }
        public string phuongphapnhuom { get; set; }
        public string tennvchidinh { get; set; }
        public string tennvtraketqua { get; set; }
        public string tenmay { get; set; }
        public DateTime ngaydoc { get; set; }
        public string str_ngaydoc { get; set; }
        /// <summary>
        /// hinh1 and hinh2 are raw image bytes. Either is left null when fewer pictures are set, so
        /// a reader must check for null before decoding.
        /// </summary>
        public byte[] hinh1 { get; set; }
        public byte[] hinh2 { get; set; }
    }

    /// <summary>Result form no. 27 of a biopsy.</summary>
    public class EPhieuXetNghiem27
    {
        public string tensyt { get; set; }
        public string tenbv { get; set; }
        public string id { get; set; }
        public string hotenbn { get; set; }
        public string diachi { get; set; }
        public int tuoi { get; set; }
        public string dvtuoi { get; set; }
        public string str_tuoi { get; set; }
        public string mathe { get; set; }
        public string tenkhoadieutri { get; set; }
        public string buong { get; set; }
        public string giuong { get; set; }
        public string chandoan { get; set; }
        public string yeucau { get; set; }
        public string ketqua { get; set; }
        public string tennvchidinh { get; set; }
        public string tennvtraketqua { get; set; }
        public DateTime ngaykcb { get; set; }
        public string str_ngaykcb { get; set; }
        public DateTime ngaydoc { get; set; }
        public string str_ngaydoc { get; set; }
        /// <summary>
        /// ngayin has no str_ partner, unlike ngaykcb and ngaydoc, so any text form of it has to be
        /// made by the reader.
        /// </summary>
        public DateTime ngayin { get; set; }
    }
}
