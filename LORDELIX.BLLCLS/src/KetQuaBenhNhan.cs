/*
 * Reads a patient's lab results for the result slips by passing each call straight to one
 * KetQuaBenhNhanAdapter. That adapter is built once from the hospital code given to the
 * constructor. Nothing is cached or checked here, so every read reaches the adapter with its
 * arguments unchanged and in the order declared.
 */
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;

namespace LORDELIX.BLLCLS
{
    /// <summary>A patient's lab results as the result slips print them, for the hospital mabvbh.</summary>
    public class KetQuaBenhNhan : IController
    {
        private KetQuaBenhNhanAdapter objKetQuaBenhNhanAdapter;

        /// <summary>
        /// mabvbh is used only to build the adapter, so every reader of this instance then works
        /// for that one code.
        /// </summary>
        public KetQuaBenhNhan(string mabvbh)
        {
            objKetQuaBenhNhanAdapter = new KetQuaBenhNhanAdapter(mabvbh);
        }

        public DataTable GetLoaiXN_ThucHien(string mabn, string makb, DateTime ngaykcb, string phieuchuan, string tenmay)
        {
            return objKetQuaBenhNhanAdapter.GetLoaiXN_ThucHien(mabn, makb, ngaykcb, phieuchuan, tenmay);
        }
        /// <summary>
        /// filter, thangkt and namkt are plain strings passed on as given, so any shaping of them
        /// happens in the adapter.
        /// </summary>
        public DataTable GetKetQuaPhieuChuan(string mabn, string makb, string manv, DateTime ngaykcb, string filter, string thangkt, string namkt)
        {
            return objKetQuaBenhNhanAdapter.GetKetQuaPhieuChuan(mabn, makb, manv, ngaykcb, filter, thangkt, namkt);
        }
        public DataTable GetKetQua(string mabn, string makb, DateTime ngaykcb, string maloai, string thangkt, string namkt)
        {
            return objKetQuaBenhNhanAdapter.GetKetQua(mabn, makb, ngaykcb, maloai, thangkt, namkt);
        }
        /// <summary>
        /// loai is handed on unchanged, and its meaning is set by the adapter.
        /// </summary>
        public DataTable GetKetQuaXetNghiemLaoPhoiDongThap(string mabn, string makb, DateTime ngaykcb, int loai)
        {
            return objKetQuaBenhNhanAdapter.GetKetQuaXetNghiemLaoPhoiDongThap(mabn, makb, ngaykcb, loai);
        }
        public string GetHoTen(string mabn, int loai) { return objKetQuaBenhNhanAdapter.GetHoTen(mabn, loai); }
        public DateTime GetNgaySinh(string mabn) { return objKetQuaBenhNhanAdapter.GetNgaySinh(mabn); }
        public int GetGioiTinh(string mabn) { return objKetQuaBenhNhanAdapter.GetGioiTinh(mabn); }

        /// <summary>
        /// Of the IController members only GetDataBy reaches the adapter; Add, Remove, Update and
        /// GetData throw NotImplementedException whenever called.
        /// </summary>
        public void Add() { throw new NotImplementedException(); }
        public void Remove() { throw new NotImplementedException(); }
        public void Update() { throw new NotImplementedException(); }
        public DataTable GetData() { throw new NotImplementedException(); }
        public DataTable GetDataBy(object filter) { return objKetQuaBenhNhanAdapter.GetDataBy(filter); }
    }
}
