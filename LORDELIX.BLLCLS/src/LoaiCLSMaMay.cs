/*
 * Maintains LoaiCLSMaMay rows through one adapter. The parameterless methods send the held entity,
 * while the overloads take maloaicls and tenloaicls directly. GetData returns the adapter's table
 * unchanged.
 */
using System;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;
using System.Data;


namespace LORDELIX.BLLCLS
{
    public class LoaiCLSMaMay : IController
    {
        private LoaiCLSMaMayAdapter objLoaiCLSMaMayAdapter = new LoaiCLSMaMayAdapter();
        /// <summary>
        /// Sent by Add, Update and Remove without arguments. Assign LoaiclsMamay before calling
        /// them.
        /// </summary>
        private LORDELIX.DALCLS.Entity.LoaiCLSMaMay objLoaiCLSMaMay = new LORDELIX.DALCLS.Entity.LoaiCLSMaMay();
        #region IController Members

        public void Add()
        {
            objLoaiCLSMaMayAdapter.Insert(objLoaiCLSMaMay);
        }
        /// <summary>
        /// Works from the two strings alone. The held entity is left as it was.
        /// </summary>
        public void Add(string maloaicls, string tenloaicls)
        {
            objLoaiCLSMaMayAdapter.Insert(maloaicls, tenloaicls);
        }
        public DataTable GetData()
        {
            return objLoaiCLSMaMayAdapter.GetData();
        }
        public DataTable GetDataBy(object filter)
        {
            throw new NotImplementedException();
        }
        public void Remove()
        {
            objLoaiCLSMaMayAdapter.Delete(objLoaiCLSMaMay);
        }
        /// <summary>
        /// Deletes by maloaicls only. It has its own name because Remove() already covers the
        /// entity path.
        /// </summary>
        public void Remove2(string maloaicls)
        {
            objLoaiCLSMaMayAdapter.Delete2(maloaicls);
        }

        public void Update()
        {
            objLoaiCLSMaMayAdapter.Update(objLoaiCLSMaMay);
        }
        /// <summary>
        /// Takes the same two strings as the Add overload and does not touch the held entity.
        /// </summary>
        public void Update(string maloaicls, string tenloaicls)
        {
            objLoaiCLSMaMayAdapter.Update(maloaicls, tenloaicls);
        }

        #endregion
        /// <summary>
        /// Returns the held reference, so edits through it reach the next parameterless call.
        /// </summary>
        public LORDELIX.DALCLS.Entity.LoaiCLSMaMay LoaiclsMamay
        {
            get { return objLoaiCLSMaMay; }
            set { objLoaiCLSMaMay = value; }
        }
    }
}
