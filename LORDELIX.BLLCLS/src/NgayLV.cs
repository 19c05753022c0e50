/*
 * Answers working-date questions by forwarding a DateTime, and sometimes a month string, to one
 * NgayLVAdapter and returning its result.
 */
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS;

namespace LORDELIX.BLLCLS
{
    public class NgayLV : IController
    {
        protected NgayLVAdapter objNgayLVAdapter = new NgayLVAdapter();
        #region IController Members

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
        /// <summary>
        /// Returns a string built by the adapter from ngaylv, which is passed in unchanged.
        /// </summary>
        public string GetThangNam(DateTime ngaylv)
        {
            return objNgayLVAdapter.GetThangNam(ngaylv);
        }
        /// <summary>
        /// Shares the GetData name with the interface method but returns bool. It is chosen when a
        /// date and a string are supplied.
        /// </summary>
        public bool GetData(DateTime ngaylv, string thang)
        {
            return objNgayLVAdapter.GetData(ngaylv, thang);
        }
        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        /// <summary>
        /// Takes one date and returns the adapter's bool as is.
        /// </summary>
        public bool CheckNgay2Thang(DateTime ngay)
        {
            return objNgayLVAdapter.CheckNgay2Thang(ngay);
        }
    }
}
