/*
 * Manages LichTruc rows through a LichTrucAdapter built from a loai value and an open
 * NpgsqlConnection. The parameterless Add, Update and Remove send the held entity. The Update and
 * Remove overloads with arguments act on madv, maphong and tenmay, using a second connection
 * passed per call.
 */
using System;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;
using System.Data;
using Npgsql;

namespace LORDELIX.BLLCLS
{
    public class LichTruc : IController
    {
        /// <summary>
        /// Has no initializer. It is set only by the constructor, so every instance carries an
        /// adapter tied to the connection given there.
        /// </summary>
        private LichTrucAdapter objLichTrucAdapter;
        private LORDELIX.DALCLS.Entity.LichTruc objLichTruc = new LORDELIX.DALCLS.Entity.LichTruc();
        /// <summary>
        /// The only constructor, so a connection must exist before any LichTruc is created. The
        /// class passes conn on and does not open or close it.
        /// </summary>
        public LichTruc(int loai, NpgsqlConnection conn) { objLichTrucAdapter = new LichTrucAdapter(loai, conn); }
        public void CreateTable()
        {
            objLichTrucAdapter.CreateTable();
        }
        public void Add()
        {
            objLichTrucAdapter.Insert(objLichTruc);
        }
        public void Remove()
        {
            objLichTrucAdapter.Delete(objLichTruc);
        }
        public void Update()
        {
            objLichTrucAdapter.Update(objLichTruc);
        }
        /// <summary>
        /// connNew goes to the adapter alongside the key values. It is separate from the connection
        /// given to the constructor.
        /// </summary>
        public void Update(string madv, string maphong, string tenmay, NpgsqlConnection connNew)
        {
            objLichTrucAdapter.Update(madv, maphong, tenmay, connNew);
        }
        /// <summary>
        /// Shares its name with the parameterless Remove. This overload works from key values and
        /// connNew, not from the held entity.
        /// </summary>
        public void Remove(string madv, string maphong, string tenmay, NpgsqlConnection connNew)
        {
            objLichTrucAdapter.Delete(madv, maphong, tenmay, connNew);
        }
        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public DataTable GetDataBy(string madv, string maphong, string tenmay)
        {
            return objLichTrucAdapter.GetDataBy(madv, maphong, tenmay);
        }
        /// <summary>
        /// Adds manv to the three keys that GetDataBy uses.
        /// </summary>
        public bool CheckExists(string madv, string maphong, string tenmay, string manv)
        {
            return objLichTrucAdapter.CheckExists(madv, maphong, tenmay, manv);
        }
        /// <summary>
        /// The setter changes what the parameterless Add, Update and Remove send next.
        /// </summary>
        public LORDELIX.DALCLS.Entity.LichTruc lichtruc
        {
            get { return objLichTruc; }
            set { objLichTruc = value; }
        }
    }
}
