/*
 * Exposes DonVi data to the rest of the program through one DonViAdapter. Most methods are reads;
 * UpdatePassword is a write for a madvhd. Each working method forwards its arguments and returns
 * the adapter's result as is.
 */
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.BLLCLS
{
    public class DonVi : IController
    {
        /// <summary>
        /// Created with each DonVi instance and shared by all of its calls.
        /// </summary>
        private DonViAdapter objDonViAdapter = new DonViAdapter();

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
        public DataTable GetDonViHopDong()
        {
            return objDonViAdapter.GetDonViHopDong();
        }
        /// <summary>
        /// The password string goes to the adapter exactly as received. This layer does no
        /// transformation of it.
        /// </summary>
        public void UpdatePassword(string madvhd, string password)
        {
            objDonViAdapter.UpdatePassword(madvhd, password);
        }
        public DataTable GetData()
        {
            return objDonViAdapter.GetData();
        }
        /// <summary>
        /// Overloads the interface's parameterless GetData. The compiler picks this one only when
        /// both an int and a string are supplied.
        /// </summary>
        public DataTable GetData(int pLoaiDV, string pDieuTri)
        {
            return objDonViAdapter.GetData(pLoaiDV, pDieuTri);
        }
        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public string GetKhoCP(string madv)
        {
            return objDonViAdapter.GetKhoCP(madv);
        }
        public string GetTenDV(string madv)
        {
            return objDonViAdapter.GetTenDV(madv);
        }
        public DataTable GetTuTruc(string madv)
        {
            return objDonViAdapter.GetTuTruc(madv);
        }
        /// <summary>
        /// Takes matt before madv, the reverse of the order in which GetTuTruc is keyed, so callers
        /// must keep the two strings in this order.
        /// </summary>
        public bool KiemTraTuTruc(string matt, string madv)
        {
            return objDonViAdapter.KiemTraTuTruc(matt, madv);
        }
        public DataTable GetDmKhoa()
        {
            return objDonViAdapter.GetDmKhoa();
        }
        public DataTable GetAllDmKhoa()
        {
            return objDonViAdapter.GetAllDmKhoa();
        }
        public string GetMaKhoa()
        {
            return objDonViAdapter.GetMaKhoa();
        }
        /// <summary>
        /// Takes no arguments, just like GetMaKhoa. The two are told apart only by name and by
        /// whichever adapter method each one calls.
        /// </summary>
        public string GetMaKhoa2()
        {
            return objDonViAdapter.GetMaKhoa2();
        }
    }
}
