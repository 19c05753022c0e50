/*
 * Holds a small record of code strings, a date, a decimal sequence value and two further text
 * fields, using the same pattern as the other entities. Getters trim trailing white space, setters
 * OR a difference test into isChanged, and SetParameter turns the ten properties into name/value
 * rows. The two filling constructors differ in dirty state: the eight-argument one leaves mota and
 * hinhanh null and marks the object changed, while the ten-argument one fills every field and
 * leaves the object unchanged.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    /// <summary>
    /// BangPsHinhAnh - Bảng chứa hình ảnh kết quả
    /// </summary>
    public class PsHinhAnh:IEntity
    {
        #region Field
        private bool isChanged;
        private string mabn;
        private string makb;
        private string maba;
        private DateTime ngaykcb;
        private string macls;
        private decimal stt;
        private string mota;
        private string hinhanh;
        private string thangkt;
        private string namkt;
        #endregion

        #region Constructors
        public PsHinhAnh()
        {
            isChanged = true;
        }

        /// <summary>
        /// Sets isChanged true, unlike the ten-argument overload. The mota and hinhanh fields stay
        /// null, and their guarded getters read them as empty strings.
        /// </summary>
        public PsHinhAnh(string mabn, string makb, string maba, DateTime ngaykcb, string macls, decimal stt, string thangkt, string namkt)
        {
            isChanged = true;
            this.mabn = mabn;
            this.makb = makb;
            this.maba = maba;
            this.ngaykcb = ngaykcb;
            this.macls = macls;
            this.stt = stt;
            this.thangkt = thangkt;
            this.namkt = namkt;
        }

        /// <summary>
        /// Assigns fields directly without touching isChanged, so the object reports unchanged
        /// until a setter receives a different value.
        /// </summary>
        public PsHinhAnh(string mabn, string makb, string maba, DateTime ngaykcb, string macls, decimal stt, string mota, string hinhanh, string thangkt, string namkt)
        {
            this.mabn = mabn;
            this.makb = makb;
            this.maba = maba;
            this.ngaykcb = ngaykcb;
            this.macls = macls;
            this.stt = stt;
            this.mota = mota;
            this.hinhanh = hinhanh;
            this.thangkt = thangkt;
            this.namkt = namkt;
        }
        #endregion

        #region Accessors

        public bool IsChanged
        {
            get { return isChanged; }
        }

        public string Mabn
        {
            // There is no null check here, unlike Mota and the later getters. The mabn field must
            // be assigned before this is read, or TrimEnd throws NullReferenceException. The same
            // holds for Makb, Maba and Macls.
            get { return mabn.TrimEnd(new char[] { }); }
            set
            {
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
            get { return maba.TrimEnd(new char[] { }); }
            set
            {
                isChanged |= maba != value;
                maba = value;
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

        public string Macls
        {
            get { return macls.TrimEnd(new char[] { }); }
            set
            {
                isChanged |= macls != value;
                macls = value;
            }
        }

        public decimal Stt
        {
            get { return stt; }
            set
            {
                isChanged |= stt != value;
                stt = value;
            }
        }

        public string Mota
        {
            get { return (mota != null) ? mota.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= mota != value;
                mota = value;
            }
        }

        public string Hinhanh
        {
            get { return (hinhanh != null) ? hinhanh.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= hinhanh != value;
                hinhanh = value;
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

        #endregion

        #region Method
        /// <summary>
        /// Returns ten name/value rows in field order. Because it reads Mabn, Makb, Maba and Macls,
        /// calling it on an object from the parameterless constructor throws until those four are
        /// set.
        /// </summary>
        public object[,] SetParameter()
        {
            return new object[,]{
		{"mabn"         ,Mabn          },
		{"makb"         ,Makb          },
		{"maba"         ,Maba          },
		{"ngaykcb"      ,Ngaykcb       },
		{"macls"        ,Macls         },
		{"stt"          ,Stt           },
		{"mota"         ,Mota          },
		{"hinhanh"      ,Hinhanh       },
		{"thangkt"      ,Thangkt       },
		{"namkt"        ,Namkt         }
            };
        }
        #endregion
    }
}
