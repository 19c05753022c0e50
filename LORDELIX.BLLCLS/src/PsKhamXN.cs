/*
 * Forwards calls to a PsKhamXNAdapter built from the mabvbh string and returns the adapter's
 * results unchanged, with no checks or error handling in between. A PsKhamXN entity held in a
 * field is the shared state. Callers fill or replace it through the pskhamxn property.
 * Add(dtDichVu, ...) and Update(dtDichVu, ngaylv) then pass that object to the adapter's Insert
 * and Update. Every other working method reads only its own arguments, most of them keyed by mabn,
 * makb and ngaykcb.
 */
using System;
using System.Data;
using LORDELIX.BLLCLS;
using LORDELIX.DALCLS.Entity;
using LORDELIX.DALCLS.DataAdapter;


namespace LORDELIX.BLLCLS
{
    /// <summary>
    /// Implements IController, but the entity-based writes go through the overloads that take
    /// dtDichVu rather than the argument-free members.
    /// </summary>
    public class PsKhamXN:IController 
    {
        /// <summary>
        /// Assigned once in the constructor and used by every call on this instance.
        /// </summary>
        protected PsKhamXNAdapter objPsKhamXNAdapter;

        public PsKhamXN(string mabvbh)
        {
            objPsKhamXNAdapter = new PsKhamXNAdapter(mabvbh);
        }
        /// <summary>
        /// Initialized before the constructor body runs, so Add and Update always have an object to
        /// send unless the property setter replaces it with null.
        /// </summary>
        protected LORDELIX.DALCLS.Entity.PsKhamXN objPsKhamXN = new LORDELIX.DALCLS.Entity.PsKhamXN();
        public bool CheckTH(string mabn, string makb, DateTime ngaykcb,string tenmay)
        {
            return objPsKhamXNAdapter.CheckTH(mabn, makb, ngaykcb, tenmay);
        }
        public void ResetThangKT()
        {
            objPsKhamXNAdapter.ResetThangKT();
        }
        public bool CheckKhoa(string mabn, string makb, DateTime ngaykcb)
        {
            return objPsKhamXNAdapter.CheckKhoa(mabn, makb, ngaykcb);
        }
        /// <summary>
        /// This overload adds manv and bschidinh between makb and ngaykcb. The same five keys, in
        /// that order, also open UpdateDaKhoa below.
        /// </summary>
        public bool CheckKhoa(string mabn, string makb, string manv, string bschidinh, DateTime ngaykcb)
        {
            return objPsKhamXNAdapter.CheckKhoa(mabn, makb, manv, bschidinh, ngaykcb);
        }
        /// <summary>
        /// Adds arrMaCLS to the four-argument overload above. arrMaCLS is one string, not an array,
        /// so any list of values must already be joined by the caller in the form the adapter
        /// reads.
        /// </summary>
        public bool CheckTH(string mabn, string makb, DateTime ngaykcb, string tenmay, string arrMaCLS)
        {
            return objPsKhamXNAdapter.CheckTH(mabn, makb, ngaykcb, tenmay, arrMaCLS);
        }
        /// <summary>
        /// dakhoa is an int here. Together with taikhoan, tenmay and benhnhan it is forwarded with
        /// the same keys that CheckKhoa checks.
        /// </summary>
        public void UpdateDaKhoa(string mabn, string makb, string manv, string bschidinh, DateTime ngaykcb,
            int dakhoa, string taikhoan, string tenmay, string benhnhan
            )
        {
            objPsKhamXNAdapter.UpdateDaKhoa(mabn, makb, manv, bschidinh, ngaykcb, dakhoa, taikhoan, tenmay, benhnhan);
        }
        public DataTable GetDaKhoa(DateTime tungay, DateTime denngay)
        {
            return objPsKhamXNAdapter.GetDaKhoa(tungay, denngay);
        }
        public bool CheckLayMau(string mabn, string makb, DateTime ngaykcb, int laymau, string tenmay)
        {
            return objPsKhamXNAdapter.CheckLayMau(mabn, makb, ngaykcb, laymau, tenmay);
        }
        /// <summary>
        /// Like CheckTH, this overload differs from the one above only by the extra arrMaCLS
        /// string.
        /// </summary>
        public bool CheckLayMau(string mabn, string makb, DateTime ngaykcb, int laymau, string tenmay, string arrMaCLS)
        {
            return objPsKhamXNAdapter.CheckLayMau(mabn, makb, ngaykcb, laymau, tenmay, arrMaCLS);
        }
        public DateTime GetNgayXN(string mabn, string makb, DateTime ngaykcb)
        {
            return objPsKhamXNAdapter.GetNgayXN(mabn, makb, ngaykcb);
        }
        /// <summary>
        /// The three GetXetNghiem overloads return a single DataRow rather than a table. They are
        /// told apart only by their parameter lists: eight, six and four arguments.
        /// </summary>
        public DataRow GetXetNghiem(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt, string bschidinh,string nvthuchien,DateTime ngayxn)
        {
            return objPsKhamXNAdapter.GetXetNghiem(mabn, makb, ngaykcb, thangkt, namkt, bschidinh, nvthuchien, ngayxn);
        }
        public DataRow GetXetNghiem(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt, string bschidinh)
        {
            return objPsKhamXNAdapter.GetXetNghiem(mabn, makb, ngaykcb, thangkt, namkt, bschidinh);
        }
        /// <summary>
        /// The global:: prefix resolves System from the root namespace, so no type named System
        /// inside LORDELIX can shadow it. Hashtable entries are untyped, and the caller must cast
        /// each value it reads.
        /// </summary>
        public global::System.Collections.Hashtable GetThongTinChiDinhKhiMau(string mabn, string makb, string maba, int bant, DateTime ngaykcb)
        {
            return objPsKhamXNAdapter.GetThongTinChiDinhKhiMau(mabn, makb, maba, bant, ngaykcb);
        }
        public DataRow GetXetNghiem_KetQuaTam(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt)
        {
            return objPsKhamXNAdapter.GetXetNghiem_KetQuaTam(mabn, makb, ngaykcb, thangkt, namkt);
        }
        public DataRow GetXetNghiem(string mabn, string makb, DateTime ngaykcb, string macls)
        {
            return objPsKhamXNAdapter.GetXetNghiem(mabn, makb, ngaykcb, macls);
        }
        public byte[] GetChuKy(object value)
        {
            return objPsKhamXNAdapter.GetChuKy(value);
        }
        /// <summary>
        /// Sends the held entity with dtDichVu, madt, soid and bMaMay to the adapter's Insert. Fill
        /// the entity through pskhamxn first.
        /// </summary>
        public void Add(DataTable dtDichVu, string madt,string soid,bool bMaMay)
        {
            objPsKhamXNAdapter.Insert(objPsKhamXN, dtDichVu, madt, soid, bMaMay);
        }
        public bool CheckKetQua(string mabn, string makb, DateTime ngaykcb,string bschidinh)
        {
            return objPsKhamXNAdapter.CheckKetQua(mabn, makb, ngaykcb, bschidinh);
        }
        /// <summary>
        /// Eleven arguments go through by position. The DataTable dt and the int loai come last,
        /// after the two DateTime values.
        /// </summary>
        public void HuyKetQua(string mabn, string makb, string maba,string manv, string taikhoan,string tenmay,string benhnhan,DateTime ngaykcb, DateTime ngayxn, DataTable dt,int loai)
        {
            objPsKhamXNAdapter.HuyKetQua(mabn, makb, maba,manv, taikhoan, tenmay, benhnhan, ngaykcb, ngayxn, dt,loai);
        }
        public DataTable GetBacSiThucHien(string thangkt, string namkt)
        {
            return objPsKhamXNAdapter.GetBacSiThucHien(thangkt, namkt);
        }

