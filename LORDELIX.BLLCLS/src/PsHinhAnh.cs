/*
 * Reads the images of an imaging result through one PsHinhAnhAdapter made with the instance.
 * Either it passes six separate filters or it passes one object filter.
 */
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;

namespace LORDELIX.BLLCLS
{
    /// <summary>The images kept with an imaging result (pshinhanh).</summary>
    public class PsHinhAnh : IController
    {
        private PsHinhAnhAdapter objPsHinhAnhAdapter = new PsHinhAnhAdapter();

        /// <summary>
        /// mabn, makb, ngaykcb, macls, thangkt and namkt reach the adapter unchanged and in this
        /// order.
        /// </summary>
        public DataTable GetDataBy(string mabn, string makb, DateTime ngaykcb, string macls, string thangkt, string namkt)
        {
            return objPsHinhAnhAdapter.GetDataBy(mabn, makb, ngaykcb, macls, thangkt, namkt);
        }

        /// <summary>
        /// Add, Remove, Update and GetData throw NotImplementedException, so reads go through the
        /// GetDataBy overloads.
        /// </summary>
        public void Add() { throw new NotImplementedException(); }
        public void Remove() { throw new NotImplementedException(); }
        public void Update() { throw new NotImplementedException(); }
        public DataTable GetData() { throw new NotImplementedException(); }
        public DataTable GetDataBy(object filter) { return objPsHinhAnhAdapter.GetDataBy(filter); }
    }
}
