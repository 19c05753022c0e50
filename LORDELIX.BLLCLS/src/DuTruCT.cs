/*
 * Holds a DuTruCTAdapter and a DuTruCT entity for detail lines. The only adapter call is the
 * four-argument GetDataBy, whose result is returned unchanged.
 */
using System;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;
using System.Data;


namespace LORDELIX.BLLCLS
{
    public class DuTruCT : IController
    {
        DuTruCTAdapter objDuTruCTAdapter = new DuTruCTAdapter();
        /// <summary>
        /// Exposed through dutruct. No method of this class passes it to the adapter.
        /// </summary>
        LORDELIX.DALCLS.Entity.DuTruCT objDuTruCT = new LORDELIX.DALCLS.Entity.DuTruCT();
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
        /// Takes the same filter, loaidt, thangkt and namkt shape as the matching query on the
        /// DuTru class.
        /// </summary>
        public DataTable GetDataBy(object filter, string loaidt, string thangkt, string namkt)
        {
            return objDuTruCTAdapter.GetDataBy(filter, loaidt, thangkt, namkt);
        }
        /// <summary>
        /// The getter returns the held reference, not a copy, so callers edit the same object the
        /// class keeps.
        /// </summary>
        public LORDELIX.DALCLS.Entity.DuTruCT dutruct
        {
            get { return objDuTruCT; }
            set { objDuTruCT = value; }
        }
        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
