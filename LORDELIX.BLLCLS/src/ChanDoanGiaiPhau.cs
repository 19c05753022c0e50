/*
 * Serves two calling styles over one ChanDoanGiaiPhauAdapter built from mabvbh. The parameterless
 * Add and Remove act on an entity held in a field, which callers replace through the chandoan
 * property before calling them. The other methods take explicit values. Most sinhthiet queries
 * share the key mabn, makb, macls and ngaykcb, and UpdateSinhThiet and HuyKetQua write under that
 * same key with extra fields. Some methods alter the schema: CreateTable, AddColumnKetQua,
 * AddColumnYeuCau and AlterColumn.
 */
using System;
using LORDELIX.DALCLS.DataAdapter;
using System.Data;
using OTH.Adapter.Common;

namespace LORDELIX.BLLCLS
{
    public class ChanDoanGiaiPhau : IController
    {
        #region Khai báo
        /// <summary>
        /// Created once in the constructor from mabvbh; mabvbh itself is not stored.
        /// </summary>
        private ChanDoanGiaiPhauAdapter objChanDoanGiaiPhauAdapter;
        /// <summary>
        /// Starts as a new entity, so Add() and Remove() always have an object to pass even if
        /// chandoan was never assigned.
        /// </summary>
        private LORDELIX.DALCLS.Entity.ChanDoanGiaiPhau objChanDoanGiaiPhau = new LORDELIX.DALCLS.Entity.ChanDoanGiaiPhau();
        #endregion

        #region Constructor
        public ChanDoanGiaiPhau(string mabvbh)
        {
            // Every adapter call made by this instance is bound to the mabvbh given here.
            objChanDoanGiaiPhauAdapter = new ChanDoanGiaiPhauAdapter(mabvbh);
        }

        #endregion

        public void AddColumnKetQua()
        {
            objChanDoanGiaiPhauAdapter.AddColumnKetQua();
        }
        public void AddColumnYeuCau()
        {
            objChanDoanGiaiPhauAdapter.AddColumnYeuCau();
        }

        public void ReSetDaTH(string tenmay)
        {
            objChanDoanGiaiPhauAdapter.ReSetDaTH(tenmay);
        }
        public void CreateTable()
        {
            objChanDoanGiaiPhauAdapter.CreateTable();
        }

        public bool CheckTable()
        {
            // Returns only the adapter's answer; callers can use it to decide whether CreateTable
            // is needed.
            return objChanDoanGiaiPhauAdapter.CheckTable();
        }

        #region function
        public bool Exists(string macd)
        {
            return objChanDoanGiaiPhauAdapter.Exists(macd);
        }
        public bool ExistsSoLuuTru(string soluutru)
        {
            return objChanDoanGiaiPhauAdapter.ExistsSoLuuTru(soluutru);
        }
        #endregion

        #region IController Members

        public void Add()
        {
            // Inserts whatever entity chandoan holds at that moment; if chandoan was never set,
            // the blank entity created with the instance is sent.
            objChanDoanGiaiPhauAdapter.Insert(objChanDoanGiaiPhau);
        }

        public void Add(string macd, string tencd, string nhanxet)
        {
            objChanDoanGiaiPhauAdapter.Insert(macd, tencd, nhanxet);
        }

        public void Add(string mabn, string makb, string maba, decimal noitru, string macls,
            DateTime ngaykcb, string duoclaytu, string dungdichcodinh, DateTime ngaycodinh,
            bool codinh, string tomtat, string quatrinhdieutri, string nhanxetdaithelaysinhthiet, 
            string ketqualantruoc, string chandoanlamsang, string manvchidinh)
        {
            // The manvchidinh value is accepted only here; the matching Update below has no such
            // parameter, so through this class it is set only when the row is inserted.
            objChanDoanGiaiPhauAdapter.Insert(mabn, makb, maba, noitru, macls, ngaykcb, duoclaytu, dungdichcodinh,
            ngaycodinh, codinh, tomtat, quatrinhdieutri, nhanxetdaithelaysinhthiet, ketqualantruoc, chandoanlamsang, manvchidinh);
        }

        public void Update(string mabn, string makb, string maba, decimal noitru, string macls, DateTime ngaykcb,
            string duoclaytu, string dungdichcodinh, DateTime ngaycodinh, bool codinh, string tomtat,
            string quatrinhdieutri, string nhanxetdaithelaysinhthiet, string ketqualantruoc,
            string chandoanlamsang)
        {
            objChanDoanGiaiPhauAdapter.Update(mabn, makb, maba, noitru, macls, ngaykcb,
            duoclaytu, dungdichcodinh, ngaycodinh, codinh, tomtat,
            quatrinhdieutri, nhanxetdaithelaysinhthiet, ketqualantruoc,
            chandoanlamsang);
        }

        public void Remove()
        {
            // Deletes by the entity currently held, so chandoan must name the target row first, in
            // the same way as for Add().
            objChanDoanGiaiPhauAdapter.Delete(objChanDoanGiaiPhau);
        }

