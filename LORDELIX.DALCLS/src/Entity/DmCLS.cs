/*
 * Holds one catalogue entry made of codes, a name, a unit, several prices and numeric settings,
 * and reports through IsChanged whether any setter has altered a field. Each setter ORs a
 * comparison into the flag, so the flag can only go from false to true. The parameterless and
 * single-code constructors start it at true, while the full constructor leaves it false, so
 * freshly loaded values count as unchanged. The string getters trim trailing spaces and, except
 * for Macls, turn null into an empty string.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class DmCLS : IEntity
    {
        private bool isChanged;
        private string macls;
        private string macha;
        private string tencls;
        private string dvt;
        private decimal bhyt;
        private decimal giabh;
        private decimal giadan;
        private decimal giadv;
        private decimal giausd;
        private decimal stt;
        private decimal mau;
        private string mabl;
        private string maloai;
        private string kho;
        private string trisobt;
        private string ketqua;
        /// <summary>
        /// These four start at 0, the same as the decimal default, so an instance made with one of
        /// the short constructors reports 0 until they are set.
        /// </summary>
        private decimal min = 0;
        private decimal max = 0;
        private decimal gioitinh = 0;
        private decimal laybo = 0;
        public DmCLS()
        {
            this.isChanged = true;
        }
        /// <summary>
        /// Sets only the code. All other strings stay null and read back as empty strings, and the
        /// decimals read back as 0.
        /// </summary>
        public DmCLS(string macls)
        {
            this.isChanged = true;
            this.macls = macls;
        }
        /// <summary>
        /// Assigns fields directly instead of through the setters, which is why the flag is not
        /// raised here.
        /// </summary>
        public DmCLS(string macls, string macha, string tencls, string dvt, decimal bhyt, decimal giabh,
                        decimal giadan, decimal giadv, decimal giausd, decimal stt, decimal mau, string mabl,
                        string maloai, string kho, string trisobt, string ketqua, decimal min, decimal max,
                        decimal gioitinh, decimal laybo)
        {
            this.macls = macls;
            this.macha = macha;
            this.tencls = tencls;
            this.dvt = dvt;
            this.bhyt = bhyt;
            this.giabh = giabh;
            this.giadan = giadan;
            this.giadv = giadv;
            this.giausd = giausd;
            this.stt = stt;
            this.mau = mau;
            this.mabl = mabl;
            this.maloai = maloai;
            this.kho = kho;
            this.trisobt = trisobt;
            this.ketqua = ketqua;
            this.min = min;
            this.max = max;
            this.gioitinh = gioitinh;
            this.laybo = laybo;
        }
        public bool IsChanged
        {
            get { return isChanged; }
        }

        public string Macls
        {
            // The only getter in this class without a null check: on an instance built by the
            // parameterless constructor it throws NullReferenceException until Macls is assigned.
            get { return this.macls.TrimEnd(); }
            set
            {
                // The comparison uses the raw stored value, not the trimmed one. If the field
                // holds "X01  " and the trimmed "X01" read from the getter is written back, the
                // two strings differ and the flag turns true.
                isChanged |= this.macls != value;
                this.macls = value;
            }
        }
        public string Macha
        {
            get { return this.macha == null ? string.Empty : this.macha.TrimEnd(); }
            set
            {
                isChanged |= this.macha != value;
                this.macha = value;
            }
        }
        public string Tencls
        {
            get { return this.tencls == null ? string.Empty : this.tencls.TrimEnd(); }
            set
            {
                isChanged |= this.tencls != value;
                this.tencls = value;
            }
        }
        public string Dvt
        {
            get { return this.dvt == null ? string.Empty : this.dvt.TrimEnd(); }
            set
            {
                isChanged |= this.dvt != value;
                this.dvt = value;
            }
        }
        public decimal Bhyt
        {
            get { return this.bhyt; }
            set
            {
                // Decimal inequality compares numeric value and ignores scale. Writing 1.00 over a
                // stored 1.0 leaves the flag as it was, but still replaces the stored value.
                isChanged |= this.bhyt != value;
                this.bhyt = value;
            }
        }
        public decimal Giabh
        {
            get { return this.giabh; }
            set
            {
                isChanged |= this.giabh != value;
                this.giabh = value;
            }
        }
        public decimal Giadan
        {
            get { return this.giadan; }
            set
            {
                isChanged |= this.giadan != value;
                this.giadan = value;
            }
        }
        public decimal Giadv
        {
            get { return this.giadv; }
            set
            {
                isChanged |= this.giadv != value;
                this.giadv = value;
            }
        }
        public decimal Giausd
        {
            get { return this.giausd; }
            set
            {
                isChanged |= this.giausd != value;
                this.giausd = value;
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
        public decimal Mau
        {
            get { return this.mau; }
            set
            {
                isChanged |= this.mau != value;
                this.mau = value;
            }
        }
        public string Mabl
        {
            get { return this.mabl == null ? string.Empty : this.mabl.TrimEnd(); }
            set
            {
                isChanged |= this.mabl != value;
                this.mabl = value;
            }
        }
        public string Maloai
        {
            get { return this.maloai == null ? string.Empty : this.maloai.TrimEnd(); }
            // Null and an empty string are different values to this comparison. Setting "" over a
            // null field raises the flag even though the getter returned "" both before and after.
            set
            {
                isChanged |= this.maloai != value;
                this.maloai = value;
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
        public string Trisobt
        {
            get { return this.trisobt == null ? string.Empty : this.trisobt.TrimEnd(); }
            set
            {
                isChanged |= this.trisobt != value;
                this.trisobt = value;
            }
        }
        public string Ketqua
        {
            get { return this.ketqua == null ? string.Empty : this.ketqua.TrimEnd(); }
            set
            {
                isChanged |= this.ketqua != value;
                this.ketqua = value;
            }
        }
        public decimal Min
        {
            get { return this.min; }
            set
            {
                // Min and Max are stored independently, and neither setter checks one against the
                // other, so a Min above Max is accepted.
                isChanged |= this.min != value;
                this.min = value;
            }
        }
        public decimal Max
        {
            get { return this.max; }
            set
            {
                isChanged |= this.max != value;
                this.max = value;
            }
        }
        public decimal Gioitinh
        {
            get { return this.gioitinh; }
            set
            {
                isChanged |= this.gioitinh != value;
                this.gioitinh = value;
            }
        }
        public decimal Laybo
        {
            get { return this.laybo; }
            set
            {
                isChanged |= this.laybo != value;
                this.laybo = value;
            }
        }
    }
}
