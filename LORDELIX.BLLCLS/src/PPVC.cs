#undef LESSADONET
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.BLLCLS
{
    /// <summary>
    /// Only GetData is implemented; all other IController members always throw.
    /// </summary>
    public class PPVC : IController
    {
        #region Members
        protected PPVCAdapter objPPVCAdapter = new PPVCAdapter();
        #endregion

        #region Methods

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
            return objPPVCAdapter.GetData();
        }

        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
