/*
 * Holds one record made of a code, a name, four more strings and several decimal amounts, and
 * tracks edits through IsChanged. The parameterless and two-argument constructors start the flag
 * at true, and the eleven-argument one leaves it false. Setters can only raise the flag, and
 * unlike some other entities this one has no SetParameter, so its values are read only through the
 * properties.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class DmDoiTuong : IEntity
    {
        private bool isChanged;
        private string madt;
        private string tendt;
        private decimal tienck;
        private decimal tienckdv;
        private string kcngoai;
        private string klngoai;
        private string kcnoi;
        private string klnoi;
        private decimal bhyt;
        private decimal cothe;
        private decimal tienskb;
        public DmDoiTuong()
        {
            this.isChanged = true;
        }
        /// <summary>
        /// Leaves the four strings other than code and name null, which their getters turn into
        /// empty strings, and leaves all decimals at 0.
        /// </summary>
        public DmDoiTuong(string madt, string tendt)
        {
            this.isChanged = true;
            this.madt = madt;
            this.tendt = tendt;
        }
        /// <summary>
        /// Writes fields directly instead of through the setters, so the flag stays false. A record
        /// built from stored values reports no change until a setter receives a different value.
        /// </summary>
        public DmDoiTuong(string madt, string tendt, decimal tienck, decimal tienckdv, string kcngoai,
                            string klngoai, string kcnoi, string klnoi, decimal bhyt, decimal cothe, decimal tienskb)
        {
            this.madt = madt;
            this.tendt = tendt;
            this.tienck = tienck;
            this.tienckdv = tienckdv;
            this.kcngoai = kcngoai;
            this.klngoai = klngoai;
            this.kcnoi = kcnoi;
            this.klnoi = klnoi;
            this.bhyt = bhyt;
            this.cothe = cothe;
            this.tienskb = tienskb;
        }

        public bool IsChanged
        {
            get { return isChanged; }
        }

        public string Madt
        {
            // Unlike the four optional strings, Madt and Tendt have no null fallback. Reading
            // either before it is set, as after the parameterless constructor, throws
            // NullReferenceException.
            get { return this.madt.TrimEnd(); }
            set
            {
                isChanged |= this.madt != value;
                this.madt = value;
            }
        }
        public string Tendt
        {
            get { return this.tendt.TrimEnd(); }
            set
            {
                isChanged |= this.tendt != value;
                this.tendt = value;
            }
        }
        public decimal Tienck
        {
            get { return this.tienck; }
            set
            {
                // Decimal comparison ignores trailing zeros, so 5.0 and 5.00 count as equal and do
                // not raise the flag.
                isChanged |= this.tienck != value;
                this.tienck = value;
            }
        }
        public decimal Tienckdv
        {
            get { return this.tienckdv; }
            set
            {
                isChanged |= this.tienckdv != value;
                this.tienckdv = value;
            }
        }
        public string Kcngoai
        {
            get { return this.kcngoai == null ? string.Empty : this.kcngoai.TrimEnd(); }
            set
            {
                // A null field and an empty value are unequal here, so writing the empty string
                // the getter just returned back into a null field marks the record changed.
                isChanged |= this.kcngoai != value;
                this.kcngoai = value;
            }
        }
        public string Klngoai
        {
            get { return this.klngoai == null ? string.Empty : this.klngoai.TrimEnd(); }
            set
            {
                isChanged |= this.klngoai != value;
                this.klngoai = value;
            }
        }
        public string Kcnoi
        {
            get { return this.kcnoi == null ? string.Empty : this.kcnoi.TrimEnd(); }
            set
            {
                isChanged |= this.kcnoi != value;
                this.kcnoi = value;
            }
        }
        public string Klnoi
        {
            get { return this.klnoi == null ? string.Empty : this.klnoi.TrimEnd(); }
            set
            {
                isChanged |= this.klnoi != value;
                this.klnoi = value;
            }
        }
        public decimal Bhyt
        {
            get { return this.bhyt; }
            set
            {
                isChanged |= this.bhyt != value;
                this.bhyt = value;
            }
        }
        public decimal Cothe
        {
            get { return this.cothe; }
            set
            {
                isChanged |= this.cothe != value;
                this.cothe = value;
            }
        }
        public decimal Tienskb
        {
            get { return this.tienskb; }
            set
            {
                isChanged |= this.tienskb != value;
                this.tienskb = value;
            }
        }
    }
}
