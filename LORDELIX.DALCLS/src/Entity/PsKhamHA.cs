/*
 * Holds one record of many string, decimal and date fields plus a byte array, following the same
 * pattern as the other entities. String getters trim trailing white space, setters OR an
 * inequality test into a shared isChanged flag, and SetParameter exports the properties as
 * name/value rows. The only constructor marks the object changed. Several string fields start as
 * empty strings and are null-guarded in their getters. Nine string getters, however, call TrimEnd
 * with no guard, so those fields must be assigned before their getters or SetParameter run.
 */
using System;


namespace LORDELIX.DALCLS.Entity
{
    /// <summary>
    /// BangPsKhamHA - Bảng dùng chứa thông tin về phiếu khám hình ảnh
    /// </summary>
    public class PsKhamHA:IEntity
    {
        #region Field
        private bool isChanged;
        private string mabn;
        private string makb;
        private string maba;
        private string macls;
        private string diung;
        private string divat;
        private string ketquacu;
        private string ketluan;
        private string ketluan_plaintext;
        /// <summary>
        /// Fields initialised to an empty string here, and further down, let a fresh object feed
        /// SetParameter without assigning them first. Their getters still handle a later null
        /// assignment.
        /// </summary>
        private string mota_text = "";
        /// <summary>
        /// Null until assigned, and the getter returns it unchanged, so SetParameter can carry a
        /// null in this row.
        /// </summary>
        private byte[] hinhmau = null;
        private string loidan;
        private string ghichu;
        private string tenmay;
        private string taikhoan;
        private string manv;
        private string madv;
        private string maphong;
        private DateTime ngaycd;
        private DateTime ngayth_yl;
        private decimal dakhoa;
        private string mabl;
        private DateTime ngaykcb;
        private string maphim;
        private decimal soluong=0;
        private decimal lanchup=0;
        private string thangkt;
        private string namkt;
        private string mabt = "";
        private string mamay = "";
        private DateTime thoigiannhanphieu;
        private string manvthuchien = "";
        private string phienban = "";
        private string diadiemthuchien = "";
        private string taikhoan_traketqua = "";
        /// <summary>
        /// The nullable dates start as null, so an unset value stays distinguishable from
        /// DateTime.MinValue, which the plain DateTime fields hold until assigned.
        /// </summary>
        private DateTime? ngaytraketqua = null;
        private DateTime? hentraketqua = null;
        private decimal hinhthuctraketqua = 0;
        private string traketquatructieptai = "";

        #endregion

        #region Constructors
        /// <summary>
        /// Sets isChanged true and leaves every field without an initializer at its default. Mabn,
        /// Makb, Macls, Tenmay, Taikhoan, Manv, Madv, Maphong and Mabl are therefore null and must
        /// be set before being read.
        /// </summary>
        public PsKhamHA()
        {
            isChanged = true;
        }
        #endregion

        #region Accessors

        public bool IsChanged
        {
            get { return isChanged; }
        }

