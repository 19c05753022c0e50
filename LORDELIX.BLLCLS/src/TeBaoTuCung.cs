/*
 * Passes the pap smear calls to one TeBaoTuCungAdapter made with the instance. CheckTable returns
 * the adapter's bool unchanged.
 */
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;

namespace LORDELIX.BLLCLS
{
    /// <summary>Pap smear results (pstebaotucung).</summary>
    public class TeBaoTuCung : IController
    {
        private TeBaoTuCungAdapter objTeBaoTuCungAdapter = new TeBaoTuCungAdapter();

        /// <summary>Whether the pap smear table exists.</summary>
        public bool CheckTable() { return objTeBaoTuCungAdapter.CheckTable(); }

        /// <summary>
        /// Of the IController members only GetDataBy reaches the adapter; the other four throw
        /// NotImplementedException.
        /// </summary>
        public void Add() { throw new NotImplementedException(); }
        public void Remove() { throw new NotImplementedException(); }
        public void Update() { throw new NotImplementedException(); }
        public DataTable GetData() { throw new NotImplementedException(); }
        public DataTable GetDataBy(object filter) { return objTeBaoTuCungAdapter.GetDataBy(filter); }
    }
}
