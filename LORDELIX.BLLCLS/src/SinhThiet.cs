/*
 * Wraps a SinhThietAdapter built from mabvbh in the constructor, forwarding GetData, GetMaNV and a
 * delete that takes its key values as arguments. No entity is held, so each call carries all the
 * values it needs.
 */
#undef LESSADONET
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.BLLCLS
{
    public class SinhThiet:IController
    {
        protected SinhThietAdapter objSinhThietAdapter;
        public SinhThiet(string mabvbh)
        {
            objSinhThietAdapter = new SinhThietAdapter(mabvbh);
        }
        #region Methods

        public void Add()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Remove()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Overloads the parameterless Remove; all seven values go to the adapter's Delete in the
        /// same order, and since six of them are strings the compiler cannot catch two being
        /// swapped.
        /// </summary>
        public void Remove(string mabn, string makb, string macls, string manv, string tenmay, string module, DateTime ngaykcb)
        {
            objSinhThietAdapter.Delete(mabn, makb, macls, manv, tenmay, module, ngaykcb);
        }
        public void Update()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetData()
        {
            return objSinhThietAdapter.GetData();
        }

        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Uses mabn, makb, macls and ngaykcb as the delete does, without manv, tenmay and module.
        /// </summary>
        public string GetMaNV(string mabn,string makb,string macls,DateTime ngaykcb)
        {
            return objSinhThietAdapter.GetMaNV(mabn, makb, macls, ngaykcb);
        }
        #endregion
    }
}