        /// <summary>
        /// Sends the held entity with dtDichVu and ngaylv to the adapter's Update. Nothing is
        /// returned, so results can only be read back through other calls.
        /// </summary>
        public void Update(DataTable dtDichVu, DateTime ngaylv)
        {
            objPsKhamXNAdapter.Update(objPsKhamXN,dtDichVu,ngaylv);
        }
        public void UpdateStruct()
        {
            objPsKhamXNAdapter.UpdateStruct();
        }
        /// <summary>
        /// width is an int here, while PsKhamHA's column methods take the length as a string.
        /// </summary>
        public void Alter(string columnName, string type, int width)
        {
            objPsKhamXNAdapter.Alter(columnName,type,width);
        }
        /// <summary>
        /// bcthang is an int passed through unchanged, as it is in GetLuotXetNghiemCT and
        /// GetLuotXetNghiemTH.
        /// </summary>
        public DataTable GetChiTietXetNghiem(DateTime tungay, DateTime denngay, string thangkt, string namkt,string macls,
            int loai, string madv, int bcthang)
        {
            return objPsKhamXNAdapter.GetChiTietXetNghiem(tungay, denngay, thangkt, namkt, macls, loai, madv, bcthang);
        }
        public DataTable GetLuotXetNghiemCT(DateTime tungay, DateTime denngay, string thangkt, string namkt, int loai, string madv, int khonggia, int bcthang)
        {
            return objPsKhamXNAdapter.GetLuotXetNghiemCT(tungay, denngay, thangkt, namkt, loai, madv, khonggia, bcthang);
        }
        public DataTable GetLuotBacSiXetNghiem(DateTime tungay, DateTime denngay, string thangkt, string namkt, int loai)
        {
            return objPsKhamXNAdapter.GetLuotBacSiXetNghiem(tungay, denngay, thangkt, namkt, loai);
        }
        public DataTable GetLuotXetNghiemTheoKhoa(DateTime tungay, DateTime denngay, string thangkt, string namkt, int loai)
        {
            return objPsKhamXNAdapter.GetLuotXetNghiemTheoKhoa(tungay, denngay, thangkt, namkt, loai);
        }
        public DataTable GetLuotXetNghiemTH(DateTime tungay,DateTime denngay, string thangkt, string namkt,int loai,string madv,int bcthang)
        {
            return objPsKhamXNAdapter.GetLuotXetNghiemTH(tungay, denngay, thangkt, namkt, loai, madv, bcthang);
        }
        public string GetBacSiXN(string mabn, string makb, DateTime ngaykcb,string manv)
        {
            return objPsKhamXNAdapter.GetBacSiXN(mabn, makb, ngaykcb, manv);
        }
        public DataTable GetNhanVienTraKetQua(string mabn, string makb, DateTime ngaykcb, string manv)
        {
            return objPsKhamXNAdapter.GetNhanVienTraKetQua(mabn, makb, ngaykcb,manv);
        }
        /// <summary>
        /// The argument order here is mabn, makb, manv, ngaykcb. GetBacSiXN and
        /// GetNhanVienTraKetQua put ngaykcb before manv, so be careful when copying calls between
        /// them.
        /// </summary>
        public bool Exists(string mabn, string makb,string manv, DateTime ngaykcb)
        {
            return objPsKhamXNAdapter.Exists(mabn, makb, manv,ngaykcb);
        }
        public bool DaKham(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt)
        {
            return objPsKhamXNAdapter.DaKham(mabn, makb, ngaykcb, thangkt, namkt);
        }
        /// <summary>
        /// Two overloads: this one adds thangkt and namkt to ngaylv, and the one below takes only
        /// ngaylv.
        /// </summary>
        public DataTable GetDaKham(DateTime ngaylv, string thangkt, string namkt)
        {
            return objPsKhamXNAdapter.GetDaKham(ngaylv, thangkt, namkt);
        }
        public DataTable GetDaKham(DateTime ngaylv)
        {
            return objPsKhamXNAdapter.GetDaKham(ngaylv);
        }
        /// <summary>
        /// Returns and replaces the held reference directly. Changes made through the getter are
        /// what Add and Update send.
        /// </summary>
        public LORDELIX.DALCLS.Entity.PsKhamXN pskhamxn
        {
            get
            {
                return objPsKhamXN;
            }
            set
            {
                objPsKhamXN = value;
            }
        }
        /// <summary>
        /// The only lookup here keyed by mabn alone, with no makb or date.
        /// </summary>
        public DataTable GetTienSu(string mabn)
        {
            return objPsKhamXNAdapter.GetTienSu(mabn);
        }
        public void Add()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Remove()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        

        public void Update()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

    }
}
