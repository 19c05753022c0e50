/*
 * Passes calls that read and write records keyed by maphong and macls straight to a
 * CauHinhPhongCLSAdapter, with no checks at this level. GetData, GetDmCLS and GetExcelMauPhongCLS
 * return the adapter's tables unchanged. The parameterless Add, Remove, Update and GetDataBy throw
 * NotImplementedException.
 */
using System;
using LORDELIX.DALCLS.DataAdapter;
using System.Data;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.BLLCLS
{
    public class CauHinhPhongCLS : IController
    {
        #region khai báo
        /// <summary>
        /// The field is protected, so a subclass can reach the same adapter instance directly.
        /// </summary>
        protected CauHinhPhongCLSAdapter objCauHinhPhongCLSAdapter = new CauHinhPhongCLSAdapter();
        #endregion

        #region constructor
        public CauHinhPhongCLS()
        {
        }
        #endregion

        #region IController Members

        public void Add()
        {
            throw new NotImplementedException();
        }

        public void Add(string maphong, string macls, decimal sophut)
        {
            // The sophut value is passed on as given, with no range check here.
            objCauHinhPhongCLSAdapter.Insert(maphong, macls, sophut);
        }

        public DataTable GetData()
        {
            return objCauHinhPhongCLSAdapter.GetData();
        }
        public DataTable GetDmCLS()
        {
            return objCauHinhPhongCLSAdapter.GetDmCLS();
        }
        public DataTable GetDataBy(object filter)
        {
            throw new NotImplementedException();
        }

        public DataTable GetExcelMauPhongCLS()
        {
            return objCauHinhPhongCLSAdapter.GetExcelMauPhongCLS();
        }

        public void Remove()
        {
            throw new NotImplementedException();
        }

        public void Remove(string maphong, string macls)
        {
            // The row to delete is chosen by the maphong and macls pair alone.
            objCauHinhPhongCLSAdapter.Delete(maphong, macls);
        }

        public void Update()
        {
            throw new NotImplementedException();
        }

        public void Update(string maphong, string macls, decimal sophut)
        {
            // Uses the same (maphong, macls) key as Remove and Add, together with the new sophut
            // value.
            objCauHinhPhongCLSAdapter.Update(maphong, macls, sophut);
        }

        public DataTable GetCLSTheoPhongThucHien(string maphong)
        {
            return objCauHinhPhongCLSAdapter.GetCLSTheoPhongThucHien(maphong);
        }

        public string CheckExist(string maphong, string macls)
        {
            // Returns the adapter's string rather than a bool, so the caller must read that string
            // to decide whether a row exists.
            return objCauHinhPhongCLSAdapter.CheckExist(maphong, macls);
        }

        #endregion
    }
}