        public string Mabn
        {
            // Reads without a null check. On a new object mabn is null, so this getter throws
            // NullReferenceException, and SetParameter stops there as well.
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
            get { return (maba != null) ? maba.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= maba != value;
                maba = value;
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

        public string Diung
        {
            get { return (diung != null) ? diung.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= diung != value;
                diung = value;
            }
        }

        public string Divat
        {
            get { return (divat != null) ? divat.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= divat != value;
                divat = value;
            }
        }

        public string Ketquacu
        {
            get { return (ketquacu != null) ? ketquacu.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= ketquacu != value;
                ketquacu = value;
            }
        }

        public string Ketluan
        {
            get { return (ketluan != null) ? ketluan.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= ketluan != value;
                ketluan = value;
            }
        }
        public string Ketluan_plaintext
        {
            get { return (ketluan_plaintext != null) ? ketluan_plaintext.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= ketluan_plaintext != value;
                ketluan_plaintext = value;
            }
        }
        /// <summary>
        /// Mô tả text
        /// </summary>
        public string Mota_text
        {
            get { return (mota_text != null) ? mota_text.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= mota_text != value;
                mota_text = value;
            }
        }
        /// <summary>
        /// Hình mẫu
        /// </summary>
        public byte[] Hinhmau
        {
            get { return hinhmau; }
            set
            {
                // Compares array references, not contents. Assigning a new array with identical
                // bytes marks the object changed, while editing the bytes of the stored array in
                // place does not.
                isChanged |= hinhmau != value;
                hinhmau = value;
            }
        }

        public string Loidan
        {
            get { return (loidan != null) ? loidan.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= loidan != value;
                loidan = value;
            }
        }

        public string Ghichu
        {
            get { return (ghichu != null) ? ghichu.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= ghichu != value;
                ghichu = value;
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

        public DateTime Ngaycd
        {
            get { return ngaycd; }
            set
            {
                isChanged |= ngaycd != value;
                ngaycd = value;
            }
        }

        /// <summary>
        /// This property has no row in SetParameter, so its value is not carried in the exported
        /// pairs. Setting a different value still raises isChanged.
        /// </summary>
        public DateTime Ngayth_yl
        {
            get { return ngayth_yl; }
            set
            {
                isChanged |= ngayth_yl != value;
                ngayth_yl = value;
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

        public string Mabl
        {
            get { return mabl.TrimEnd(new char[] { }); }
            set
            {
                isChanged |= mabl != value;
                mabl = value;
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
        /// <summary>
        /// Thời gian nhận phiếu khám cls
        /// </summary>
        public DateTime Thoigiannhanphieu
        {
            // A plain DateTime, so until it is set it holds DateTime.MinValue, and that is the
            // value SetParameter exports.
            get { return thoigiannhanphieu; }
            set
            {
                isChanged |= thoigiannhanphieu != value;
                thoigiannhanphieu = value;
            }
        }

        public string Maphim
        {
            get { return (maphim != null) ? maphim.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= maphim != value;
                maphim = value;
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

        /// <summary>
        /// Starts at the explicit zero from its field initializer. Decimal comparison is by value,
        /// so assigning 0.0 does not mark a change.
        /// </summary>
        public decimal Lanchup
        {
            get { return lanchup; }
            set
            {
                isChanged |= lanchup != value;
                lanchup = value;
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

        public string Mabt
        {
            get { return (mabt != null) ? mabt.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= mabt != value;
                mabt = value;
            }
        }

        public string Mamay
        {
            get { return (mamay != null) ? mamay.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= mamay != value;
                mamay = value;
            }
        }
        public string Manvthuchien
        {
            get { return (manvthuchien != null) ? manvthuchien.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= manvthuchien != value;
                manvthuchien = value;
            }
        }
        public string Phienban
        {
            get { return (phienban != null) ? phienban.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= phienban != value;
                phienban = value;
            }
        }
        public string Diadiemthuchien
        {
            get { return (diadiemthuchien != null) ? diadiemthuchien.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= diadiemthuchien != value;
                diadiemthuchien = value;
            }
        }
        public string Taikhoan_traketqua
        {
            get { return (taikhoan_traketqua != null) ? taikhoan_traketqua.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= taikhoan_traketqua != value;
                taikhoan_traketqua = value;
            }
        }
        public DateTime? Ngaytraketqua
        {
            get { return ngaytraketqua; }
            set
            {
                // Lifted comparison on nullable DateTime: null against null counts as equal, and
                // null against any date counts as a change, in either direction.
                isChanged |= ngaytraketqua != value;
                ngaytraketqua = value;
            }
        }

        public DateTime? Hentraketqua
        {
            get { return hentraketqua; }
            set
            {
                isChanged |= hentraketqua != value;
                hentraketqua = value;
            }
        }
        public decimal Hinhthuctraketqua
        {
            get { return hinhthuctraketqua; }
            set
            {
                isChanged |= hinhthuctraketqua != value;
                hinhthuctraketqua = value;
            }
        }
        public string Traketquatructieptai
        {
            get { return (traketquatructieptai != null) ? traketquatructieptai.TrimEnd(new char[] { }) : string.Empty; }
            set
            {
                isChanged |= traketquatructieptai != value;
                traketquatructieptai = value;
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Returns 38 rows of lowercase name and property value. Row order differs from field
        /// order; for example, mota_text and hinhmau come after mamay. The byte array and the two
        /// nullable dates box to null when unset, so a consumer must accept null values in column
        /// 1.
        /// </summary>
        public object[,] SetParameter()
        {
            // The unguarded getters run while this array is built. An unset Mabn, Makb, Macls,
            // Tenmay, Taikhoan, Manv, Madv, Maphong or Mabl therefore throws here before any row
            // is returned.
            return new object[,]{
		{"mabn"         ,Mabn          },
		{"makb"         ,Makb          },
		{"maba"         ,Maba          },
		{"macls"        ,Macls         },
		{"diung"        ,Diung         },
		{"divat"        ,Divat         },
		{"ketquacu"     ,Ketquacu      },
		{"ketluan"      ,Ketluan       },           
		{"ketluan_plaintext"      ,Ketluan_plaintext       },           
		{"loidan"       ,Loidan        },
		{"ghichu"       ,Ghichu        },
		{"tenmay"       ,Tenmay        },
		{"taikhoan"     ,Taikhoan      },
		{"manv"         ,Manv          },
		{"madv"         ,Madv          },
		{"maphong"      ,Maphong       },
		{"ngaycd"       ,Ngaycd        },
		{"dakhoa"       ,Dakhoa        },
		{"mabl"         ,Mabl          },
		{"ngaykcb"      ,Ngaykcb       },
		{"maphim"       ,Maphim        },
		{"soluong"      ,Soluong       },
		{"lanchup"      ,Lanchup       },
		{"thangkt"      ,Thangkt       },
		{"namkt"        ,Namkt         },
		{"mabt"         ,Mabt          },
		{"mamay"        ,Mamay         },
		{"mota_text"        ,Mota_text },
		{"hinhmau"        ,Hinhmau },          
		{"thoigiannhanphieu",Thoigiannhanphieu},
		{"manvthuchien", Manvthuchien},
		{"phienban", Phienban},
		{"diadiemthuchien", Diadiemthuchien},
		{"taikhoan_traketqua", Taikhoan_traketqua},
		{"ngaytraketqua", Ngaytraketqua},
		{"hentraketqua", Hentraketqua},
		{"hinhthuctraketqua",Hinhthuctraketqua },
		{"traketquatructieptai", Traketquatructieptai}
		                                                         };
        }
        #endregion
    }
}
