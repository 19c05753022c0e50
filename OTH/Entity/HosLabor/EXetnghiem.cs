/*
 * Carries one ordered test together with its patient and ordering doctor in nested objects, so a
 * lab screen can hand a print everything in one value.
 */
using System;

namespace OTH.Entity.HosLabor
{
    /// <summary>One ordered test of a visit, with the patient and the ordering doctor, as a lab screen hands it to a print.</summary>
    public class EXetnghiem
    {
        public string mabn { get; set; }
        public string makb { get; set; }
        public string maba { get; set; }
        public string macls { get; set; }
        public string tencls { get; set; }
        public DateTime ngaykcb { get; set; }
        public string duoclaytu { get; set; }
        public string dungdichcodinh { get; set; }
        public DateTime ngaycodinh { get; set; }
        public string tomtat { get; set; }
        public string quatrinhdieutri { get; set; }
        public string nhanxetdaithelaysinhthiet { get; set; }
        public string ketqualantruoc { get; set; }
        public string chandoanlamsang { get; set; }
        /// <summary>
        /// Benhnhan and Nhanvien start as new empty objects, so a caller can write Benhnhan.hotenbn
        /// or Nhanvien.tenbs at once. They become null only if null is assigned.
        /// </summary>
        public EBenhnhan Benhnhan { get; set; } = new EBenhnhan();
        public ENhanvien Nhanvien { get; set; } = new ENhanvien();
    }

    /// <summary>
    /// Patient part of EXetnghiem. capcuu here is a single flag, unlike the two flags of
    /// ESinhthiet.
    /// </summary>
    public class EBenhnhan
    {
        public string hotenbn { get; set; }
        public string gioitinh { get; set; }
        public string diachi { get; set; }
        public int tuoi { get; set; }
        public string dvtuoi { get; set; }
        public string tendv { get; set; }
        public string buong { get; set; }
        public string giuong { get; set; }
        public bool capcuu { get; set; }
    }

    public class ENhanvien
    {
        public string tenbs { get; set; }
    }
}
