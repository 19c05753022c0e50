/*
 * Supplies doctor lists for a date range by forwarding to one KhamBenhAdapter and returning its
 * table unchanged.
 */
using System;
using LORDELIX.DALCLS.DataAdapter;
using System.Data;

namespace LORDELIX.BLLCLS
{
    public class KhamBenh : IController
    {
        /// <summary>
        /// Protected and created with each instance, so derived classes share it.
        /// </summary>
        protected KhamBenhAdapter objKhamBenhAdapter = new KhamBenhAdapter();
        public KhamBenh()
        {

        }
        public DataTable GetDanhSachBacSi(DateTime tungay, DateTime denngay)
        {
            return objKhamBenhAdapter.GetDanhSachBacSi(tungay, denngay);
        }
        /// <summary>
        /// Takes the same range as GetDanhSachBacSi plus a condition string, which is passed to the
        /// adapter as received. Its content is up to the caller.
        /// </summary>
        public DataTable GetDanhSachBacSiKham(DateTime tungay, DateTime denngay, string stDieuKienSangChieu)
        {
            return objKhamBenhAdapter.GetDanhSachBacSiKham(tungay, denngay, stDieuKienSangChieu);
        }

        #region IController Members

        public void Add()
        {
            throw new NotImplementedException();
        }

        public DataTable GetData()
        {
            throw new NotImplementedException();
        }

        public DataTable GetDataBy(object filter)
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

        #endregion
    }
}
