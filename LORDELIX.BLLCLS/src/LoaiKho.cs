/*
 * Reads DmLoaiKhoQL data through one adapter and exposes a held DmLoaiKhoQL entity through
 * loaikho. GetData is the only method that reaches the adapter.
 */
using System;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;
using System.Data;

namespace LORDELIX.BLLCLS
{
    public class LoaiKho : IController
    {
        /// <summary>
        /// Both fields are protected, so derived classes share the same adapter and entity.
        /// </summary>
        protected DmLoaiKhoQLAdapter objDmLoaiKhoQLAdapter = new DmLoaiKhoQLAdapter();
        protected DmLoaiKhoQL objDmLoaiKhoQL = new DmLoaiKhoQL();
        public DataTable GetData()
        {
            return objDmLoaiKhoQLAdapter.GetData();
        }
        /// <summary>
        /// No method here sends this entity to the adapter. It is only stored and returned.
        /// </summary>
        public DmLoaiKhoQL loaikho
        {
            get { return objDmLoaiKhoQL; }
            set { objDmLoaiKhoQL = value; }
        }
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

        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
