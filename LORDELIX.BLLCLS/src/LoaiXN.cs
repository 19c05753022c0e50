/*
 * Wraps a LoaiXNAdapter. Its one working method is InsertNLS, which takes no arguments.
 */
using System;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;
using System.Data;

namespace LORDELIX.BLLCLS
{
    public class LoaiXN : IController
    {
        private LoaiXNAdapter objLoaiXNAdapter = new LoaiXNAdapter();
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

        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Takes no input, so whatever it inserts is decided entirely by the adapter.
        /// </summary>
        public void InsertNLS()
        {
            objLoaiXNAdapter.InsertNLS();
        }

        #endregion
    }
}
