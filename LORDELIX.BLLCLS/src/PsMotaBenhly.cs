/*
 * Passes calls to a PsMotaBenhlyAdapter and returns its results unchanged. Unlike the two
 * controllers above, the adapter is made by a field initializer with no argument. So the class has
 * only the default constructor and needs no input to be built. A PsMotaBenhly entity held in a
 * field is filled or replaced through the psmotabenhly property. Add and Update send it to the
 * adapter's Insert and Update.
 */
using System;
using System.Data;
using LORDELIX.BLLCLS;
using LORDELIX.DALCLS.Entity;
using LORDELIX.DALCLS.DataAdapter;


namespace LORDELIX.BLLCLS
{
    public class PsMotaBenhly : IController 
    {
        /// <summary>
        /// Declared above the adapter field, but field initializers run when the object is built,
        /// so the adapter already exists when this is called.
        /// </summary>
        public void DropConstraint(string constraintName)
        {
           
              objPsMotaBenhlyAdapter.DropConstraint(constraintName);
        }

        protected PsMotaBenhlyAdapter objPsMotaBenhlyAdapter=new PsMotaBenhlyAdapter();
        
        protected LORDELIX.DALCLS.Entity.PsMotaBenhly objPsMotaBenhly = new LORDELIX.DALCLS.Entity.PsMotaBenhly();
        public DataTable GetData()
        {
            return objPsMotaBenhlyAdapter.GetData();
        }
        /// <summary>
        /// Returns the adapter's bool for a single mamt key.
        /// </summary>
        public bool Exists(string mamt)
        {
            return objPsMotaBenhlyAdapter.Exists(mamt);
        }
        /// <summary>
        /// This overload narrows the argument-free GetData by mabn, makb, ngaychidinh and macls.
        /// GetSieuAmTim below takes the same four.
        /// </summary>
        public DataTable GetData(string mabn, string makb, DateTime ngaychidinh, string macls)
        {
            return objPsMotaBenhlyAdapter.GetData(mabn, makb, ngaychidinh, macls);
        }
        public DataTable GetSieuAmTim(string mabn, string makb, DateTime ngaychidinh, string macls)
        {
            return objPsMotaBenhlyAdapter.GetSieuAmTim(mabn, makb, ngaychidinh, macls);
        }
        public void Add()
        {
            objPsMotaBenhlyAdapter.Insert(objPsMotaBenhly);
        }
        /// <summary>
        /// Deletes by a column and value pair typed object and does not touch the held entity.
        /// </summary>
        public void Remove(object paraColumn,object paraValue)
        {
            objPsMotaBenhlyAdapter.Delete(paraColumn, paraValue);
        }
        public void Update()
        {
            objPsMotaBenhlyAdapter.Update(objPsMotaBenhly);   
        }
        public DataTable GetMoTaHuyKetQua(DateTime ngaylv, string madv, string maphong, string tenmay)
        {
            return objPsMotaBenhlyAdapter.GetMoTaHuyKetQua(ngaylv, madv, maphong, tenmay);
        }
        public DataTable GetMoTaHuyKetQua4(DateTime ngaylv, string madv, string maphong, string tenmay)
        {
            return objPsMotaBenhlyAdapter.GetMoTaHuyKetQua4(ngaylv, madv, maphong, tenmay);
        }
        /// <summary>
        /// The getter hands out the held reference itself. The setter replaces it without a null
        /// check, and Add and Update use whatever it holds.
        /// </summary>
        public LORDELIX.DALCLS.Entity.PsMotaBenhly psmotabenhly
        {
            get
            {
                return objPsMotaBenhly;
            }
            set
            {
                objPsMotaBenhly = value;
            }
        }
        public void Remove()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

    }
}
