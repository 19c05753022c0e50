/*
 * Passes the result-line calls to one PsMotaXNAdapter made with the instance. UpdateNVThucHien
 * takes no arguments and returns nothing.
 */
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;

namespace LORDELIX.BLLCLS
{
    /// <summary>Lab result lines (psmotaxn).</summary>
    public class PsMotaXN : IController
    {
        private PsMotaXNAdapter objPsMotaXNAdapter = new PsMotaXNAdapter();

        public void UpdateNVThucHien() { objPsMotaXNAdapter.UpdateNVThucHien(); }

        /// <summary>
        /// Of the IController members only GetDataBy reaches the adapter; the other four throw
        /// NotImplementedException.
        /// </summary>
        public void Add() { throw new NotImplementedException(); }
        public void Remove() { throw new NotImplementedException(); }
        public void Update() { throw new NotImplementedException(); }
        public DataTable GetData() { throw new NotImplementedException(); }
        public DataTable GetDataBy(object filter) { return objPsMotaXNAdapter.GetDataBy(filter); }
    }
}
