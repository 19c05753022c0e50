/*
 * Wraps DuTru data access around one DuTruAdapter and one held DuTru entity. There are two ways to
 * write data. The parameterless Add and Update send whatever entity is currently held. The
 * overloads with arguments send a detail table plus header values and never touch the held entity.
 * The other methods forward a sohd or filter values and return the adapter's result unchanged.
 */
using System;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;
using System.Data;

namespace LORDELIX.BLLCLS
{
    public class DuTru : IController
    {
        private DuTruAdapter objDuTruAdapter = new DuTruAdapter();
        /// <summary>
        /// Starts as a fresh entity. Calling the parameterless Add or Update before assigning dutru
        /// therefore sends this new object to the adapter.
        /// </summary>
        private LORDELIX.DALCLS.Entity.DuTru objDuTru = new LORDELIX.DALCLS.Entity.DuTru();

        public void Add()
        {
            objDuTruAdapter.Insert(objDuTru);
        }
        /// <summary>
        /// Hands the detail rows in dtDuTruCT and the header values to the adapter in one call. The
        /// held objDuTru is neither read nor changed by this path.
        /// </summary>
        public void Add(DataTable dtDuTruCT, string madv, string sohd, DateTime ngaylap, string loaidt, string khocp,
                string thangkt, string namkt, string taikhoan, string tenmay, string ghichu)
        {
            objDuTruAdapter.Insert(dtDuTruCT, madv, sohd, ngaylap, loaidt, khocp, thangkt, namkt, taikhoan, tenmay, ghichu);
        }
        public bool CheckSoHD(string sohd)
        {
            return objDuTruAdapter.CheckSoHD(sohd);
        }
        /// <summary>
        /// The result depends on tenmay, thangkt and loaidt together. The string is returned
        /// exactly as the adapter produced it.
        /// </summary>
        public string GetMaxSoHD(string tenmay, string thangkt, string loaidt)
        {
            return objDuTruAdapter.GetMaxSoHD(tenmay, thangkt, loaidt);
        }
        public void Remove()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public void Update()
        {
            objDuTruAdapter.Update(objDuTru);
        }
        public void Update(DataTable dtDuTruCT, string madv, string sohd, DateTime ngaylap, string loaidt, string khocp, 
                string thangkt, string namkt, string taikhoan, string tenmay, string ghichu)
        {
            objDuTruAdapter.Update(dtDuTruCT, madv, sohd, ngaylap, loaidt, khocp, thangkt, namkt, taikhoan, tenmay, ghichu);
        }
        /// <summary>
        /// Shares its name with the full Update overload but takes only three strings. Overload
        /// resolution picks it by argument count.
        /// </summary>
        public void Update(string sohd, string thangkt, string namkt)
        {
            objDuTruAdapter.Update(sohd, thangkt, namkt);
        }
        public string GetTenDV(string madv)
        {
            return objDuTruAdapter.GetTenDV(madv);
        }
        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Works on the same sohd that GetDaIn reads. GetDaIn returns a decimal, not a bool.
        /// </summary>
        public void UpdateDaIn(string sohd)
        {
            objDuTruAdapter.UpdateDaIn(sohd);
        }
        public decimal GetDaIn(string sohd)
        {
            return objDuTruAdapter.GetDaIn(sohd);
        }
        public DataTable GetTongHopXuat(string makho, DateTime tungay, DateTime denngay, string thangkt, string namkt)
        {
            return objDuTruAdapter.GetTongHopXuat(makho, tungay, denngay, thangkt, namkt);
        }
        /// <summary>
        /// This four-argument overload is the one that reaches the adapter. The one-argument
        /// GetDataBy required by the interface is a separate method.
        /// </summary>
        public DataTable GetDataBy(object filter, string loaidt, string thangkt, string namkt)
        {
            return objDuTruAdapter.GetDataBy(filter, loaidt, thangkt, namkt);
        }
        public decimal GetTrangThai(string sohd)
        {
            return objDuTruAdapter.GetTrangThai(sohd);
        }
        public bool CheckNgayLap(string madv, DateTime ngaylv, string loaidt)
        {
            return objDuTruAdapter.CheckNgayLap(madv, ngaylv, loaidt);
        }
        /// <summary>
        /// Replacing the entity here changes what the parameterless Add and Update send. The getter
        /// returns the held reference, so edits made through it also reach the next such call.
        /// </summary>
        public LORDELIX.DALCLS.Entity.DuTru dutru
        {
            get { return objDuTru; }
            set { objDuTru = value; }
        }
        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

    }
}
