/*
 * Holds one record of string codes and text fields, a byte array and two decimals, and tracks
 * edits through IsChanged. The parameterless and eleven-argument constructors start the flag at
 * true, the eighteen-argument one leaves it false, and setters can only raise it. Nine string
 * getters call TrimEnd directly and need their fields set first; the other six fall back to empty
 * strings.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class DmNhanVien : IEntity
    {
        private bool isChanged;
        private string manv;
        private string holot;
        private string ten;
        private string taikhoan;
        private string matkhau;
        private string diachi;
        private string dienthoainb;
        private string mobile;
        private string dienthoair;
        private string email;
        /// <summary>
        /// Stored as the same array reference the caller supplied, and the getter hands out that
        /// reference, so code that edits the returned array edits this record's data.
        /// </summary>
        private byte[] chuky;
        private string loai;
        private string macv;
        private string matd;
        private string mack;
        private string madv;
        private decimal icd;
        private decimal trangthai;
        /// <summary>
        /// Leaves every field null or 0, so the getters without a null fallback throw until their
        /// properties are assigned.
        /// </summary>
        public DmNhanVien()
        {
            this.isChanged = true;
        }
        /// <summary>
        /// Fills every field that the getters read without a null check. It leaves the six text
        /// fields that have a fallback, plus chuky, null, so those getters return empty strings and
        /// Chuky returns null.
        /// </summary>
        public DmNhanVien(string manv, string holot, string ten, string taikhoan, string loai, string macv, string matd, string mack, string madv, decimal icd, decimal trangthai)
        {
            this.isChanged = true;
            this.manv = manv;
            this.holot = holot;
            this.ten = ten;
            this.taikhoan = taikhoan;
            this.loai = loai;
            this.macv = macv;
            this.matd = matd;
            this.mack = mack;
            this.madv = madv;
            this.icd = icd;
            this.trangthai = trangthai;
        }
        /// <summary>
        /// Assigns all eighteen fields directly, bypassing the setters, so the flag stays false for
        /// a record built from stored values.
        /// </summary>
        public DmNhanVien(string manv, string holot, string ten, string taikhoan, string matkhau, string diachi,
                            string dienthoainb, string mobile, string dienthoair, string email, byte[] chuky, string loai,
                            string macv, string matd, string mack, string madv, decimal icd, decimal trangthai)
        {
            this.manv = manv;
            this.holot = holot;
            this.ten = ten;
            this.taikhoan = taikhoan;
            this.matkhau = matkhau;
            this.diachi = diachi;
            this.dienthoainb = dienthoainb;
            this.mobile = mobile;
            this.dienthoair = dienthoair;
            this.email = email;
            this.chuky = chuky;
            this.loai = loai;
            this.macv = macv;
            this.matd = matd;
            this.mack = mack;
            this.madv = madv;
            this.icd = icd;
            this.trangthai = trangthai;
        }
        public bool IsChanged
        {
            get { return isChanged; }
        }

        public string Manv
        {
            // Throws NullReferenceException when manv is null, as after the parameterless
            // constructor; the same holds for each getter without an empty-string fallback.
            get { return this.manv.TrimEnd(); }
            set
            {
                isChanged |= this.manv != value;
                this.manv = value;
            }
        }
        public string Holot
        {
            get { return this.holot.TrimEnd(); }
            set
            {
                isChanged |= this.holot != value;
                this.holot = value;
            }
        }
        public string Ten
        {
            get { return this.ten.TrimEnd(); }
            set
            {
                isChanged |= this.ten != value;
                this.ten = value;
            }
        }
        public string Taikhoan
        {
            get { return this.taikhoan.TrimEnd(); }
            set
            {
                isChanged |= this.taikhoan != value;
                this.taikhoan = value;
            }
        }
        public string Matkhau
        {
            get { return this.matkhau == null ? string.Empty : this.matkhau.TrimEnd(); }
            set
            {
                // Compares against the raw field: with "abc " stored, writing back the trimmed
                // "abc" that the getter returned counts as a change.
                isChanged |= this.matkhau != value;
                this.matkhau = value;
            }
        }
        public string Diachi
        {
            get { return this.diachi == null ? string.Empty : this.diachi.TrimEnd(); }
            set
            {
                isChanged |= this.diachi != value;
                this.diachi = value;
            }
        }
        public string Dienthoainb
        {
            get { return this.dienthoainb == null ? string.Empty : this.dienthoainb.TrimEnd(); }
            set
            {
                isChanged |= this.dienthoainb != value;
                this.dienthoainb = value;
            }
        }
        public string Mobile
        {
            get { return this.mobile == null ? string.Empty : this.mobile.TrimEnd(); }
            set
            {
                isChanged |= this.mobile != value;
                this.mobile = value;
            }
        }
        public string Dienthoair
        {
            get { return this.dienthoair == null ? string.Empty : this.dienthoair.TrimEnd(); }
            set
            {
                isChanged |= this.dienthoair != value;
                this.dienthoair = value;
            }
        }
        public string Email
        {
            get { return this.email == null ? string.Empty : this.email.TrimEnd(); }
            set
            {
                isChanged |= this.email != value;
                this.email = value;
            }
        }
        public byte[] Chuky
        {
            get { return this.chuky; }
            set
            {
                // For arrays, != compares references, not contents. Assigning a new array with
                // identical bytes raises the flag, while changing bytes inside the current array
                // through the getter leaves it false.
                isChanged |= this.chuky != value;
                this.chuky = value;
            }
        }
        public string Loai
        {
            get { return this.loai.TrimEnd(); }
            set
            {
                isChanged |= this.loai != value;
                this.loai = value;
            }
        }
        public string Macv
        {
            get { return this.macv.TrimEnd(); }
            set
            {
                isChanged |= this.macv != value;
                this.macv = value;
            }
        }
        public string Matd
        {
            get { return this.matd.TrimEnd(); }
            set
            {
                isChanged |= this.matd != value;
                this.matd = value;
            }
        }
        public string Mack
        {
            get { return this.mack.TrimEnd(); }
            set
            {
                isChanged |= this.mack != value;
                this.mack = value;
            }
        }
        public string Madv
        {
            get { return this.madv.TrimEnd(); }
            set
            {
                isChanged |= this.madv != value;
                this.madv = value;
            }
        }
        public decimal Icd
        {
            get { return this.icd; }
            set
            {
                // Decimal comparison ignores scale, so 1 and 1.0 are equal here and do not raise
                // the flag.
                isChanged |= this.icd != value;
                this.icd = value;
            }
        }
        public decimal Trangthai
        {
            get { return this.trangthai; }
            set
            {
                isChanged |= this.trangthai != value;
                this.trangthai = value;
            }
        }
    }
}
