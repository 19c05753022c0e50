/*
 * Wraps a DmICDAdapter created with the instance, forwarding the read queries and InsertICDChon to
 * it and returning their results as they come. No entity is held, so the adapter is the only state
 * kept between calls.
 */
using System;
using System.Data;

using LORDELIX.DALCLS;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.BLLCLS
{
    public class DmICD:IController
    {
        DmICDAdapter objDmICDAdapter = new DmICDAdapter();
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
            return objDmICDAdapter.GetData();
        }

        /// <summary>
        /// Takes the same manv argument as GetICDChon and returns whatever table the adapter builds
        /// for it.
        /// </summary>
        public DataTable GetICDChon2(string manv)
        {
            return objDmICDAdapter.GetICDChon2(manv);
        }
        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
        public DataTable GetAllNhomICD()
        {
            return objDmICDAdapter.GetAllNhomICD();
        }
        public DataTable GetICD()
        {
            return objDmICDAdapter.GetICD();
        }

        public DataTable GetChuongICD()
        {
            return objDmICDAdapter.GetChuongICD();
        }
        public DataTable GetICDChon(string manv)
        {
            return objDmICDAdapter.GetICDChon(manv);
        }
        /// <summary>
        /// A single manv accompanies the whole table rather than one value per row, and both go to
        /// the adapter together.
        /// </summary>
        public void InsertICDChon(DataTable dt, string manv)
        {
            objDmICDAdapter.InsertICDChon(dt, manv);
        }

    }
}
