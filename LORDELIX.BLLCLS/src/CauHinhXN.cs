/*
 * Wraps a CauHinhXNAdapter that is bound to the mabvbh code given at construction, and passes most
 * calls straight through to it. The same mabvbh is kept so that DeleteFunction can build a
 * LISConfig for that code. Some methods change the schema (CreateTable, CreateTableViSinh).
 * Parallel "37" variants (Exists37, GetChuaCauHinhXN37, CheckMaCLS37, and the tt37 argument to
 * Update) sit beside the plain forms.
 */
using System;
using LORDELIX.DALCLS.DataAdapter;
using OTH.Adapter.Common;
using System.Data;
using LORDELIX.DALCLS.Entity;
using LORDELIX.BLLCLS.Classes;
using OTH.Entity.Common;

namespace LORDELIX.BLLCLS
{
    public class CauHinhXN : IController
    {
        public void DeleteFunction()
        {
            // A new LISConfig is built on every call from the mabvbh stored by the constructor.
            LORDELIX.BLLCLS.Classes.LISConfig _lisconfig = new LORDELIX.BLLCLS.Classes.LISConfig(mabvbh);
            bool _kind = false;
            // Asks HisPrivateCode whether the HIS_LIS private code applies; if that call throws,
            // CheckLIS on the local config is used instead.
            try
            {
                _kind = HisPrivateCode.MabvIsUsePrivateCodeBy(PrivateCodeKind.HIS_LIS);
            }
            catch
            {
                _kind = _lisconfig.CheckLIS();
            }
            // The adapter receives the result of a new CheckLIS call on the config built above.
            objCauHinhXNAdapter.DeleteFunction(_lisconfig.CheckLIS());
        }

        public bool CheckMaCLS37()
        {
            return objCauHinhXNAdapter.CheckMaCLS37();
        }

        public void CreateTableViSinh()
        {
            objCauHinhXNAdapter.CreateTableViSinh();
        }

        #region Khai báo
        /// <summary>
        /// Assigned only in the constructor; the only constructor requires mabvbh, so every
        /// instance has an adapter before any method runs.
        /// </summary>
        private CauHinhXNAdapter objCauHinhXNAdapter ;
        private LORDELIX.DALCLS.Entity.CauHinhXN objCauHinhXN = new LORDELIX.DALCLS.Entity.CauHinhXN();
        /// <summary>
        /// Field initialisers run first, so this starts empty and is then overwritten in the
        /// constructor with the caller's code.
        /// </summary>
        private string mabvbh = "";
        #endregion

        #region Constructor
        public CauHinhXN(string mabvbh)
        {
            this.mabvbh = mabvbh;
            objCauHinhXNAdapter = new CauHinhXNAdapter(mabvbh);
        }
        #endregion

        #region IController Members

        public void Add()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public string Exists(string macls, string maloai)
        {
            // Returns the adapter's string rather than a bool; Exists37 follows the same pattern
            // with macls37.
            return objCauHinhXNAdapter.Exists(macls, maloai);
        }
        public string Exists37(string macls37, string maloai)
        {
            return objCauHinhXNAdapter.Exists37(macls37, maloai);
        }

        public bool ExistsSTT(string maloai, int thutu)
        {
            // Checks a (maloai, thutu) position; AddKhac takes the same pair, so callers can test
            // a slot before adding to it.
            return objCauHinhXNAdapter.ExistsSTT(maloai, thutu);
        }

        public void InsertCauHinhViSinh()
        {
            objCauHinhXNAdapter.InsertCauHinhViSinh();
        }
        public DataTable GetCauHinhViSinh()
        {
            return objCauHinhXNAdapter.GetCauHinhViSinh();
        }
        public void Add(string maloai, int soluong)
        {
            objCauHinhXNAdapter.Insert(maloai, soluong);
        }

        public void AddKhac(string maloai, int thutu)
        {
            objCauHinhXNAdapter.AddKhac(maloai, thutu);
        }

        public void Remove()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Update()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Update(string maloai)
        {
            objCauHinhXNAdapter.Update(maloai);
        }
        public void Update(DataTable dt, int tt37)
        {
            // The table and tt37 go to the adapter as given; the overload below also sends a
            // dtViSinh table.
            objCauHinhXNAdapter.Update(dt, tt37);
        }
        public void Update(DataTable dt, DataTable dtViSinh, int tt37)
        {
            objCauHinhXNAdapter.Update(dt, dtViSinh, tt37);
        }

        public void CreateTable(int nHH, int nSH, int nNT, int nCM, int nVS, int nND)
        {
            // All six counts are ints passed by position, so swapping two of them still compiles
            // but sends values to the wrong place.
            objCauHinhXNAdapter.CreateTable(nHH, nSH, nNT, nCM, nVS, nND);
        }
        public DataTable GetChuaCauHinhXN(string maloai)
        {
            return objCauHinhXNAdapter.GetChuaCauHinhXN(maloai);
        }
        public DataTable GetChuaCauHinhXN37(string maloai)
        {
            return objCauHinhXNAdapter.GetChuaCauHinhXN37(maloai);
        }
        public DataTable GetData()
        {
            return objCauHinhXNAdapter.GetData();
        }

        public DataTable GetDataBy(object filter)
        {
            return objCauHinhXNAdapter.GetDataBy(filter);
        }

        #endregion
    }
}
