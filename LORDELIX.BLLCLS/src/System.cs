/*
 * Reads and edits the system parameters keyed by tents, and creates the LIS views and functions,
 * by passing every call to one SystemAdapter made with the instance. The writes are the
 * five-argument Add, Delete, UpdateTenThamSo and UpdateDienGiai. GetData comes in three forms: the
 * whole table, one row by name, or one value by name and loai. The Create methods each run a
 * single adapter call with no arguments.
 */
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;
using Npgsql;

namespace LORDELIX.BLLCLS
{
    /// <summary>
    /// The system parameters (current.system, by tents) and the LIS interface views and functions.
    /// Inside this namespace the name System means this class: framework types are written global::System.
    /// </summary>
    public class System : IController
    {
        private SystemAdapter objSystemAdapter = new SystemAdapter();

        /// <summary>
        /// These three IController members throw NotImplementedException, while GetData and
        /// GetDataBy below reach the adapter.
        /// </summary>
        public void Add() { throw new NotImplementedException(); }
        public void Remove() { throw new NotImplementedException(); }
        public void Update() { throw new NotImplementedException(); }

        /// <summary>
        /// The five strings reach Insert in the order declared, with no check here that tents is
        /// new.
        /// </summary>
        public void Add(string tents, string diengiai, string giatri, string loai, string module)
        {
            objSystemAdapter.Insert(tents, diengiai, giatri, loai, module);
        }
        public void Delete(string tents)
        {
            objSystemAdapter.Delete(tents);
        }
        /// <summary>
        /// The adapter's bool is returned unchanged; tentsCU is the name looked up and tentsMOI the
        /// name it takes.
        /// </summary>
        public bool UpdateTenThamSo(string tentsCU, string tentsMOI)
        {
            return objSystemAdapter.UpdateTenThamSo(tentsCU, tentsMOI);
        }
        public void UpdateDienGiai(string tents, string diengiai)
        {
            objSystemAdapter.UpdateDienGiai(tents, diengiai);
        }
        public DataTable GetData()
        {
            return objSystemAdapter.GetData();
        }
        /// <summary>
        /// Returns a single DataRow for the parameter name instead of the whole table.
        /// </summary>
        public DataRow GetData(string name)
        {
            return objSystemAdapter.GetData(name);
        }
        /// <summary>
        /// The value comes back as object, so the caller casts it; loai is passed on unchanged.
        /// </summary>
        public object GetData(string name, int loai)
        {
            return objSystemAdapter.GetData(name, loai);
        }
        public DataTable GetDataBy(object filter)
        {
            return objSystemAdapter.GetDataBy(filter);
        }
        /// <summary>
        /// connNew is handed on with tents, so the caller chooses which open Npgsql connection the
        /// read uses.
        /// </summary>
        public string GetSystem(string tents, NpgsqlConnection connNew)
        {
            return objSystemAdapter.GetSystem(tents, connNew);
        }
        public bool CheckThamSo(string tents)
        {
            return objSystemAdapter.CheckThamSo(tents);
        }
        /// <summary>
        /// Both names are passed on as given, so whatever case or schema rules apply are those of
        /// the adapter's query.
        /// </summary>
        public bool CheckColumn(string tableName, string columnName)
        {
            return objSystemAdapter.CheckColumn(tableName, columnName);
        }
        /// <summary>
        /// The time is asked of the adapter rather than taken from the local clock here.
        /// </summary>
        public DateTime GetCurrentDateTime()
        {
            return objSystemAdapter.GetCurrentDateTime();
        }
        public byte[] GetLogoToByte()
        {
            return objSystemAdapter.GetLogoToByte();
        }

        /// <summary>
        /// Each view and function method runs one adapter call and returns nothing. The order in
        /// which a caller runs them is the order in which the adapter creates them.
        /// </summary>
        public void CreateView_ListOrder() { objSystemAdapter.CreateView_ListOrder(); }
        public void CreateView_ListBacSi() { objSystemAdapter.CreateView_ListBacSi(); }
        public void CreateView_ListChanDoan() { objSystemAdapter.CreateView_ListChanDoan(); }
        public void CreateView_ListCLS() { objSystemAdapter.CreateView_ListCLS(); }
        public void CreateView_ListDoiTuong() { objSystemAdapter.CreateView_ListDoiTuong(); }
        public void CreateView_ListKhoa() { objSystemAdapter.CreateView_ListKhoa(); }
        public void CreateView_ListLoaiXN() { objSystemAdapter.CreateView_ListLoaiXN(); }
        public void CreateFuntion_List1() { objSystemAdapter.CreateFuntion_List1(); }
        public void CreateFuntion_List2() { objSystemAdapter.CreateFuntion_List2(); }
        public void CreateFuntion_List3() { objSystemAdapter.CreateFuntion_List3(); }
        public void CreateFuntion_List4() { objSystemAdapter.CreateFuntion_List4(); }
        public void CreateFuntion_List5() { objSystemAdapter.CreateFuntion_List5(); }
        public void CreateFuntion_List6() { objSystemAdapter.CreateFuntion_List6(); }
        public void CreateFuntion_ListOrder1() { objSystemAdapter.CreateFuntion_ListOrder1(); }
        public void CreateFuntion_ListOrder2() { objSystemAdapter.CreateFuntion_ListOrder2(); }
        public void CreateFuntion_ListOrder3() { objSystemAdapter.CreateFuntion_ListOrder3(); }
    }
}
