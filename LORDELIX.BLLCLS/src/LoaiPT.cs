/*
 * Exposes a LoaiPTAdapter through the IController shape; GetDataBy is the member here that reaches
 * the adapter, passing its filter on and returning the table unchanged.
 */
using System;
using System.Data;
using LORDELIX.DALCLS;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.BLLCLS
{
    public class LoaiPT : IController
    {
        protected LoaiPTAdapter objLoaiPTAdapter = new LoaiPTAdapter();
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
        /// filter is typed object, so a value-type key is boxed before the adapter sees it.
        /// </summary>
        public DataTable GetDataBy(object filter)
        {
            return objLoaiPTAdapter.GetDataBy(filter);
        }

        #endregion
    }
}
