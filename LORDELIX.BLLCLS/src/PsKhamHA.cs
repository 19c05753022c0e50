/*
 * Passes each call straight to a PsKhamHAAdapter and returns whatever the adapter gives back, with
 * no checks, conversion or error handling of its own, so any exception from the adapter reaches
 * the caller unchanged. Each instance builds one adapter from the mabvbh string and keeps one
 * PsKhamHA entity beside it. That entity is the only shared state: callers fill or replace it
 * through the pskhamha property, then call Add or Update, which send that same object to the
 * adapter's Insert or Update. The query, check and schema methods do not read the entity and work
 * only from their own arguments, which they forward in the same order.
 */
using System;
using System.Data;
using LORDELIX.BLLCLS;
using LORDELIX.DALCLS.Entity;
using LORDELIX.DALCLS.DataAdapter;

namespace LORDELIX.BLLCLS
{
    /// <summary>
    /// Implements IController. The argument-free Add and Update work on the held entity. Their
    /// overloads send the same entity along with extra tables and values. Remove with two arguments
    /// deletes by column and value instead.
    /// </summary>
    public class PsKhamHA : IController
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so every call on one instance goes
        /// through the same adapter, bound to the mabvbh value given at construction.
        /// </summary>
        protected PsKhamHAAdapter objPsKhamHAAdapter;
        /// <summary>
        /// mabvbh is handed only to the adapter and is not stored here. No null or empty check is
        /// made at this level.
        /// </summary>
        public PsKhamHA(string mabvbh)
        {
            objPsKhamHAAdapter = new PsKhamHAAdapter(mabvbh);
        }
        /// <summary>
        /// The field initializer runs before the constructor body, so an empty entity exists from
        /// the moment the object is built. Add() and Update() use whatever object this field points
        /// to at the time of the call.
        /// </summary>
        protected LORDELIX.DALCLS.Entity.PsKhamHA objPsKhamHA = new LORDELIX.DALCLS.Entity.PsKhamHA();
        public DataTable GetDanhSachTraKetQuaSieuAm(DateTime ngaylv)
        {
            return objPsKhamHAAdapter.GetDanhSachTraKetQuaSieuAm(ngaylv);
        }
        public DataTable GetLichSu(string mabn, DateTime ngaycd)
        {
            return objPsKhamHAAdapter.GetLichSu(mabn, ngaycd);
        }
        /// <summary>
        /// Despite the Check prefix this returns a DataTable, not a bool, so the caller decides the
        /// outcome from the rows it gets back.
        /// </summary>
        public DataTable CheckDaNhanKetQuaSieuAm(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            return objPsKhamHAAdapter.CheckDaNhanKetQuaSieuAm(mabn, makb, macls, ngaykcb);
        }
        /// <summary>
        /// Takes the same mabn, makb, macls and ngaykcb set as CheckDaNhanKetQuaSieuAm, plus
        /// taikhoan. It returns the DateTime the adapter produces instead of nothing.
        /// </summary>
        public DateTime UpdateXacNhanTraKetQuaSieuAm(string mabn, string makb, string macls, DateTime ngaykcb, string taikhoan)
        {
            return objPsKhamHAAdapter.UpdateXacNhanTraKetQuaSieuAm(mabn, makb, macls, ngaykcb, taikhoan);
        }
        public DataTable GetDanhSachThongKeThoiGianSieuAm(DateTime tungay, DateTime denngay)
        {
            return objPsKhamHAAdapter.GetDanhSachThongKeThoiGianSieuAm(tungay, denngay);
        }
        public DataTable GetDataRTF()
        {
            return objPsKhamHAAdapter.GetDataRTF();
        }
        /// <summary>
        /// Takes no arguments and returns nothing, so its whole effect lies in the adapter; no
        /// field of this class changes.
        /// </summary>
        public void ResetThangKT()
        {
            objPsKhamHAAdapter.ResetThangKT();
        }
        public DataTable GetMotaText(DateTime tungay, DateTime denngay)
        {
            return objPsKhamHAAdapter.GetMotaText(tungay, denngay);
        }
        public void UpdateMota_Text(string mabn, string makb, string macls, DateTime ngaykcb, string mota_text)
        {
            objPsKhamHAAdapter.UpdateMota_Text(mabn, makb, macls, ngaykcb, mota_text);
        }
        /// <summary>
        /// Returns a single decimal. GetDanhSachDinhMucMayBHYT below takes the same mamay and
        /// ngaycd and returns a table instead.
        /// </summary>
        public decimal GetDinhMucMayBHYT(string mamay, DateTime ngaycd)
        {
            return objPsKhamHAAdapter.GetDinhMucMayBHYT(mamay, ngaycd);
        }
        public DataTable GetDanhSachDinhMucMayBHYT(string mamay, DateTime ngaycd)
        {
            return objPsKhamHAAdapter.GetDanhSachDinhMucMayBHYT(mamay, ngaycd);
        }
        /// <summary>
        /// The whole DataTable is handed over as one object. GetDataRTF above is the read method
        /// with the matching name.
        /// </summary>
        public void UpdateRTF(DataTable dtRTF)
        {
            objPsKhamHAAdapter.UpdateRTF(dtRTF);
        }
        /// <summary>
        /// This argument-free overload and AlterColumn(colName, type, len) further down reach
        /// different adapter methods. Which one runs is decided only by the argument count.
        /// </summary>
        public void AlterColumn()
        {
            objPsKhamHAAdapter.AlterColumn();
        }
        /// <summary>
        /// Returns a bool. GetTenMayTH below takes the same four key arguments in the same order
        /// and returns a string.
        /// </summary>
        public bool CheckTH(string mabn, string makb, string macls,DateTime ngaykcb)
        {
            return objPsKhamHAAdapter.CheckTH(mabn, makb, macls, ngaykcb);
        }
        public string GetTenMayTH(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            return objPsKhamHAAdapter.GetTenMayTH(mabn, makb, macls, ngaykcb);
        }
        /// <summary>
        /// layso is an int passed through as is. Any meaning given to particular values is set in
        /// the adapter.
        /// </summary>
        public bool CheckLaySo(string mabn, string makb, string macls,DateTime ngaykcb, int layso)
        {
            return objPsKhamHAAdapter.CheckLaySo(mabn, makb, macls, ngaykcb, layso);
        }
        /// <summary>
        /// Pairs by name with AddColumnKetLuanPlaintext below. Neither takes arguments, so the
        /// table and column they touch are fixed inside the adapter.
        /// </summary>
        public bool CheckKetLuanPlaintext()
        {
            return objPsKhamHAAdapter.CheckKetLuanPlaintext();
        }
        public void AddColumnKetLuanPlaintext()
        {
            objPsKhamHAAdapter.AddColumnKetLuanPlaintext();
        }
        public void AddColumnLanChup()
        {
            objPsKhamHAAdapter.AddColumnLanChup();
        }
        public void ALTERColumnMaPhim()
        {
            objPsKhamHAAdapter.ALTERColumnMaPhim();
        }
        /// <summary>
        /// colName, type and len all arrive as strings and are forwarded unparsed and unchecked.
        /// Any validation of them happens in the adapter.
        /// </summary>
        public void AddColumn(string colName, string type, string len)
        {
            objPsKhamHAAdapter.AddColumn(colName, type, len);
        }
        public void AlterColumn(string colName, string type, string len)
        {
            objPsKhamHAAdapter.AlterColumn(colName, type, len);
        }
        public void UpdateNgayKCB()
        {
            objPsKhamHAAdapter.UpdateNgayKCB();
        }
        public DataTable GetData()
        {
            return objPsKhamHAAdapter.GetData();
        }
        public DataTable GetNgayCD(string mabn, string makb, DateTime ngaykcb, string macls)
        {
            return objPsKhamHAAdapter.GetNgayCD(mabn, makb, ngaykcb, macls);
        }
        /// <summary>
        /// value is typed object and forwarded as is, so this wrapper accepts any value, including
        /// null, and leaves its handling to the adapter. The result is the adapter's byte array.
        /// </summary>
        public byte[] GetChuKy(object value)
        {
            return objPsKhamHAAdapter.GetChuKy(value);
        }
        public DataTable GetBenhNhan(string mabn, string makb, DateTime ngaychidinh, string macls)
        {
            return objPsKhamHAAdapter.GetBenhNhan(mabn, makb, ngaychidinh, macls);
        }
        /// <summary>
        /// This plain version and the 4-suffixed one below take identical parameters but reach
        /// separate adapter methods. The same holds for GetPhimBenhNhan, GetPhim and the other
        /// 4-suffixed pairs; the caller chooses which to call.
        /// </summary>
        public DataTable GetPhimCLS(DateTime tungay, DateTime denngay, string thangkt, string namkt, string loai)
        {
            return objPsKhamHAAdapter.GetPhimCLS(tungay, denngay, thangkt, namkt, loai);
        }
        public DataTable GetPhimCLS4(DateTime tungay, DateTime denngay, string thangkt, string namkt, string loai)
        {
            return objPsKhamHAAdapter.GetPhimCLS4(tungay, denngay, thangkt, namkt, loai);
        }
        public DataTable GetPhimBenhNhan(DateTime tungay, DateTime denngay, string thangkt, string namkt, string loai)
        {
            return objPsKhamHAAdapter.GetPhimBenhNhan(tungay, denngay, thangkt, namkt, loai);
        }
        public DataTable GetPhimBenhNhan4(DateTime tungay, DateTime denngay, string thangkt, string namkt, string loai)
        {
            return objPsKhamHAAdapter.GetPhimBenhNhan4(tungay, denngay, thangkt, namkt, loai);
        }
        /// <summary>
        /// All twelve arguments are forwarded by position. Many share the string type, so swapping
        /// two at a call site, for example mabn and makb, still compiles but sends the wrong
        /// values.
        /// </summary>
        public void HuyKetQua(string mabn, string makb, string macls, string tencls, string taikhoan, string tenmay, string benhnhan, DateTime ngaykcb, DateTime ngaycd, string pathImageServer, string thangkt, string namkt)
        {
            objPsKhamHAAdapter.HuyKetQua(mabn, makb, macls, tencls, taikhoan, tenmay, benhnhan, ngaykcb, ngaycd, pathImageServer, thangkt, namkt);
        }
        public DataTable GetBenhNhanHuyKetQua(DateTime ngaylv, string madv, string maphong, string tenmay)
        {
            return objPsKhamHAAdapter.GetBenhNhanHuyKetQua(ngaylv, madv, maphong, tenmay);
        }
        /// <summary>
        /// The returned string is built by the adapter from the rows of dtMota and the tmh flag;
        /// nothing is added here.
        /// </summary>
        public string GetMoTa(DataTable dtMota, bool tmh)
        {
            return objPsKhamHAAdapter.GetMoTa(dtMota, tmh);
        }
        /// <summary>
        /// lay du lieu huy ket qua sang loc
        /// </summary>
        public DataTable GetBenhNhanHuyKetQuaSangLoc(DateTime ngaylv, string madv, string maphong, string tenmay)
        {
            return objPsKhamHAAdapter.GetBenhNhanHuyKetQuaSangLoc(ngaylv, madv, maphong, tenmay);
        }
        /// <summary>
        /// Takes the same four arguments as GetBenhNhanHuyKetQua and GetBenhNhanHuyKetQuaSangLoc
        /// but reaches its own adapter method.
        /// </summary>
        public DataTable GetBenhNhanHuyKetQua4(DateTime ngaylv, string madv, string maphong, string tenmay)
        {
            return objPsKhamHAAdapter.GetBenhNhanHuyKetQua4(ngaylv, madv, maphong, tenmay);
        }
        /// <summary>
        /// dakhoa is a decimal here, while PsKhamXN.UpdateDaKhoa takes an int for its dakhoa
        /// argument.
        /// </summary>
        public void SetDaKhoa(string mabn, string makb, string macls, string thangkt, string namkt, DateTime ngaykcb, decimal dakhoa)
        {
            objPsKhamHAAdapter.SetDaKhoa(mabn, makb, macls, thangkt, namkt, ngaykcb, dakhoa);
        }
        public DataTable GetLuotBatThuong(string thangkt, string namkt, DateTime tungay, DateTime denngay)
        {
            return objPsKhamHAAdapter.GetLuotBatThuong(thangkt, namkt, tungay, denngay);
        }
        public DataTable GetLuotBatThuong4(string thangkt, string namkt, DateTime tungay, DateTime denngay)
        {
            return objPsKhamHAAdapter.GetLuotBatThuong4(thangkt, namkt, tungay, denngay);
        }
        public DataTable GetPhim(DateTime tungay, DateTime denngay, string thangkt, string namkt, string loai)
        {
            return objPsKhamHAAdapter.GetPhim(tungay, denngay, thangkt, namkt, loai);
        }
        public DataTable GetPhim4(DateTime tungay, DateTime denngay, string thangkt, string namkt, string loai)
        {
            return objPsKhamHAAdapter.GetPhim4(tungay, denngay, thangkt, namkt, loai);
        }
        public DataTable GetCLSDaKhoa(string tenmay, string madv, string maphong, string thangkt, string namkt, DateTime ngaylv)
        {
            return objPsKhamHAAdapter.GetCLSDaKhoa(tenmay, madv, maphong, thangkt, namkt, ngaylv);
        }
        /// <summary>
        /// Here loai is an int, unlike the string loai of the GetPhim methods. taikhoan and madv
        /// narrow the query only if the adapter uses them.
        /// </summary>
        public DataTable GetLuotChanDoanBS(DateTime tungay, DateTime denngay, int loai, string thangkt, string namkt, string taikhoan, string madv)
        {
            return objPsKhamHAAdapter.GetLuotChanDoanBS(tungay, denngay, loai, thangkt, namkt, taikhoan, madv);
        }
        public DataTable GetLuotChanDoanBS_SangLoc(DateTime tungay, DateTime denngay, int loai, string thangkt, string namkt, string madv)
        {
            return objPsKhamHAAdapter.GetLuotChanDoanBS_SangLoc(tungay, denngay, loai, thangkt, namkt, madv);
        }
        /// <summary>
        /// The 4 variant drops taikhoan and madv and keeps only the date range, loai and the
        /// thangkt/namkt pair.
        /// </summary>
        public DataTable GetLuotChanDoanBS4(DateTime tungay, DateTime denngay, int loai, string thangkt, string namkt)
        {
            return objPsKhamHAAdapter.GetLuotChanDoanBS4(tungay, denngay, loai, thangkt, namkt);
        }
        public DataTable GetLuotChanDoanCLS(DateTime tungay, DateTime denngay, int loai, string thangkt, string namkt, string taikhoan, string madv)
        {
            return objPsKhamHAAdapter.GetLuotChanDoanCLS(tungay, denngay, loai, thangkt, namkt, taikhoan, madv);
        }
        /// <summary>
        /// The only method in this class that returns a DataSet, so callers read its tables by
        /// index or name instead of getting one table.
        /// </summary>
        public DataSet GetDanhSachSuDungThuocVTYT(DateTime tungay, DateTime denngay, string thangkt, string namkt)
        {
            return objPsKhamHAAdapter.GetDanhSachSuDungThuocVTYT(tungay, denngay, thangkt, namkt);
        }
        public DataTable GetLuotChanDoanCLS_SangLoc(DateTime tungay, DateTime denngay, int loai, string thangkt, string namkt, string madv)
        {
            return objPsKhamHAAdapter.GetLuotChanDoanCLS_SangLoc(tungay, denngay, loai, thangkt, namkt, madv);
        }
        public DataTable GetLuotChanDoanCLS4(DateTime tungay, DateTime denngay, int loai, string thangkt, string namkt)
        {
            return objPsKhamHAAdapter.GetLuotChanDoanCLS4(tungay, denngay, loai, thangkt, namkt);
        }
        public DataTable GetBacSiThucHien(string thangkt, string namkt)
        {
            return objPsKhamHAAdapter.GetBacSiThucHien(thangkt, namkt);
        }
        public DataTable GetBacSiThucHien4(string thangkt, string namkt)
        {
            return objPsKhamHAAdapter.GetBacSiThucHien4(thangkt, namkt);
        }
        public DataTable GetKhoaChiDinh(string thangkt, string namkt)
        {
            return objPsKhamHAAdapter.GetKhoaChiDinh(thangkt, namkt);
        }
        public DataTable GetKhoaChiDinh4(string thangkt, string namkt)
        {
            return objPsKhamHAAdapter.GetKhoaChiDinh4(thangkt, namkt);
        }
        public DataTable GetDanhSachBatThuong(string thangkt, string namkt)
        {
            return objPsKhamHAAdapter.GetDanhSachBatThuong(thangkt, namkt);
        }
        public DataTable GetDanhSachBatThuong4(string thangkt, string namkt)
        {
            return objPsKhamHAAdapter.GetDanhSachBatThuong4(thangkt, namkt);
        }
        /// <summary>
        /// This overload adds tungay and denngay to the thangkt/namkt pair of the two-argument
        /// version above. C# picks the overload by argument count.
        /// </summary>
        public DataTable GetDanhSachBatThuong(string thangkt, string namkt, DateTime tungay, DateTime denngay)
        {
            return objPsKhamHAAdapter.GetDanhSachBatThuong(thangkt, namkt, tungay, denngay);
        }
        public DataTable GetDanhSachBatThuong4(string thangkt, string namkt, DateTime tungay, DateTime denngay)
        {
            return objPsKhamHAAdapter.GetDanhSachBatThuong4(thangkt, namkt, tungay, denngay);
        }
        /// <summary>
        /// Inserts whatever entity the pskhamha property currently holds. Fields left unset on it
        /// reach Insert with their default values.
        /// </summary>
        public void Add()
        {
            this.objPsKhamHAAdapter.Insert(this.objPsKhamHA);
        }
        /// <summary>
        /// Sends the held entity together with the extra tables and values to the adapter's Insert
        /// and returns its int result. dtThoiGian is passed by ref, so if the adapter assigns a new
        /// table, the caller's variable refers to that table after the call.
        /// </summary>
        public int Add(DataTable dtMoTa, string taikhoan, string tenmay, string madv, bool sudungkho, DateTime ngaylv, DataTable dtEkip, byte[] hinhmau, string manv_traketqua, ref DataTable dtThoiGian)
        {
            return this.objPsKhamHAAdapter.Insert(this.objPsKhamHA, dtMoTa, taikhoan, tenmay, madv, sudungkho, ngaylv, dtEkip, hinhmau, manv_traketqua, ref dtThoiGian);
        }
        /// <summary>
        /// Deletes through the adapter by a column and value pair, both typed object. Unlike Add
        /// and Update it ignores the held entity.
        /// </summary>
        public void Remove(object paraColumn, object paraValue)
        {
            this.objPsKhamHAAdapter.Delete(paraColumn, paraValue);
        }
        /// <summary>
        /// Sends the current held entity to the adapter's Update. Set its fields through pskhamha
        /// first.
        /// </summary>
        public void Update()
        {
            this.objPsKhamHAAdapter.Update(this.objPsKhamHA);
        }
        /// <summary>
        /// Forwards the held entity with the old and new values side by side (mablOld, maphimOld
        /// and soluongOld against maphimNew and soluongNew) and returns the adapter's int.
        /// dtThoiGian is by ref as in Add. pThemMoi is passed through unread here.
        /// </summary>
        public int Update(DataTable dtMoTa, string mablOld, bool sudungkhoxq, string maphimOld, decimal soluongOld, string maphimNew, decimal soluongNew, byte[] hinhmau, string tenmay, string manv_traketqua, string maloai, ref DataTable dtThoiGian, bool pThemMoi)
        {
            return this.objPsKhamHAAdapter.Update(this.objPsKhamHA, dtMoTa, mablOld, sudungkhoxq, maphimOld, soluongOld, maphimNew, soluongNew, hinhmau, tenmay, manv_traketqua, maloai, ref dtThoiGian, pThemMoi);
        }
        public DataTable GetDanhSachSMS(DateTime ngaykcb, string thangkt, string namkt)
        {
            return objPsKhamHAAdapter.GetDanhSachSMS(ngaykcb, thangkt, namkt);
        }
        //Lay loai cauhinh
        public int GetLoaiCauHinhSA(string macls)
        {
            return objPsKhamHAAdapter.GetLoaiCauHinhSA(macls);
        }
        /// <summary>
        /// Takes an int loai, the same type GetLoaiCauHinhSA returns.
        /// </summary>
        public DataTable GetCauHinhSATim(int loai)
        {
            return objPsKhamHAAdapter.GetCauHinhSATim(loai);
        }
        public DataTable GetThoiGianThucHienMax(string manv, DateTime ngaycd)
        {
            return objPsKhamHAAdapter.GetThoiGianThucHienMax(manv,ngaycd);
        }
        /// <summary>
        /// The getter returns the held reference itself, so changes made through it are what Add
        /// and Update send. The setter replaces the reference without a null check.
        /// </summary>
        public LORDELIX.DALCLS.Entity.PsKhamHA pskhamha
        {
            get
            {
                return this.objPsKhamHA;
            }
            set
            {
                this.objPsKhamHA = value;
            }
        }
        public void Remove()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Differs from GetThoiGianThucHienMax above only in the case of its first letter; C# is
        /// case-sensitive, so both exist side by side. This one returns a string and passes
        /// dtThoiGian by ref, so the adapter can hand back a table as well.
        /// </summary>
        public string getThoiGianThucHienMax(string mabn, string makb, string macls,DateTime ngaykcb, DateTime ngay_th_yl,
            string manv,DateTime ngaycd, string maloai,ref DataTable dtThoiGian)
        {
            return objPsKhamHAAdapter.getThoiGianThucHienMax(mabn, makb, macls, ngaykcb, ngay_th_yl,
            manv, ngaycd,maloai, ref dtThoiGian);
        }
        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
