/*
 * Reads test results for a makb and ngaykcb through one KqXetNghiemAdapter. It also exposes a held
 * KqXetNghiem entity through kqxetnghiem.
 */
using System;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;
using System.Data;


namespace LORDELIX.BLLCLS
{
    public class KqXetNghiem : IController
    {
        private KqXetNghiemAdapter objKqXetNghiemAdapter = new KqXetNghiemAdapter();
        /// <summary>
        /// Reachable through kqxetnghiem. No method here sends it to the adapter.
        /// </summary>
        private LORDELIX.DALCLS.Entity.KqXetNghiem objKqXetNghiem = new LORDELIX.DALCLS.Entity.KqXetNghiem();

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
        /// Returns the adapter's table as is. It is filtered by makb and ngaykcb only, with no
        /// mabn.
        /// </summary>
        public DataTable GetData(string makb, DateTime ngaykcb)
        {
            return objKqXetNghiemAdapter.GetData(makb, ngaykcb);
        }
        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns the held reference, so edits through the getter change the kept object.
        /// </summary>
        public LORDELIX.DALCLS.Entity.KqXetNghiem kqxetnghiem
        {
            get { return objKqXetNghiem; }
            set { objKqXetNghiem = value; }
        }
    }
}
