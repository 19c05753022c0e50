/*
 * Reads the accounting months through one ThangKTAdapter made with the instance, passing each call
 * straight on.
 */
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;

namespace LORDELIX.BLLCLS
{
    /// <summary>The accounting months (thangkt).</summary>
    public class ThangKT : IController
    {
        private ThangKTAdapter objThangKTAdapter = new ThangKTAdapter();

        /// <summary>
        /// Returns the adapter's table as given, with no sorting or filtering here.
        /// </summary>
        public DataTable GetThangKT() { return objThangKTAdapter.GetThangKT(); }

        /// <summary>
        /// Only GetDataBy reaches the adapter; the other four throw.
        /// </summary>
        public void Add() { throw new NotImplementedException(); }
        public void Remove() { throw new NotImplementedException(); }
        public void Update() { throw new NotImplementedException(); }
        public DataTable GetData() { throw new NotImplementedException(); }
        public DataTable GetDataBy(object filter) { return objThangKTAdapter.GetDataBy(filter); }
    }
}
