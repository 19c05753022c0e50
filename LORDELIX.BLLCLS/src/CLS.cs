/*
 * Serves as the business-layer facade over one DmCLSAdapter: every public method forwards its
 * arguments to the adapter method of the same name and hands back the result unchanged, with no
 * checks, caching or conversion in between. The adapter is built once in the constructor from
 * mabvbh, so every query and update made through one instance goes to that adapter. The instance
 * also holds one DmCLS entity, exposed through cls, which the parameterless Add, Remove and Update
 * write through the adapter; callers fill or replace that entity first and then call one of them.
 */
#undef LESSADONET
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.BLLCLS
{
	public class CLS : IController
	{
        /// <summary>
        /// Set only by the constructor, so all calls on an instance share the adapter built for one
        /// mabvbh value; it is protected, so a derived class can reach it directly.
        /// </summary>
        protected DmCLSAdapter objDmCLSAdapter;
        /// <summary>
        /// Starts as a new empty DmCLS rather than null, so Add, Remove or Update called before cls
        /// is set still hand the adapter an object, just an unfilled one.
        /// </summary>
        protected  DmCLS objDmCLS=new DmCLS();

        /// <summary>
        /// mabvbh is handed to the adapter constructor untouched; this class neither stores nor
        /// checks it, so a null or empty value reaches the adapter as is.
        /// </summary>
        public CLS(string mabvbh)
        {
            objDmCLSAdapter = new DmCLSAdapter(mabvbh);
        }
        public bool CheckDinhSuat(string macls_byt,string tencls)
        {
            return objDmCLSAdapter.CheckDinhSuat(macls_byt, tencls);
        }
        public bool CheckDinhSuatICD(string maicd)
        {
            return objDmCLSAdapter.CheckDinhSuatICD(maicd);
        }
        public decimal GetDinhMuc(string mamay)
        {
            return objDmCLSAdapter.GetDinhMuc(mamay);
        }
        public DataTable GetXetNghiemRoche()
        {
            return objDmCLSAdapter.GetXetNghiemRoche();
        }
        /// <summary>
        /// The DataTable is a reference, so any change the adapter makes to its rows or row states
        /// during the update is visible to the caller afterwards.
        /// </summary>
        public void UpdateRoche(DataTable dt)
        {
            objDmCLSAdapter.UpdateRoche(dt);
        }
        public DataTable GetData()
        {
            return objDmCLSAdapter.GetData();
        }
        public DataTable GetSoPhutThucHienYLenh_TraKetQua(string macls)
        {
            return objDmCLSAdapter.GetSoPhutThucHienYLenh_TraKetQua(macls);
        }
        public bool CheckTeBaoTuCung()
        {
            return objDmCLSAdapter.CheckTeBaoTuCung();
        }
        public bool CheckTT37(string macls)
        {
            return objDmCLSAdapter.CheckTT37(macls);
        }
        public bool CheckDOM()
        {
            return objDmCLSAdapter.CheckDOM();
        }
        public DataTable GetCheck()
        {
            return objDmCLSAdapter.GetCheck();
        }
        public bool CheckCon(string macls)
        {
            return objDmCLSAdapter.CheckCon(macls);
        }
        public bool CheckCLSCon(string macls)
        {
            return objDmCLSAdapter.CheckCLSCon(macls);
        }
        public string GetMaCLSCha(string macls)
        {
            return objDmCLSAdapter.GetMaCLSCha(macls);
        }
        public string GetMaCLSBYT(string macls)
        {
            return objDmCLSAdapter.GetMaCLSBYT(macls);
        }
        public int CountXNCon(string macls)
        {
            return objDmCLSAdapter.CountXNCon(macls);
        }
        public string GetIDRoche(string macls)
        {
            return objDmCLSAdapter.GetIDRoche(macls);
        }
        public string GetMaCLS(string id_roche)
        {
            return objDmCLSAdapter.GetMaCLS(id_roche);
        }
        public bool CheckThucHienTay(string macls)
        {
            return objDmCLSAdapter.CheckThucHienTay(macls);
        }
        public string GetTriSoBT(string macls)
        {
            return objDmCLSAdapter.GetTriSoBT(macls);
        }
        public string GetTenCLS(string macls)
        {
            return objDmCLSAdapter.GetTenCLS(macls);
        }
        public int GetGioiTinh(string macls)
        {
            return objDmCLSAdapter.GetGioiTinh(macls);
        }
        public string GetDVT(string macls)
        {
            return objDmCLSAdapter.GetDVT(macls);
        }
        public DataTable GetMauXN()
        {
            return objDmCLSAdapter.GetMauXN();
        }
        public DataTable GetRoche_MinhDuong()
        {
            return objDmCLSAdapter.GetRoche_MinhDuong();
        }
        public bool CheckRoche(string macls)
        {
            return objDmCLSAdapter.CheckRoche(macls);
        }
        public DataTable GetTenRutGonXN()
        {
            return objDmCLSAdapter.GetTenRutGonXN();
        }
        public void UpdateMau(DataTable dt)
        {
            objDmCLSAdapter.UpdateMau(dt);
        }
        public void UpdateCauHinhMaMayRoche(DataTable dt)
        {
            objDmCLSAdapter.UpdateCauHinhMaMayRoche(dt);
        }
        public void UpdateCauHinhMaMayNV(DataTable dt)
        {
            objDmCLSAdapter.UpdateCauHinhMaMayNV(dt);
        }
        public void UpdateCauHinhLoaiCLSMaMay(DataTable dt)
        {
            objDmCLSAdapter.UpdateCauHinhLoaiCLSMaMay(dt);
        }
        public void UpdateCauHinhMaMayDinhMucTT15(DataTable dt)
        {
            objDmCLSAdapter.UpdateCauHinhMaMayDinhMucTT15(dt);
        }
        public void UpdateCauHinhRoche(DataTable dt)
        {
            objDmCLSAdapter.UpdateCauHinhRoche(dt);
        }
        public void UpdateTenRutGon(DataTable dt)
        {
            objDmCLSAdapter.UpdateTenRutGon(dt);
        }
        public DataTable GetXNParent()
        {
            return objDmCLSAdapter.GetXNParent();
        }
        /// <summary>
        /// column and filter go to the adapter as given; filter is typed object, so a value-type
        /// key is boxed on the way in.
        /// </summary>
        public DataTable GetCLS(string column, object filter,int tt37)
        {
            return objDmCLSAdapter.GetCLS(column, filter, tt37);
        }
        public DataTable GetCLS_HA_CN()
        {
            return objDmCLSAdapter.GetCLS_HA_CN();
        }
        public DataTable GetCLS_HA_CN_LoaiCLSMaMay()
        {
            return objDmCLSAdapter.GetCLS_HA_CN_LoaiCLSMaMay();
        }
        /// <summary>
        /// Both tables share a type and both strings share a type, so the compiler cannot catch a
        /// swapped pair; callers must keep the dtCLS, dtCLSGoc, taikhoan, tenmay order.
        /// </summary>
        public void UpdateTamNgungXN(DataTable dtCLS,DataTable dtCLSGoc,string taikhoan, string tenmay)
        {
            objDmCLSAdapter.UpdateTamNgungXN(dtCLS,dtCLSGoc,taikhoan,tenmay);
        }
        /// <summary>
        /// Takes the same four arguments in the same order as UpdateTamNgungXN, with the same risk
        /// of a silent swap between the two tables.
        /// </summary>
        public void UpdateThucHienTayXN(DataTable dtCLS, DataTable dtCLSGoc, string taikhoan, string tenmay)
        {
            objDmCLSAdapter.UpdateThucHienTayXN(dtCLS,dtCLSGoc, taikhoan,tenmay);
        }
        public DataTable GetXNChild()
        {
            return objDmCLSAdapter.GetXNChild();
        }
        /// <summary>
        /// One of three GetDataBy overloads, chosen by argument count: a single argument always
        /// lands here, even when it is a string.
        /// </summary>
        public DataTable GetDataBy(object filter)
        {
            return objDmCLSAdapter.GetDataBy(filter);
        }

        public string GetMaloai(string macls)
        {
            return objDmCLSAdapter.GetMaloai(macls);
        }

        public string GetMaloaiPT_TT(string macls)
        {
            return objDmCLSAdapter.GetMaloaiPT_TT(macls);
        }

        public string GetLoaiPT_TT(string macls)
        {
            return objDmCLSAdapter.GetLoaiPT_TT(macls);
        }

        public decimal GetDonGiaPT_TT(string maloaipt)
        {
            return objDmCLSAdapter.GetDonGiaPT_TT(maloaipt);
        }

        /// <summary>
        /// Two arguments pick this overload; the first must be a string, and a value-type filter is
        /// boxed.
        /// </summary>
        public DataTable GetDataBy(string column,object filter)
        {
            return objDmCLSAdapter.GetDataBy(column, filter);
        }
        /// <summary>
        /// Unlike GetCLS, filter is a string here, not an object.
        /// </summary>
        public DataTable GetXetNghiemChuaCauHinh(string maloai, string filter, int tt37)
        {
            return objDmCLSAdapter.GetXetNghiemChuaCauHinh(maloai, filter, tt37);
        }

        /// <summary>
        /// The three-argument form adds condition as the third value sent to the adapter.
        /// </summary>
        public DataTable GetDataBy(string column, object filter, string condition)
        {
            return objDmCLSAdapter.GetDataBy(column, filter, condition);
        }
        /// <summary>
        /// The date range is forwarded as given, with no check that tungay comes before denngay;
        /// thangkt and namkt stay strings, so formatting them is the caller's job.
        /// </summary>
        public DataTable GetTheXetNghiem(DateTime tungay, DateTime denngay, string thangkt, string namkt)
        {
            return objDmCLSAdapter.GetTheXetNghiem(tungay, denngay, thangkt, namkt);
        }

        /// <summary>
        /// The setter stores the reference without copying, so later changes to the object the
        /// caller passed in show up in the next Add, Remove or Update; a null value is stored and
        /// sent on as null.
        /// </summary>
        public DmCLS cls
        {
           get 
           {
               return objDmCLS;
            }
            set
            {
              objDmCLS=value;
            }
         }
     
      
        
       
       /// <summary>
       /// Inserts whatever objDmCLS holds at call time; calling it twice with the same entity sends
       /// two inserts, and any duplicate handling lies with the adapter.
       /// </summary>
       public void Add()
       {
           objDmCLSAdapter.Insert(objDmCLS);
       }

       /// <summary>
       /// Deletes using the held entity, so cls must point at the row to delete first; the field is
       /// not cleared afterwards.
       /// </summary>
       public void Remove()
       {
           objDmCLSAdapter.Delete(objDmCLS);
       }

       /// <summary>
       /// Writes the held entity back; the same object stays in place, so a following Add or Remove
       /// sends the same values.
       /// </summary>
       public void Update()
       {
           objDmCLSAdapter.Update(objDmCLS);
       }
        public DataTable GetTamNgungXN()
        {
            return objDmCLSAdapter.GetTamNgungXN();
        }
        public DataTable GetThucHienTayXN()
        {
            return objDmCLSAdapter.GetThucHienTayXN();
        }

       public DataTable GetCauHinhMaMayHA_CN()
       {
           return objDmCLSAdapter.GetCauHinhMaMayHA_CN();
       }
       public DataTable GetCauHinhMaMayXN(string kho)
       {
           return objDmCLSAdapter.GetCauHinhMaMayXN(kho);
       }

       public DataTable GetMaMay(string kho)
       {
           return objDmCLSAdapter.GetMaMay(kho);
       }
       public DataTable GetMaMayNV()
       {
           return objDmCLSAdapter.GetMaMayNV();
       }
       public DataTable GetMaMayDinhMucTT15()
       {
           return objDmCLSAdapter.GetMaMayDinhMucTT15();
       }
       public DataTable GetMaMayXN()
       {
           return objDmCLSAdapter.GetMaMayXN();
       }
        public string GetTenMay(string mamay)
       {
           return objDmCLSAdapter.GetTenMay(mamay);
       }
        public string GetMaMay_Roche(string mamay_roche)
        {
            return objDmCLSAdapter.GetMaMay_Roche(mamay_roche);
        }
        public string GetMaMayCLS(string macls)
       {
           return objDmCLSAdapter.GetMaMayCLS(macls);
       }
        public string GetMaLoaiCLS(string macls)
        {
            return objDmCLSAdapter.GetMaLoaiCLS(macls);
        }
       public string GetMaMayNV(string manv, string maloaicls)
       {
           return objDmCLSAdapter.GetMaMayNV(manv, maloaicls);
       }
       /// <summary>
       /// The whole table goes over by reference; no rows are filtered here, so the adapter
       /// receives added, changed and deleted rows alike.
       /// </summary>
       public void UpdateMaMay(DataTable dt)
       {
           objDmCLSAdapter.UpdateMaMay(dt);
       }
       public bool CheckMaMay(string mamay)
       {
           return objDmCLSAdapter.CheckMaMay(mamay);
       }
    }
}
