/*
 * Business-layer facade over one DmNhanVienAdapter: each working method forwards its arguments and
 * returns the adapter's table, row, string, bool or decimal unchanged. CheckLock, CheckLock1 and
 * CheckLock2 report a second result through a ref string alongside their bool. For the
 * CauHinhKhoaKham settings, AddCauHinhKhoaKhamTuan returns the adapter's decimal, and the weekly
 * update and remove select an entry by a decimal id, while RemoveCauHinhKhoaKham selects one by
 * repeating the manv and four time values. A DmNhanVien entity is also held and exposed through
 * nhanvien.
 */
#undef LESSADONET
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.BLLCLS
{
    public class NhanVien : IController
  {
    #region Members
    /// <summary>
    /// Created with the instance and shared by every call on it.
    /// </summary>
    protected DmNhanVienAdapter objDmNhanVienAdapter = new DmNhanVienAdapter();
    protected DmNhanVien objDmNhanVien = new DmNhanVien();
    #endregion

    #region Constructors
    /// <summary>
    /// Does no work: both fields already get values from their initialisers, so a new instance is
    /// ready to use.
    /// </summary>
    public NhanVien()
    {
    }
     
        public DataTable GetDMNhanVien()
            {
                return objDmNhanVienAdapter.GetDMNhanVien();
            }
        public DataTable GetDMNhanVienTP(string madv)
        {
            return objDmNhanVienAdapter.GetDMNhanVienTP(madv);
        }
        public DataTable GetTaiKhoanHA()
        {
            return objDmNhanVienAdapter.GetTaiKhoanHA();
        }
        /// <summary>
        /// Returns a single DataRow rather than a table; a not-found result is whatever the adapter
        /// returns for that manv.
        /// </summary>
        public DataRow GetNhanVien(string manv)
        {
            return objDmNhanVienAdapter.GetNhanVien(manv);
        }
        public string GetHoTen(string manv)
        {
            return objDmNhanVienAdapter.GetHoTen(manv);
        }
        public string GetMaCCHN(string manv)
        {
            return objDmNhanVienAdapter.GetMaCCHN(manv);
        }
       public string GetHolot(string manv)
       {
           return objDmNhanVienAdapter.GetHolot(manv);
       }
       public string GetTen(string manv)
       {
           return objDmNhanVienAdapter.GetTen(manv);
       }
        /// <summary>
        /// Takes taikhoan where GetTaiKhoan takes manv, so the two look up in opposite directions.
        /// </summary>
        public string GetMaNV(string taikhoan)
        {
            return objDmNhanVienAdapter.GetMaNV(taikhoan);
        }
        public string GetLoaiNhanVien(string manv)
        {
            return objDmNhanVienAdapter.GetLoaiNhanVien(manv);
        }
        public string GetTaiKhoan(string manv)
        {
            return objDmNhanVienAdapter.GetTaiKhoan(manv);
        }
        public void UpdateNhanVienPTTT(DataTable dt)
        {
            objDmNhanVienAdapter.UpdateNhanVienPTTT(dt);
        }
        public DataTable GetNhanVien()
        {
            return objDmNhanVienAdapter.GetNhanVien();
        }
        public DataTable GetNhanVien2()
        {
            return objDmNhanVienAdapter.GetNhanVien2();
        }
        public void UpdateCLS_PTTT(DataTable dt)
        {
            objDmNhanVienAdapter.UpdateCLS_PTTT(dt);
        }
        
       public DataTable GetTT_PT()
       {
           return objDmNhanVienAdapter.GetTT_PT();
       }
       /// <summary>
       /// message is passed by ref, so the caller's variable must be assigned before the call and
       /// afterwards holds whatever the adapter left in it.
       /// </summary>
       public bool CheckLock(string manv, ref string message)
       {
           return objDmNhanVienAdapter.CheckLock(manv, ref message);
       }
       /// <summary>
       /// Same ref contract as CheckLock: the caller's message variable is the adapter's to
       /// overwrite.
       /// </summary>
       public bool CheckLock1(string manv, ref string message)
       {
           return objDmNhanVienAdapter.CheckLock1(manv, ref message);
       }
       /// <summary>
       /// Same ref contract as CheckLock and CheckLock1.
       /// </summary>
       public bool CheckLock2(string manv, ref string message)
       {
           return objDmNhanVienAdapter.CheckLock2(manv, ref message);
       }
       public DataTable GetNhanVienCamThucHien()
       {
           return objDmNhanVienAdapter.GetNhanVienCamThucHien();
       }
        public DataTable GetNhanVienKhoaTuan()
        {
            return objDmNhanVienAdapter.GetNhanVienKhoaTuan();
        }
       public DataTable GetNhanVienCamThucHien_KhoaNgay()
       {
           return objDmNhanVienAdapter.GetNhanVienCamThucHien_KhoaNgay();
       }
       public DataTable GetNhanVienCauHinhKhoa()
       {
            return objDmNhanVienAdapter.GetNhanVienCauHinhKhoa();
       }
        public DataTable GetNhanVienCauHinhKhoaTuan()
        {
            return objDmNhanVienAdapter.GetNhanVienCauHinhKhoaTuan();
        }
       /// <summary>
       /// The time values travel as four separate ints with no range or order check here, so any
       /// values reach the adapter.
       /// </summary>
       public void AddCauHinhKhoaKham(string manv, int tugio, int tuphut, int dengio, int denphut)
       {
           objDmNhanVienAdapter.InsertCauHinhKhoaKham(manv, tugio, tuphut, dengio, denphut);
       }
        /// <summary>
        /// Returns the adapter's decimal to the caller, unlike the void AddCauHinhKhoaKham.
        /// </summary>
        public decimal AddCauHinhKhoaKhamTuan(string manv, decimal thu, int tugio, int tuphut, int dengio, int denphut)
        {
            return objDmNhanVienAdapter.InsertCauHinhKhoaKhamTuan(manv, thu, tugio, tuphut, dengio, denphut);
        }
        /// <summary>
        /// Takes the same values as AddCauHinhKhoaKhamTuan, with id placed in front.
        /// </summary>
        public void UpdateCauHinhKhoaKhamTuan(decimal id, string manv, decimal thu, int tugio, int tuphut, int dengio, int denphut)
        {
            objDmNhanVienAdapter.UpdateCauHinhKhoaKhamTuan(id, manv, thu,tugio, tuphut, dengio, denphut);
        }
       public void UpdateCauHinhKhoaNgay(DataTable dtCauHinh)
       {
           objDmNhanVienAdapter.UpdateCauHinhKhoaNgay(dtCauHinh);
       }
       /// <summary>
       /// Takes no id, so the entry is picked by the same five values AddCauHinhKhoaKham takes,
       /// passed in the same order.
       /// </summary>
       public void RemoveCauHinhKhoaKham(string manv, int tugio, int tuphut, int dengio, int denphut)
       {
           objDmNhanVienAdapter.DeleteCauHinhKhoaKham(manv, tugio, tuphut, dengio, denphut);
       }
        /// <summary>
        /// Picks the entry by id alone, unlike RemoveCauHinhKhoaKham.
        /// </summary>
        public void RemoveCauHinhKhoaKhamTuan(decimal id)
        {
            objDmNhanVienAdapter.DeleteCauHinhKhoaKhamTuan(id);
        }
    #endregion

    #region Properties
    /// <summary>
    /// The setter stores the reference as given, without copying.
    /// </summary>
    public DmNhanVien nhanvien
    {
      get
      {
        return objDmNhanVien;
      }
      set
      {
        objDmNhanVien = value;
      }			
    }
    #endregion

    #region Methods
    			
        public void Add()
        {
            throw new global::System.Exception("The method or operation is not implemented.");
        }

        public void Remove()
        {
            throw new global::System.Exception("The method or operation is not implemented.");
        }

        public void Update()
        {
            throw new global::System.Exception("The method or operation is not implemented.");
        }
            /// <summary>
            /// Overloads the parameterless Update and sends manv and newpass directly, leaving the
            /// held entity untouched.
            /// </summary>
            public void Update(string manv,string newpass)
            {
                 objDmNhanVienAdapter.Update(manv, newpass);
            }
    			public DataTable GetData()
				{
					return objDmNhanVienAdapter.GetData();
				}

   public DataTable GetNhanVienDangLamViec()
                {
                    return objDmNhanVienAdapter.GetNhanVienDangLamViec();
                }
                        public DataTable GetNhanVienThucHien()
        {
            return objDmNhanVienAdapter.GetNhanVienThucHien();
        }
        public DataTable GetNhanVienDocKetQua()
        {
            return objDmNhanVienAdapter.GetNhanVienDocKetQua();
        }
        public DataTable GetNhanVienMaMay()
        {
            return objDmNhanVienAdapter.GetNhanVienMaMay();
        }
    			    
		public DataTable GetDataNotAdmin()
		        {
				return objDmNhanVienAdapter.GetDataNotAdmin();
			}
        /// <summary>
        /// A single string picks this overload; two strings pick GetData(nameColumn, value) below.
        /// </summary>
        public DataTable GetData(string duockham)
		        {
				return objDmNhanVienAdapter.GetData(duockham);
			}
         public DataTable GetDanhSachTruc()
        {
            return objDmNhanVienAdapter.GetDanhSachTruc();
        }

          public DataTable GetThucHienXN(string madv)
        {
            return objDmNhanVienAdapter.GetThucHienXN(madv);
        }

			/// <summary>
			/// A single argument picks this object overload and returns a table; two strings pick
			/// the DataRow form below.
			/// </summary>
			public DataTable GetDataBy(object filter)
				{
					return objDmNhanVienAdapter.GetDataBy(filter);
				}
        
            /// <summary>
            /// The three GetNhanVien overloads differ in what they return: no argument gives a
            /// table, manv alone gives one DataRow, and duockham with madv gives a table.
            /// </summary>
            public DataTable GetNhanVien(string duockham,string madv)
		{
					return objDmNhanVienAdapter.GetNhanVien(duockham,madv);
				}
    
               /// <summary>
               /// password goes to the adapter as given; any comparison happens there, not at this
               /// layer.
               /// </summary>
               public bool CheckPassWord(string manv, string password)
               {
                   return objDmNhanVienAdapter.CheckPassWord(manv, password);
               }
                /// <summary>
                /// With two strings this overload returns a single DataRow, whereas GetData with
                /// the same two strings returns a DataTable, so the method name decides the result
                /// shape.
                /// </summary>
                public DataRow GetDataBy(string nameColumn, string value)
		{
					return objDmNhanVienAdapter.GetDataBy(nameColumn, value);
				}
                
                public DataTable GetData(string nameColumn, string value)
		{
					return objDmNhanVienAdapter.GetData(nameColumn, value);
				}
    
    #endregion
  }
}
