/*
 * Holds one record as private fields and exposes each field through a property. String getters
 * strip trailing white space and turn null into an empty string. Every setter compares the
 * incoming value with the stored one and ORs the result into the shared isChanged flag, so the
 * flag stays raised once any value differs. SetParameter reads each property back through its
 * getter and pairs it with a lowercase name, giving a two-column object array that a caller can
 * walk row by row. Objects built with the parameterless constructor start out changed. Objects
 * built with the full constructor start out unchanged.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    /// <summary>
    /// BangPsHDXN
    /// </summary>
    public class PsHDXN:IEntity
    {
        #region Field
        /// <summary>
        /// Dirty flag shared by every setter. The parameterless constructor sets it true. Setters
        /// only ever OR into it, and nothing in this class clears it, so once true it stays true
        /// for the life of the object.
        /// </summary>
        private bool isChanged;
        private string sohd;
        private DateTime ngayhd;
        private DateTime ngaylap;
        private string loaixn;
        private string madt;
        private string mabn;
        private string makh;
        private string khochan;
        private string khole;
        private decimal noitru;
        private string madv;
        private string maphong;
        private string mahh;
        private decimal gianhap;
        private decimal quidoi;
        private decimal vat;
        private decimal giavat;
        private decimal ptcong;
        private decimal giaban;
        private decimal ck;
        private string solo;
        private string handung;
        private string visa;
        private decimal soluong;
        private decimal theodon;
        private decimal tientvat;
        private decimal tienvat;
        private decimal tienck;
        private decimal thanhtien;
        private string taikhoan;
        private string tenmay;
        private string cachuong;
        private string soctvp;
        private decimal xoa;
        private DateTime ngayxoa;
        private string thangkt;
        private string namkt;
        private decimal khoaso;
        private decimal thu;
        /// <summary>
        /// The explicit zero equals the decimal default, so an object from the parameterless
        /// constructor reports Loaitoa as 0, the same as every other decimal field.
        /// </summary>
        private decimal loaitoa = 0;
        private string userin;
        #endregion

        #region Constructors
        /// <summary>
        /// Marks a blank object as changed from the start, so IsChanged is true before any property
        /// is assigned. String fields are still null here and read back as empty strings. DateTime
        /// fields stay at DateTime.MinValue.
        /// </summary>
        public PsHDXN()
        {
            isChanged = true;
        }

        /// <summary>
        /// Copies every argument straight into its field without going through the setters. No
        /// comparison happens and isChanged keeps its default of false, so an object loaded this
        /// way reports unchanged until a setter receives a different value.
        /// </summary>
        public PsHDXN(string sohd, DateTime ngayhd, DateTime ngaylap, string loaixn, string madt, string mabn, string makh, string khochan, string khole, decimal noitru, string madv, string maphong, string mahh, decimal gianhap, decimal quidoi, decimal vat, decimal giavat, decimal ptcong, decimal giaban, decimal ck, string solo, string handung, string visa, decimal soluong, decimal theodon, decimal tientvat, decimal tienvat, decimal tienck, decimal thanhtien, string taikhoan, string tenmay, string cachuong, string soctvp, decimal xoa, DateTime ngayxoa, string thangkt, string namkt, decimal khoaso, decimal thu, decimal loaitoa, string userin)
        {
            // Strings are stored exactly as passed, trailing spaces included; trimming happens
            // only later, when a getter reads them.
            this.sohd          = sohd         ;
            this.ngayhd        = ngayhd       ;
            this.ngaylap       = ngaylap      ;
            this.loaixn        = loaixn       ;
            this.madt          = madt         ;
            this.mabn          = mabn         ;
            this.makh          = makh         ;
            this.khochan       = khochan      ;
            this.khole         = khole        ;
            this.noitru        = noitru       ;
            this.madv          = madv         ;
            this.maphong       = maphong      ;
            this.mahh          = mahh         ;
            this.gianhap       = gianhap      ;
            this.quidoi        = quidoi       ;
            this.vat           = vat          ;
            this.giavat        = giavat       ;
            this.ptcong        = ptcong       ;
            this.giaban        = giaban       ;
            this.ck            = ck           ;
            this.solo          = solo         ;
            this.handung       = handung      ;
            this.visa          = visa         ;
            this.soluong       = soluong      ;
            this.theodon       = theodon      ;
            this.tientvat      = tientvat     ;
            this.tienvat       = tienvat      ;
            this.tienck        = tienck       ;
            this.thanhtien     = thanhtien    ;
            this.taikhoan      = taikhoan     ;
            this.tenmay        = tenmay       ;
            this.cachuong      = cachuong     ;
            this.soctvp        = soctvp       ;
            this.xoa           = xoa          ;
            this.ngayxoa       = ngayxoa      ;
            this.thangkt       = thangkt      ;
            this.namkt         = namkt        ;
            this.khoaso        = khoaso       ;
            this.thu           = thu          ;
            this.loaitoa       = loaitoa      ;
            this.userin        = userin       ;
        }
        #endregion

        #region Accessors

        /// <summary>
        /// Read-only view of the dirty flag. With no setter, outside code can only raise it
        /// indirectly, by assigning a different value to a property.
        /// </summary>
        public bool IsChanged
        {
            get { return isChanged; }
        }

        public string Sohd
        {
            // TrimEnd with an empty character array removes trailing white space, and a null field
            // yields string.Empty, so callers never get null. For example, a stored "HD01   "
            // reads back as "HD01".
            get { return (sohd != null) ? sohd.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                // The comparison uses the raw, untrimmed field, not the getter. Storing "HD01"
                // over "HD01   " therefore marks the object changed even though the getter returns
                // "HD01" before and after. Assigning an identical string leaves the flag as it
                // was.
                isChanged |= sohd != value;
                sohd = value;
            }
        }

        public DateTime Ngayhd
        {
            get { return ngayhd; }
            set
            {
                // DateTime equality compares ticks only, so assigning the same instant with a
                // different Kind does not count as a change, although the new Kind is still
                // stored.
                isChanged |= ngayhd != value;
                ngayhd = value;
            }
        }

        public DateTime Ngaylap
        {
            get { return ngaylap; }
            set
            {
                isChanged |= ngaylap != value;
                ngaylap = value;
            }
        }

        public string Loaixn
        {
            get { return (loaixn != null) ? loaixn.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= loaixn != value;
                loaixn = value;
            }
        }

        public string Madt
        {
            get { return (madt != null) ? madt.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= madt != value;
                madt = value;
            }
        }

        public string Mabn
        {
            get { return (mabn != null) ? mabn.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= mabn != value;
                mabn = value;
            }
        }

        public string Makh
        {
            get { return (makh != null) ? makh.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= makh != value;
                makh = value;
            }
        }

        public string Khochan
        {
            get { return (khochan != null) ? khochan.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= khochan != value;
                khochan = value;
            }
        }

        public string Khole
        {
            get { return (khole != null) ? khole.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= khole != value;
                khole = value;
            }
        }

        public decimal Noitru
        {
            get { return noitru; }
            set
            {
                // Decimal comparison is by numeric value, so assigning 1.00 over 1.0 leaves
                // isChanged untouched while the stored value still takes the new scale.
                isChanged |= noitru != value;
                noitru = value;
            }
        }

        public string Madv
        {
            get { return (madv != null) ? madv.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= madv != value;
                madv = value;
            }
        }

        public string Maphong
        {
            get { return (maphong != null) ? maphong.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= maphong != value;
                maphong = value;
            }
        }

        public string Mahh
        {
            get { return (mahh != null) ? mahh.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= mahh != value;
                mahh = value;
            }
        }

        public decimal Gianhap
        {
            get { return gianhap; }
            set
            {
                isChanged |= gianhap != value;
                gianhap = value;
            }
        }

        public decimal Quidoi
        {
            get { return quidoi; }
            set
            {
                isChanged |= quidoi != value;
                quidoi = value;
            }
        }

        public decimal Vat
        {
            get { return vat; }
            set
            {
                isChanged |= vat != value;
                vat = value;
            }
        }

        public decimal Giavat
        {
            get { return giavat; }
            set
            {
                isChanged |= giavat != value;
                giavat = value;
            }
        }

        public decimal Ptcong
        {
            get { return ptcong; }
            set
            {
                isChanged |= ptcong != value;
                ptcong = value;
            }
        }

        public decimal Giaban
        {
            get { return giaban; }
            set
            {
                isChanged |= giaban != value;
                giaban = value;
            }
        }

        public decimal Ck
        {
            get { return ck; }
            set
            {
                isChanged |= ck != value;
                ck = value;
            }
        }

        public string Solo
        {
            get { return (solo != null) ? solo.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= solo != value;
                solo = value;
            }
        }

        public string Handung
        {
            get { return (handung != null) ? handung.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= handung != value;
                handung = value;
            }
        }

        public string Visa
        {
            get { return (visa != null) ? visa.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= visa != value;
                visa = value;
            }
        }

        public decimal Soluong
        {
            get { return soluong; }
            set
            {
                isChanged |= soluong != value;
                soluong = value;
            }
        }

        public decimal Theodon
        {
            get { return theodon; }
            set
            {
                isChanged |= theodon != value;
                theodon = value;
            }
        }

        public decimal Tientvat
        {
            get { return tientvat; }
            set
            {
                isChanged |= tientvat != value;
                tientvat = value;
            }
        }

        public decimal Tienvat
        {
            get { return tienvat; }
            set
            {
                isChanged |= tienvat != value;
                tienvat = value;
            }
        }

        public decimal Tienck
        {
            get { return tienck; }
            set
            {
                isChanged |= tienck != value;
                tienck = value;
            }
        }

        /// <summary>
        /// No property here derives its value from another. Amounts such as Thanhtien, Tienvat or
        /// Tienck hold only what a caller stored, and changing Soluong or Giaban does not update
        /// them.
        /// </summary>
        public decimal Thanhtien
        {
            get { return thanhtien; }
            set
            {
                isChanged |= thanhtien != value;
                thanhtien = value;
            }
        }

        public string Taikhoan
        {
            get { return (taikhoan != null) ? taikhoan.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= taikhoan != value;
                taikhoan = value;
            }
        }

        public string Tenmay
        {
            get { return (tenmay != null) ? tenmay.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= tenmay != value;
                tenmay = value;
            }
        }

        public string Cachuong
        {
            get { return (cachuong != null) ? cachuong.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= cachuong != value;
                cachuong = value;
            }
        }

        public string Soctvp
        {
            get { return (soctvp != null) ? soctvp.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= soctvp != value;
                soctvp = value;
            }
        }

        public decimal Xoa
        {
            get { return xoa; }
            set
            {
                isChanged |= xoa != value;
                xoa = value;
            }
        }

        /// <summary>
        /// When never assigned, this holds DateTime.MinValue, and SetParameter exports that value
        /// like any other date.
        /// </summary>
        public DateTime Ngayxoa
        {
            get { return ngayxoa; }
            set
            {
                isChanged |= ngayxoa != value;
                ngayxoa = value;
            }
        }

        public string Thangkt
        {
            get { return (thangkt != null) ? thangkt.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= thangkt != value;
                thangkt = value;
            }
        }

        public string Namkt
        {
            get { return (namkt != null) ? namkt.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= namkt != value;
                namkt = value;
            }
        }

        public decimal Khoaso
        {
            get { return khoaso; }
            set
            {
                isChanged |= khoaso != value;
                khoaso = value;
            }
        }

        public decimal Thu
        {
            get { return thu; }
            set
            {
                isChanged |= thu != value;
                thu = value;
            }
        }

        public decimal Loaitoa
        {
            get { return loaitoa; }
            set
            {
                isChanged |= loaitoa != value;
                loaitoa = value;
            }
        }

        /// <summary>
        /// Like every string property in this class, it is null-guarded, so an unset value reaches
        /// SetParameter as an empty string rather than null.
        /// </summary>
        public string Userin
        {
            get { return (userin != null) ? userin.TrimEnd(new char[] {}) : string.Empty; }
            set
            {
                isChanged |= userin != value;
                userin = value;
            }
        }

        #endregion

        #region Method
        /// <summary>
        /// Builds a 41-row, two-column array. Column 0 is the lowercase field name and column 1 is
        /// the value read through the matching property, so strings arrive trimmed and non-null
        /// while decimals and DateTimes are boxed. Reading the properties does not touch isChanged.
        /// </summary>
        public object[,] SetParameter()
        {
            // Rows follow the field declaration order, and each of the 41 non-flag fields has
            // exactly one row. A field added to the class needs a row here as well, or its value
            // is left out of the pairs.
            return new object[,]{
		{"sohd"         ,Sohd          },
		{"ngayhd"       ,Ngayhd        },
		{"ngaylap"      ,Ngaylap       },
		{"loaixn"       ,Loaixn        },
		{"madt"         ,Madt          },
		{"mabn"         ,Mabn          },
		{"makh"         ,Makh          },
		{"khochan"      ,Khochan       },
		{"khole"        ,Khole         },
		{"noitru"       ,Noitru        },
		{"madv"         ,Madv          },
		{"maphong"      ,Maphong       },
		{"mahh"         ,Mahh          },
		{"gianhap"      ,Gianhap       },
		{"quidoi"       ,Quidoi        },
		{"vat"          ,Vat           },
		{"giavat"       ,Giavat        },
		{"ptcong"       ,Ptcong        },
		{"giaban"       ,Giaban        },
		{"ck"           ,Ck            },
		{"solo"         ,Solo          },
		{"handung"      ,Handung       },
		{"visa"         ,Visa          },
		{"soluong"      ,Soluong       },
		{"theodon"      ,Theodon       },
		{"tientvat"     ,Tientvat      },
		{"tienvat"      ,Tienvat       },
		{"tienck"       ,Tienck        },
		{"thanhtien"    ,Thanhtien     },
		{"taikhoan"     ,Taikhoan      },
		{"tenmay"       ,Tenmay        },
		{"cachuong"     ,Cachuong      },
		{"soctvp"       ,Soctvp        },
		{"xoa"          ,Xoa           },
		{"ngayxoa"      ,Ngayxoa       },
		{"thangkt"      ,Thangkt       },
		{"namkt"        ,Namkt         },
		{"khoaso"       ,Khoaso        },
		{"thu"          ,Thu           },
		{"loaitoa"      ,Loaitoa       },
		{"userin"       ,Userin        }            };
        }

        #endregion
    }

}
