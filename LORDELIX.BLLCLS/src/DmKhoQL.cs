/*
 * Holds one DmKhoQL entity and inserts it through a DmKhoQLAdapter when Add is called; callers
 * fill or replace the entity through Khoql first, because Add reads the field at call time.
 */
using System;
using System.Data;

using LORDELIX.DALCLS;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.BLLCLS
{
    public class DmKhoQL : IController
    {
        DmKhoQLAdapter objDmKhoQLAdapter = new DmKhoQLAdapter();
        /// <summary>
        /// Written with its full namespace because the entity type has the same name as this class,
        /// which would otherwise be picked.
        /// </summary>
        LORDELIX.DALCLS.Entity.DmKhoQL objDmKhoQL = new LORDELIX.DALCLS.Entity.DmKhoQL();
        #region IController Members

        public void Add()
        {
            objDmKhoQLAdapter.Insert(objDmKhoQL);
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

        #endregion

        /// <summary>
        /// The setter keeps the reference as given, null included, and Add sends that same object.
        /// </summary>
        public LORDELIX.DALCLS.Entity.DmKhoQL Khoql
        {
            set { objDmKhoQL = value; }
            get { return objDmKhoQL; }
        }
    }
}
