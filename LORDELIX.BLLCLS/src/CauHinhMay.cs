/*
 * Forwards every call to one CauHinhMayAdapter and adds no checks or conversions of its own, so
 * arguments and results pass through unchanged. Most reads and writes are keyed by a tenmay and
 * tenmayw pair, and some also use madv, maphong or module. Some methods change or inspect the
 * database schema rather than rows: CheckColumnFolder, AlterSizeColumnFolder and CreateColumn.
 * Callers use the overloads that take explicit values, because the parameterless IController
 * members throw.
 */
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;

namespace LORDELIX.BLLCLS
{
    public class CauHinhMay : IController
    {

        #region khai báo
        /// <summary>
        /// Each CauHinhMay instance creates its own adapter when it is constructed, and every
        /// method shares it, so no setup call is needed before any other call.
        /// </summary>
        private CauHinhMayAdapter objCauHinhMayAdapter = new LORDELIX.DALCLS.DataAdapter.CauHinhMayAdapter();
        #endregion

        #region function

        #region IController Members

        public void Add()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The values go to Insert in the same order they arrive; null or empty strings are not
        /// rejected at this level.
        /// </summary>
        public void Add(string madv, string tendv, bool tutruc, string khott, string tenkhott, string tenmay, string tenmayw, string module)
        {
            objCauHinhMayAdapter.Insert(madv, tendv, tutruc, khott, tenkhott, tenmay, tenmayw, module);
        }

        public void Remove()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        public void Update()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Sends both tenmay and tenmayOld to the adapter in this order, so a caller changing
        /// tenmay must supply both values.
        /// </summary>
        public void Update(string madv, string tendv, bool tutruc, string khott, string tenkhott, string tenmay, string tenmayOld, string tenmayw, string module)
        {
            objCauHinhMayAdapter.Update(madv, tendv, tutruc, khott, tenkhott, tenmay, tenmayOld, tenmayw, module);
        }

        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void AlterSizeColumnFolder()
        {
            // This only runs the adapter operation; deciding whether to call it, for example after
            // CheckColumnFolder, is left to the caller.
            objCauHinhMayAdapter.AlterSizeColumnFolder();
        }

        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool CheckColumnFolder()
        {
            return (objCauHinhMayAdapter.CheckColumnFolder());
        }

        public void CreateColumn(string columnName, bool checkHotStandby)
        {
            // The column name and the checkHotStandby flag are handed on as given, with no check
            // that the name is valid or already present.
            objCauHinhMayAdapter.CreateColumn(columnName, checkHotStandby);
        }

        public void SetUseCobas(string tenmay, string tenmayw)
        {
            // SetUseCobas, CheckCobas and SetNotUseCobas all take the same tenmay and tenmayw pair
            // in the same order.
            objCauHinhMayAdapter.SetUseCobas(tenmay, tenmayw);
        }
        public bool CheckCobas(string tenmay, string tenmayw)
        {
            return objCauHinhMayAdapter.CheckCobas(tenmay, tenmayw);
        }
        public void SetNotUseCobas(string tenmay, string tenmayw)
        {
            objCauHinhMayAdapter.SetNotUseCobas(tenmay, tenmayw);
        }

        public bool GetTestCLS(string tenmay, string tenmayW)
        {
            // This and the three getters that follow take the same (tenmay, tenmayW) pair and
            // return the adapter's value directly.
            return (objCauHinhMayAdapter.GetTestCLS(tenmay, tenmayW));
        }

        public string GetLoaiCapture(string tenmay, string tenmayW)
        {
            return (objCauHinhMayAdapter.GetLoaiCapture(tenmay, tenmayW));
        }

        public string GetFolderXQ_KTS(string tenmay, string tenmayW)
        {
            return (objCauHinhMayAdapter.GetFolderXQ_KTS(tenmay, tenmayW));
        }

        public string GetFolderImage(string tenmay, string tenmayW)
        {
            return (objCauHinhMayAdapter.GetFolderImage(tenmay, tenmayW));
        }

        public bool GetSinhThiet(string madv, string maphong, string tenmay)
        {
            // Uses the same madv, maphong and tenmay triple as the four-argument Update below,
            // which carries the sinhthiet flag.
            return objCauHinhMayAdapter.GetSinhThiet(madv, maphong, tenmay);
        }

        public void Update(string madv, string maphong, string tenmay, bool sinhthiet)
        {
            objCauHinhMayAdapter.Update(madv, maphong, tenmay, sinhthiet);
        }

        public DataRow GetCauHinhMay(string tenmayw, string module)
        {
            // The row comes back exactly as the adapter returns it, so the caller must handle
            // whatever the adapter gives when no row matches.
            return objCauHinhMayAdapter.GetCauHinhMay(tenmayw, module);
        }

        public bool Exist(string tenmay, string tenmayw, string madv, string module)
        {
            // Four-key form; the two-key overload below checks only tenmayw and module.
            return objCauHinhMayAdapter.Exist(tenmay, tenmayw, madv, module);
        }

        public bool Exist(string tenmayw, string module)
        {
            // Takes the same tenmayw and module pair as GetCauHinhMay, so callers can test for a
            // row before reading it.
            return objCauHinhMayAdapter.Exist(tenmayw, module);
        }
        #endregion
    }
}
