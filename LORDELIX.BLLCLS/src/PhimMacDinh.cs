/*
 * Handles PhimMacDinh rows through an adapter built from a mabvbh value, together with a held
 * entity. There are three groups. Schema methods change the table (AddColumnLanChup,
 * CreateColumnLoai, UpdateDefaultLoai, DoiDoRongMaPhim). Queries return tables or values. Write
 * methods either send the held entity or take macls and maphim directly. Several write overloads
 * also pass taikhoan and tenmay.
 */
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;
using System.Data;

namespace LORDELIX.BLLCLS
{
    public class PhimMacDinh : IController
    {
        /// <summary>
        /// Has no initializer. The constructor sets it, so every instance carries an adapter for
        /// the mabvbh it was given.
        /// </summary>
        protected PhimMacDinhAdapter objPhimMacDinhAdapter;
        protected LORDELIX.DALCLS.Entity.PhimMacDinh objPhimMacDinh = new LORDELIX.DALCLS.Entity.PhimMacDinh();

        /// <summary>
        /// The only constructor, so a mabvbh value is required to create an instance.
        /// </summary>
        public PhimMacDinh(string mabvbh)
        {
            objPhimMacDinhAdapter = new PhimMacDinhAdapter(mabvbh);
        }
        public void AddColumnLanChup()
        {
            objPhimMacDinhAdapter.AddColumnLanChup();
        }
        public DataTable GetData()
        {
            return objPhimMacDinhAdapter.GetData();
        }
       
        public DataTable GetData(string loai)
        {
            return objPhimMacDinhAdapter.GetData(loai);
        }
        public void UpdateDefaultLoai()
        {
            objPhimMacDinhAdapter.UpdateDefaultLoai();
        }
        /// <summary>
        /// Pairs with UpdateDefaultLoai and with the loai-aware overloads of GetData, GetDataBy,
        /// Add and Update.
        /// </summary>
        public void CreateColumnLoai()
        {
            objPhimMacDinhAdapter.CreateColumnLoai();
        }
        public DataTable GetDataBy(object filter)
        {
            return objPhimMacDinhAdapter.GetDataBy(filter);
        }
        public DataTable GetDataBy(object value,string loai)
        {
            return objPhimMacDinhAdapter.GetDataBy(value, loai);
        }
        public void DoiDoRongMaPhim() 
        {
            objPhimMacDinhAdapter.DoiDoRongMaPhim();
        }
        /// <summary>
        /// Returns the adapter's decimal for the macls and maphim pair.
        /// </summary>
        public decimal GetLanChup(string macls, string maphim)
        {
            return objPhimMacDinhAdapter.GetLanChup(macls, maphim);
        }
        public string ArrayMaCLS(string macls)
        {
            return objPhimMacDinhAdapter.ArrayMaCLS(macls);
        }
        public void Add()
        {
            objPhimMacDinhAdapter.Insert(objPhimMacDinh);
        }
        /// <summary>
        /// Writes from its arguments. The held phimmacdinh entity is not used.
        /// </summary>
        public void Add(string macls, string maphim, decimal soluong,decimal lanchup, string loai)
        {
            objPhimMacDinhAdapter.Insert(macls, maphim, soluong, lanchup, loai);
        }
        /// <summary>
        /// Unlike the two-string Update overload, this one names the row values directly instead of
        /// taking them from the held entity.
        /// </summary>
        public void Update(string macls, string maphim, decimal soluong,decimal lanchup, string loai, string taikhoan, string tenmay)
        {
            objPhimMacDinhAdapter.Update(macls, maphim, soluong, lanchup, loai, taikhoan, tenmay);
        }
        public void Remove()
        {
            objPhimMacDinhAdapter.Delete(objPhimMacDinh);
        }
        /// <summary>
        /// Deletes the held entity and also passes taikhoan and tenmay. The parameterless Remove
        /// sends the entity alone.
        /// </summary>
        public void Remove(string taikhoan, string tenmay)
        {
            objPhimMacDinhAdapter.Delete(objPhimMacDinh, taikhoan, tenmay);
        }
        public void Remove(string macls, string maphim, string taikhoan, string tenmay)
        {
            objPhimMacDinhAdapter.Delete(macls, maphim, taikhoan, tenmay);
        }

        /// <summary>
        /// Takes no arguments, so which rows it removes is decided entirely by the adapter.
        /// </summary>
        public void DeleteNotExist()
        {
            objPhimMacDinhAdapter.DeleteNotExist();
        }
        public void Update()
        {
            objPhimMacDinhAdapter.Update(objPhimMacDinh);
        }
        /// <summary>
        /// Sends the held entity with taikhoan and tenmay, mirroring the Remove(taikhoan, tenmay)
        /// overload.
        /// </summary>
        public void Update(string taikhoan, string tenmay)
        {
            objPhimMacDinhAdapter.Update(objPhimMacDinh, taikhoan, tenmay);
        }

        /// <summary>
        /// The setter changes what the entity-based Add, Update and Remove overloads send next.
        /// </summary>
        public LORDELIX.DALCLS.Entity.PhimMacDinh phimmacdinh
        {
            get { return objPhimMacDinh; }
            set { objPhimMacDinh = value; }
        }
    }
}
