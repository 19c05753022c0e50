/*
 * Holds a code, a name, a second code and two decimal settings, and tracks edits through
 * IsChanged. SetParameter gives all five values as name/value pairs in a fixed order, read through
 * the getters.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class DmLoaiCLS : IEntity
    {
        private bool isChanged;
        private string maloai;
        private string tenloai;
        private string kho;
        private decimal stt;
        private decimal phieuyc;
        public DmLoaiCLS()
        {
            this.isChanged = true;
        }
        public DmLoaiCLS(string maloai)
        {
            this.isChanged = true;
            this.maloai = maloai;
        }
        /// <summary>
        /// Stt and Phieuyc are not parameters here, so they stay 0, and SetParameter sends 0 for
        /// both unless they are set afterwards. This constructor also leaves the flag false.
        /// </summary>
        public DmLoaiCLS(string maloai, string tenloai, string kho)
        {
            this.maloai = maloai;
            this.tenloai = tenloai;
            this.kho = kho;
        }
        public bool IsChanged
        {
            get { return isChanged; }
        }

        public string Maloai
        {
            // Maloai must be non-null before SetParameter runs, because this getter calls TrimEnd
            // without a null check and would throw NullReferenceException.
            get { return this.maloai.TrimEnd(); }
            set
            {
                isChanged |= this.maloai != value;
                this.maloai = value;
            }
        }
        public string Tenloai
        {
            get { return this.tenloai == null ? string.Empty : this.tenloai.TrimEnd(); }
            set
            {
                isChanged |= this.tenloai != value;
                this.tenloai = value;
            }
        }
        public string Kho
        {
            get { return this.kho == null ? string.Empty : this.kho.TrimEnd(); }
            set
            {
                isChanged |= this.kho != value;
                this.kho = value;
            }
        }
        public decimal Stt
        {
            get { return this.stt; }
            set
            {
                isChanged |= this.stt != value;
                this.stt = value;
            }
        }
        public decimal Phieuyc
        {
            get { return this.phieuyc; }
            set
            {
                isChanged |= this.phieuyc != value;
                this.phieuyc = value;
            }
        }
        /// <summary>
        /// The values are stored into a new object array, so the pairs hold the values as they were
        /// at this call. Later setter calls do not change an array that has already been returned.
        /// </summary>
        public object[,] SetParameter()
        {
            object[,] myPara = new object[,] {  {"maloai", this.Maloai},
                                                   {"tenloai", this.Tenloai},
												   {"kho", this.Kho},
												   {"stt", this.Stt},
                                                   {"phieuyc", this.Phieuyc}
											   };
            return myPara;
        }
    }
}
