/*
 * Business-layer facade over one DmLoaiCLSAdapter built in the constructor from mabvbh, forwarding
 * queries and updates to it unchanged. A DmLoaiCLS entity held by the object is what the
 * parameterless Add, Remove and Update write, so callers set it through loaicls first. The Create
 * methods and the two parameterless update methods take no input here, so what they change is
 * decided wholly by the adapter.
 */
#undef LESSADONET
using System.Data;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS;
using LORDELIX.DALCLS.Entity;


namespace LORDELIX.BLLCLS
{
	public class LoaiCLS : IController
    {
        /// <summary>
        /// Assigned once in the constructor, so every call on an instance uses the adapter for that
        /// mabvbh.
        /// </summary>
        protected DmLoaiCLSAdapter objDmLoaiCLSAdapter;
        /// <summary>
        /// Starts as an empty entity rather than null, so an early Add still passes an object.
        /// </summary>
        protected  DmLoaiCLS objDmLoaiCLS=new DmLoaiCLS();
        public LoaiCLS(string mabvbh)
        {
            objDmLoaiCLSAdapter = new DmLoaiCLSAdapter(mabvbh);
        }
        public DataTable GetData()
        {
            return objDmLoaiCLSAdapter.GetData();
        }
        public DataTable GetDataIn(string madv, string maphong, string tenmay)
        {
            return objDmLoaiCLSAdapter.GetDataIn(madv, maphong, tenmay);
        }
        public DataTable GetDataBy(object filter)
        {
            return objDmLoaiCLSAdapter.GetDataBy(filter);
        }
        public void CreateMRI()
        {
            objDmLoaiCLSAdapter.CreateMRI();
        }
        public void CreateDC()
        {
            objDmLoaiCLSAdapter.CreateDC();
        }
        public void CreateST()
        {
            objDmLoaiCLSAdapter.CreateST();
        }
        public string GetTenLoaiCLS(object filter)
        {
            return objDmLoaiCLSAdapter.GetTenLoaiCLS(filter);
        }
        public string GetLoaiMauBanDau(string maloai)
        {
            return objDmLoaiCLSAdapter.GetLoaiMauBanDau(maloai);
        }
        /// <summary>
        /// All three values are strings and go to the adapter in the order column, dieukien, value;
        /// the compiler cannot catch them being swapped, so callers must keep that order.
        /// </summary>
        public string GetValueColumn(string column, string dieukien, string value)
        {
            return objDmLoaiCLSAdapter.GetValueColumn(column, dieukien, value);
        }
        public DataTable GetDataBy(string column, object filter)
        {
            return objDmLoaiCLSAdapter.GetDataBy(column, filter);
        }
        public void UpdateTenPhieuKetQua(DataTable dt)
        {
            objDmLoaiCLSAdapter.UpdateTenPhieuKetQua(dt);
        }

       
        public DataTable GetKhoCLS()
        {
            return objDmLoaiCLSAdapter.GetKhoCLS();
        }

        /// <summary>
        /// The setter replaces the reference without copying, so the caller's object is the one
        /// later written.
        /// </summary>
        public DmLoaiCLS loaicls
        {
            set {  objDmLoaiCLS=value; }
            get {  return objDmLoaiCLS; }
        }
        public void Add()
        {
            objDmLoaiCLSAdapter.Insert(objDmLoaiCLS);
        }

        public void Remove()
        {
            objDmLoaiCLSAdapter.Delete(objDmLoaiCLS);
        }

        public void Update()
        {
            objDmLoaiCLSAdapter.Update(objDmLoaiCLS);
        }
        public void UpdateKho_DT_DN()
        {
            objDmLoaiCLSAdapter.UpdateKho_DT_DN();
        }
        public void Update_DienGiai_Loai_CN()
        {
            objDmLoaiCLSAdapter.Update_DienGiai_Loai_CN();
        }
        public DataTable GetDataKhoHA_CN()
        {
            return objDmLoaiCLSAdapter.GetDataKhoHA_CN();
        }
    }

}
