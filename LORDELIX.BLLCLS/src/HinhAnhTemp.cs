/*
 * Manages HinhAnhTemp rows through one HinhAnhTempAdapter and one held entity. The parameterless
 * Add and Remove send the held entity. The Add overload and Exists work from explicit key values
 * instead.
 */
using System;
using LORDELIX.DALCLS;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;
using System.Data;

namespace LORDELIX.BLLCLS
{
    public class HinhAnhTemp : IController
    {
        /// <summary>
        /// Protected, so derived classes reach the same adapter and entity as the base methods.
        /// </summary>
        protected HinhAnhTempAdapter objHinhAnhTempAdapter = new HinhAnhTempAdapter();
        protected LORDELIX.DALCLS.Entity.HinhAnhTemp objHinhAnhTemp = new LORDELIX.DALCLS.Entity.HinhAnhTemp();

        #region IController Members

        public void Add()
        {
            objHinhAnhTempAdapter.Insert(objHinhAnhTemp);
        }
        /// <summary>
        /// Builds the row from its arguments. The held objHinhAnhTemp is not used.
        /// </summary>
        public void Add(string mabn, string makb, string macls, DateTime ngaykcb, string madv, string maphong, string tenmay)
        {
            objHinhAnhTempAdapter.Insert(mabn, makb, macls, ngaykcb, madv, maphong, tenmay);
        }
        /// <summary>
        /// Deletes by whatever entity is held at the time. Set hinhanhtemp first, or the new object
        /// created with the instance is sent.
        /// </summary>
        public void Remove()
        {
            objHinhAnhTempAdapter.Delete(objHinhAnhTemp);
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
        /// Checks on madv, maphong and tenmay only. The patient-related arguments of the Add
        /// overload are not part of this check.
        /// </summary>
        public bool Exists(string madv, string maphong, string tenmay)
        {
            return objHinhAnhTempAdapter.Exists(madv, maphong, tenmay);
        }
        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// The setter swaps the entity that Add and Remove send next.
        /// </summary>
        public LORDELIX.DALCLS.Entity.HinhAnhTemp hinhanhtemp
        {
            get { return objHinhAnhTemp; }
            set { objHinhAnhTemp = value; }
        }
        #endregion
    }
}
