/*
 * Creates the cobas link's table and its two extra columns by passing each call to one
 * PsCoBasAdapter made with the instance. Every method returns nothing and takes no arguments.
 */
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;

namespace LORDELIX.BLLCLS
{
    /// <summary>The cobas analyser link's tables and columns, made at sign-in.</summary>
    public class PsCobas : IController
    {
        private PsCoBasAdapter objPsCoBasAdapter = new PsCoBasAdapter();

        public void CreateTable() { objPsCoBasAdapter.CreateTable(); }
        public void CreateColumnIdCobas() { objPsCoBasAdapter.CreateColumnIdCobas(); }
        public void CreateColumnSoLuong() { objPsCoBasAdapter.CreateColumnSoLuong(); }

        /// <summary>
        /// Of the IController members only GetDataBy reaches the adapter; the other four throw
        /// NotImplementedException.
        /// </summary>
        public void Add() { throw new NotImplementedException(); }
        public void Remove() { throw new NotImplementedException(); }
        public void Update() { throw new NotImplementedException(); }
        public DataTable GetData() { throw new NotImplementedException(); }
        public DataTable GetDataBy(object filter) { return objPsCoBasAdapter.GetDataBy(filter); }
    }
}
