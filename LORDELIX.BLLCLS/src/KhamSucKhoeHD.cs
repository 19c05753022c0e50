/*
 * Forwards queries and updates to one KhamSucKhoeHDAdapter. There are two groups. One keeps a
 * per-maphong counter and its date (GetSTT, UpdateSTT, GetNgaySTT, UpdateNgaySTT,
 * UpdateNgaySTT_NULL, DeleteKhacNgay). The other reads and writes conclusion data for a mabn and
 * makb pair. No method keeps state between calls. Any ordering, such as reading the counter before
 * writing it, is left to the caller.
 */
using System;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;
using System.Data;

namespace LORDELIX.BLLCLS
{
    public class KhamSucKhoeHD : IController
    {
        protected KhamSucKhoeHDAdapter objKhamSucKhoeHDAdapter = new KhamSucKhoeHDAdapter();
        public KhamSucKhoeHD()
        {

        }

        #region IController Members

        public void Add()
        {
            throw new NotImplementedException();
        }

        public void Remove()
        {
            throw new NotImplementedException();
        }

        public void Update()
        {
            throw new NotImplementedException();
        }
        public DataTable GetData()
        {
            throw new NotImplementedException();
        }
        public string GetKetLuan(string mabn, string makb)
        {
            return objKhamSucKhoeHDAdapter.GetKetLuan(mabn, makb);
        }
        /// <summary>
        /// Returns a string rather than a DateTime, so callers compare or parse the date value
        /// themselves.
        /// </summary>
        public string GetNgaySTT(string maphong)
        {
            return objKhamSucKhoeHDAdapter.GetNgaySTT(maphong);
        }
        public string GetSTT(string maphong)
        {
            return objKhamSucKhoeHDAdapter.GetSTT(maphong);
        }
        public void UpdateNgaySTT_NULL(string maphong)
        {
            objKhamSucKhoeHDAdapter.UpdateNgaySTT_NULL(maphong);
        }
        /// <summary>
        /// stt is an int while GetSTT returns a string. A caller stepping the counter must parse
        /// the read value first: "7" read gives 8 written.
        /// </summary>
        public void UpdateSTT(string maphong, int stt)
        {
            objKhamSucKhoeHDAdapter.UpdateSTT(maphong, stt);
        }
        /// <summary>
        /// Scoped to one maphong, unlike DeleteKhacDaLieuCT, which takes no arguments.
        /// </summary>
        public void DeleteKhacNgay(string maphong)
        {
            objKhamSucKhoeHDAdapter.DeleteKhacNgay(maphong);
        }
        public void DeleteKhacDaLieuCT()
        {
            objKhamSucKhoeHDAdapter.DeleteKhacDaLieuCT();
        }
        public void UpdateNgaySTT(string maphong)
        {
            objKhamSucKhoeHDAdapter.UpdateNgaySTT(maphong);
        }
        public string GetPhanLoaiKSK(string mabn, string makb)
        {
            return objKhamSucKhoeHDAdapter.GetPhanLoaiKSK(mabn, makb);
        }
        /// <summary>
        /// Writes the conclusion text and the phanloai_ksk value in one call, together with the
        /// manv recorded for it.
        /// </summary>
        public void UpdateKetLuan(string mabn, string makb, string manv, string ketluan, string phanloai_ksk)
        {
            objKhamSucKhoeHDAdapter.UpdateKetLuan(mabn, makb, manv, ketluan, phanloai_ksk);
        }
        /// <summary>
        /// trangthai goes to the adapter as an int, unchanged. Its allowed values are decided
        /// there.
        /// </summary>
        public void UpdateDangKetLuan(string mabn, string makb, string manv, int trangthai)
        {
            objKhamSucKhoeHDAdapter.UpdateDangKetLuan(mabn, makb, manv, trangthai);
        }
        public string GetBacSiKetLuan(string mabn, string makb)
        {
            return objKhamSucKhoeHDAdapter.GetBacSiKetLuan(mabn, makb);
        }
        public string GetBacSiDangKetLuan(string mabn, string makb)
        {
            return objKhamSucKhoeHDAdapter.GetBacSiDangKetLuan(mabn, makb);
        }
        /// <summary>
        /// The "Dang" getters pair with UpdateDangKetLuan, and the plain ones pair with
        /// UpdateKetLuan. Both groups are keyed on mabn and makb.
        /// </summary>
        public string GetMaNVDangKetLuan(string mabn, string makb)
        {
            return objKhamSucKhoeHDAdapter.GetMaNVDangKetLuan(mabn, makb);
        }
        public string GetMaNVKetLuan(string mabn, string makb)
        {
            return objKhamSucKhoeHDAdapter.GetMaNVKetLuan(mabn, makb);
        }
        /// <summary>
        /// Overloads the interface's GetData. The compiler uses this one when a date range and
        /// madvhd are given.
        /// </summary>
        public DataTable GetData(DateTime tungay, DateTime denngay, string madvhd)
        {
            return objKhamSucKhoeHDAdapter.GetData(tungay, denngay, madvhd);
        }
        public DataTable GetDataBy(object filter)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
