/*
 * Holds one test-visit record (patient, visit, record number, workstation, account, staff,
 * service, room, test and visit dates, accounting month and year, and ordering and performing
 * staff) and gives it as named SQL parameters. String getters trim trailing white space; some
 * guard against null and others do not. Every setter ORs a difference test into isChanged.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    /// <summary>
    /// BangPsKhamXN
    /// </summary>
    public class PsKhamXN:IEntity
    {
        #region Field
        /// <summary>
        /// Each constructor sets this true, and setters only OR into it, so IsChanged is true for
        /// every instance.
        /// </summary>
        private bool isChanged;
        private string mabn;
        private string makb;
        private string maba;
        private string tenmay;
        private string taikhoan;
        private string manv;
        private string madv;
        private string maphong;
        private DateTime ngayxn;
        private decimal dakhoa;
        private DateTime ngaykcb;
        private string thangkt;
        private string namkt;
        private string bschidinh;
        #endregion

        #region Constructors
        public PsKhamXN()
        {
            isChanged = true;
        }

        /// <summary>
        /// Leaves maba null, which Maba reads as "", and manv_nguoithuchien at its "" initializer.
        /// </summary>
        public PsKhamXN(string mabn, string makb, string tenmay, string taikhoan, string manv, string madv, string maphong, DateTime ngayxn, decimal dakhoa, DateTime ngaykcb, string thangkt, string namkt, string bschidinh)
        {
            isChanged = true;
            this.mabn = mabn;
            this.makb = makb;
            this.tenmay = tenmay;
            this.taikhoan = taikhoan;
            this.manv = manv;
            this.madv = madv;
            this.maphong = maphong;
            this.ngayxn = ngayxn;
            this.dakhoa = dakhoa;
            this.ngaykcb = ngaykcb;
            this.thangkt = thangkt;
            this.namkt = namkt;
            this.bschidinh = bschidinh;
        }

        /// <summary>
        /// Same as the constructor above, with maba set as well.
        /// </summary>
        public PsKhamXN(string mabn, string makb, string maba, string tenmay, string taikhoan, string manv, string madv, string maphong, DateTime ngayxn, decimal dakhoa, DateTime ngaykcb, string thangkt, string namkt, string bschidinh)
        {
            isChanged = true;
            this.mabn = mabn;
            this.makb = makb;
            this.maba = maba;
            this.tenmay = tenmay;
            this.taikhoan = taikhoan;
            this.manv = manv;
            this.madv = madv;
            this.maphong = maphong;
            this.ngayxn = ngayxn;
            this.dakhoa = dakhoa;
            this.ngaykcb = ngaykcb;
            this.thangkt = thangkt;
            this.namkt = namkt;
            this.bschidinh = bschidinh;
        }
        #endregion

        #region Accessors

        public bool IsChanged
        {
            get { return isChanged; }
        }

        public string Mabn
        {
            // An empty char array makes TrimEnd strip trailing white space, so "AB  " reads as
            // "AB". The field is dereferenced without a check, so reading throws
            // NullReferenceException while mabn is null, as after the parameterless constructor.
            // Makb, Tenmay, Taikhoan, Manv, Madv and Maphong behave the same way.
            get { return mabn.TrimEnd(new char[] { }); }
            set
            {
                // String != compares contents, so assigning equal text leaves the flag as it was,
                // while different text sets it.
                isChanged |= mabn != value;
                mabn = value;
            }
        }

        public string Makb
        {
            get { return makb.TrimEnd(new char[] { }); }
            set
            {
                isChanged |= makb != value;
                makb = value;
            }
        }

        public string Maba
        {
            // Null-guarded: a null field reads as "" instead of throwing. Thangkt, Namkt,
            // Bschidinh and Manv_nguoithuchien do the same.
            get { return (maba != null) ? maba.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= maba != value;
                maba = value;
            }
        }

        public string Tenmay
        {
            get { return tenmay.TrimEnd(new char[] { }); }
            set
            {
                isChanged |= tenmay != value;
                tenmay = value;
            }
        }

        public string Taikhoan
        {
            get { return taikhoan.TrimEnd(new char[] { }); }
            set
            {
                isChanged |= taikhoan != value;
                taikhoan = value;
            }
        }

        public string Manv
        {
            get { return manv.TrimEnd(new char[] { }); }
            set
            {
                isChanged |= manv != value;
                manv = value;
            }
        }

        public string Madv
        {
            get { return madv.TrimEnd(new char[] { }); }
            set
            {
                isChanged |= madv != value;
                madv = value;
            }
        }

        public string Maphong
        {
            get { return maphong.TrimEnd(new char[] { }); }
            set
            {
                isChanged |= maphong != value;
                maphong = value;
            }
        }

        public DateTime Ngayxn
        {
            get { return ngayxn; }
            set
            {
                // A DateTime field that is never set holds DateTime.MinValue, and SetParameter
                // passes that value.
                isChanged |= ngayxn != value;
                ngayxn = value;
            }
        }

        public decimal Dakhoa
        {
            get { return dakhoa; }
            set
            {
                isChanged |= dakhoa != value;
                dakhoa = value;
            }
        }

        public DateTime Ngaykcb
        {
            get { return ngaykcb; }
            set
            {
                isChanged |= ngaykcb != value;
                ngaykcb = value;
            }
        }

        public string Thangkt
        {
            get { return (thangkt != null) ? thangkt.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= thangkt != value;
                thangkt = value;
            }
        }

        public string Namkt
        {
            get { return (namkt != null) ? namkt.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= namkt != value;
                namkt = value;
            }
        }

        public string Bschidinh
        {
            get { return (bschidinh != null) ? bschidinh.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= bschidinh != value;
                bschidinh = value;
            }
        }
        /// <summary>
        /// Initialized to "", unlike the other string fields, so it reads "" even though no
        /// constructor sets it.
        /// </summary>
        private string manv_nguoithuchien = "";
        public string Manv_nguoithuchien
        {
            get { return (manv_nguoithuchien != null) ? manv_nguoithuchien.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= manv_nguoithuchien != value;
                manv_nguoithuchien = value;
            }
        }
        #endregion

        #region Method
        public object[,] SetParameter()
        {
            // Fifteen pairs, read through the getters, so the strings are trimmed; Ngayxn and
            // Ngaykcb pass as DateTime and Dakhoa as decimal. Building the array throws if mabn,
            // makb, tenmay, taikhoan, manv, madv or maphong is null.
            return new object[,]{
		{"mabn"         ,Mabn          },
		{"makb"         ,Makb          },
		{"maba"         ,Maba          },
		{"tenmay"       ,Tenmay        },
		{"taikhoan"     ,Taikhoan      },
		{"manv"         ,Manv          },
		{"madv"         ,Madv          },
		{"maphong"      ,Maphong       },
		{"ngayxn"       ,Ngayxn        },
		{"dakhoa"       ,Dakhoa        },
		{"ngaykcb"      ,Ngaykcb       },
		{"thangkt"      ,Thangkt       },
		{"namkt"        ,Namkt         },
		{"bschidinh"    ,Bschidinh     },
        {"manv_nguoithuchien"    ,Manv_nguoithuchien     }
            };
        }

        #endregion
    }
}