        public void Remove2(string macd)
        {
            // Deletes by macd alone and does not read or change the held entity.
            objChanDoanGiaiPhauAdapter.Delete2(macd);
        }

        public void Update()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Update(string macd, string tencd, string nhanxet, string macdOld)
        {
            // Passes both the new macd and macdOld, so a caller renaming a code supplies both
            // values.
            objChanDoanGiaiPhauAdapter.Update(macd, tencd, nhanxet, macdOld);
        }

        public DataTable GetData()
        {
            return objChanDoanGiaiPhauAdapter.GetData();
        }

        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// lấy danh sách sinh thiết chưa cho kết quả
        /// </summary>
        public DataTable GetSinhThiet(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // GetSinhThiet, GetNhanVienThucHien, ExistsSinhThiet, ExistsSinhThiet_KetQua and
            // GetThongTin all take the same mabn, makb, macls and ngaykcb key in that order.
            return objChanDoanGiaiPhauAdapter.GetSinhThiet(mabn, makb, macls, ngaykcb);
        }
        /// <summary>
        /// lấy danh sách nhân viên thực hiện sinh thiết
        /// </summary>
        public string GetNhanVienThucHien(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // Returns a single string built by the adapter, not a table of rows.
            return objChanDoanGiaiPhauAdapter.GetNhanVienThucHien(mabn, makb, macls, ngaykcb);
        }
        /// <summary>
        /// Trả về true nếu là sinh thiết, false nếu không phải sinh thiết
        /// </summary>
        public bool ExistsSinhThiet(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            return objChanDoanGiaiPhauAdapter.ExistsSinhThiet(mabn, makb, macls, ngaykcb);
        }
        /// <summary>
        /// KIểm tra xem bệnh nhân đã có đủ thông tin sinh thiết chưa
        /// </summary>
        public bool ExistsSinhThiet_KetQua(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            return objChanDoanGiaiPhauAdapter.ExistsSinhThiet_KetQua(mabn, makb, macls, ngaykcb);
        }

        /// <summary>
        /// Update thông tin sinh thiết
        /// </summary>
        /// <param name="nullNgayPha">true: nếu bằng null</param>
        /// <param name="nullNgayTieuBan">true: nếu bằng null</param>
        public bool UpdateSinhThiet(string mabn, string makb, string macls, DateTime ngaykcb, string manvphabenhpham, DateTime ngaypha,
            bool nullNgayPha, decimal somanh, string phuongphapnhuom, DateTime ngaytieuban, bool nullNgayTieuBan, string manvtieuban,
            string nhanxetdaithe, string nhanxetvithe, string chandoangiaiphaubenh, string manvtraketqua,
            string soluutru, string thangkt, string namkt, string ketqua, string yeucau, string tenmay, string madv, string taikhoan,
            DataTable dtEkip, string mamay, string manv_nguoithuchien, DateTime ngayth_yl, DateTime ngaydoc)
        {
            // DateTime is a value type and cannot hold null, so the two flags carry the null case;
            // ngaypha and ngaytieuban must still be given some value even when their flag is true.
            // The dtEkip table is passed through, and the result is the adapter's bool.
            return objChanDoanGiaiPhauAdapter.UpdateSinhThiet(mabn, makb, macls, ngaykcb, manvphabenhpham, ngaypha,
            nullNgayPha, somanh, phuongphapnhuom, ngaytieuban, nullNgayTieuBan, manvtieuban,
            nhanxetdaithe, nhanxetvithe, chandoangiaiphaubenh, manvtraketqua,
            soluutru, thangkt, namkt, ketqua, yeucau, tenmay, madv, taikhoan, dtEkip, mamay, manv_nguoithuchien, ngayth_yl, ngaydoc);
        }

        /// <summary>
        /// Hủy kết quả
        /// </summary>
        public bool HuyKetQua(string mabn, string makb, string hoten, string soluutru, string macls,
            string tencls, DateTime ngaykcb, DateTime ngaydoc, string taikhoan, string tenmay)
        {
            // Besides the key fields, the adapter also receives hoten, tencls, taikhoan and
            // tenmay, and its bool result is returned unchanged.
            return objChanDoanGiaiPhauAdapter.HuyKetQua(mabn, makb, hoten, soluutru, macls, tencls, ngaykcb, ngaydoc, taikhoan, tenmay);
        }
        public void AlterColumn()
        {
            objChanDoanGiaiPhauAdapter.AlterColumn();
        }
        public DataTable GetThongTin(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            return objChanDoanGiaiPhauAdapter.GetThongTin(mabn, makb, macls, ngaykcb);
        }
        /// <summary>
        /// The setter replaces the entity used by Add() and Remove(); a null assigned here is
        /// passed to the adapter as it is.
        /// </summary>
        public LORDELIX.DALCLS.Entity.ChanDoanGiaiPhau chandoan
        {
            get { return objChanDoanGiaiPhau; }
            set { objChanDoanGiaiPhau = value; }
        }
        #endregion
    }
}
