/*
 * Gives the rest of the program access to DOM records through a single DOMAdapter. Each working
 * method passes its arguments to the adapter unchanged and returns the adapter's result, with no
 * checks or conversion of its own. The adapter is the only state, and one DOM instance shares it
 * across all calls. The lookups CheckExists, GetDaTH and GetNgayTH use the same mabn, makb, macls
 * and ngaykcb values that the Add and Update overloads take. That lets a caller query a record and
 * then write it using the same identifying values.
 */
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;

namespace LORDELIX.BLLCLS
{
    public class DOM : IController
    {
        /// <summary>
        /// Created together with each DOM instance, so every call on that instance goes through
        /// this one adapter object.
        /// </summary>
        private DOMAdapter objDOMAdapter = new DOMAdapter();

        /// <summary>
        /// Returns the adapter's answer directly. Nothing is cached here, so each call reaches the
        /// adapter again.
        /// </summary>
        public bool CheckTable()
        {
            return objDOMAdapter.CheckTable();
        }
        public void Add() { throw new NotImplementedException(); }
        /// <summary>
        /// Each of the three received dates travels with its own bool flag (ngaynhan1 with
        /// nullNgay1, and so on). A DateTime is therefore always passed even when its flag is set.
        /// The argument order must match the adapter's Insert exactly, because many neighbouring
        /// parameters share a type and a swap would still compile.
        /// </summary>
        public void Add(string mabn, string makb, string maba, decimal noitru, string macls, DateTime ngaykcb, string soxetnghiem,
                                DateTime ngaynhan1, bool nullNgay1, DateTime ngaynhan2, bool nullNgay2, DateTime ngaynhan3, bool nullNgay3,
                                string trangthai1, string trangthai2, string trangthai3, decimal am1, decimal am2, decimal am3,
                                string afb1, string afb2, string afb3, decimal mot_cong1, decimal mot_cong2, decimal mot_cong3,
                                decimal hai_cong1, decimal hai_cong2, decimal hai_cong3, decimal ba_cong1, decimal ba_cong2, decimal ba_cong3,
                                string manv_th, string thangkt, string namkt, string mamay, DateTime ngayth, string manv_nguoithuchien, DateTime ngayth_yl)
        {
            objDOMAdapter.Insert(mabn, makb, maba, noitru, macls, ngaykcb, soxetnghiem, ngaynhan1, nullNgay1, ngaynhan2, nullNgay2, ngaynhan3, nullNgay3,
                            trangthai1, trangthai2, trangthai3, am1, am2, am3, afb1, afb2, afb3, mot_cong1, mot_cong2, mot_cong3, hai_cong1, hai_cong2, hai_cong3,
                            ba_cong1, ba_cong2, ba_cong3, manv_th, thangkt, namkt, mamay, ngayth, manv_nguoithuchien, ngayth_yl);
        }
        public DataTable GetChiTiet(string mabn, string makb, DateTime ngaykcb, DateTime ngaylv, string thangkt, string namkt)
        {
            return objDOMAdapter.GetChiTiet(mabn, makb, ngaykcb, ngaylv, thangkt, namkt);
        }
        public DataTable GetDaTH(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            return objDOMAdapter.GetDaTH(mabn, makb, macls, ngaykcb);
        }
        public void Remove() { throw new NotImplementedException(); }
        public void Update() { throw new NotImplementedException(); }
        /// <summary>
        /// Takes the same values as the full Add overload except maba and noitru, so those two
        /// cannot be changed through this path. The date and flag pairs and the result columns are
        /// forwarded in the same order as in Add.
        /// </summary>
        public void Update(string mabn, string makb, string macls, DateTime ngaykcb, string soxetnghiem,
                                DateTime ngaynhan1, bool nullNgay1, DateTime ngaynhan2, bool nullNgay2, DateTime ngaynhan3, bool nullNgay3,
                                string trangthai1, string trangthai2, string trangthai3, decimal am1, decimal am2, decimal am3,
                                string afb1, string afb2, string afb3, decimal mot_cong1, decimal mot_cong2, decimal mot_cong3,
                                decimal hai_cong1, decimal hai_cong2, decimal hai_cong3, decimal ba_cong1, decimal ba_cong2, decimal ba_cong3,
                                string manv_th, string thangkt, string namkt, string mamay, DateTime ngayth, string manv_nguoithuchien, DateTime ngayth_yl)
        {
            objDOMAdapter.Update(mabn, makb, macls, ngaykcb, soxetnghiem, ngaynhan1, nullNgay1, ngaynhan2, nullNgay2, ngaynhan3, nullNgay3,
                            trangthai1, trangthai2, trangthai3, am1, am2, am3, afb1, afb2, afb3, mot_cong1, mot_cong2, mot_cong3, hai_cong1, hai_cong2, hai_cong3,
                            ba_cong1, ba_cong2, ba_cong3, manv_th, thangkt, namkt, mamay, ngayth, manv_nguoithuchien, ngayth_yl);
        }
        /// <summary>
        /// Returns the adapter's DateTime unchanged. Being a value type it is never null here, so
        /// any "no date" case is whatever value the adapter chooses to return.
        /// </summary>
        public DateTime GetNgayTH(string mabn, string makb, DateTime ngaykcb, string macls)
        {
            return objDOMAdapter.GetNgayTH(mabn, makb, ngaykcb, macls);
        }
        public DataTable GetData() { throw new NotImplementedException(); }
        public DataTable GetDataBy(object filter) { throw new NotImplementedException(); }
        /// <summary>
        /// Keyed on the same four values that GetDaTH takes, in the same order.
        /// </summary>
        public bool CheckExists(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            return objDOMAdapter.CheckExists(mabn, makb, macls, ngaykcb);
        }
    }
}
