/*
 * Holds the thangkt/namkt pair with a start date ngaybd and end date ngaykt, and the two Boolean
 * fields dakhoa and ketchuyen. It also holds thang, ghichu and a decimal catchuyen. SetParameter
 * returns all nine as name/value pairs. Each setter ORs into isChanged whether the new value
 * differs from the stored one, and nothing clears the flag.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class ThangKT : IEntity
    {
        /// <summary>
        /// Only the parameterless constructor sets it to true; the nine-argument constructor leaves
        /// it false.
        /// </summary>
        private bool isChanged;

        public ThangKT()
        {
            isChanged = true;
        }

        /// <summary>
        /// Writes the fields directly, bypassing the setters, so an object built here reports
        /// IsChanged false until a setter receives a different value.
        /// </summary>
        public ThangKT(String thangkt, String namkt, DateTime ngaybd, DateTime ngaykt, Boolean dakhoa, String thang, Boolean ketchuyen, String ghichu, Decimal catchuyen)
        {
            this.thangkt = thangkt;
            this.namkt = namkt;
            this.ngaybd = ngaybd;
            this.ngaykt = ngaykt;
            this.dakhoa = dakhoa;
            this.thang = thang;
            this.ketchuyen = ketchuyen;
            this.ghichu = ghichu;
            this.catchuyen = catchuyen;
        }

        public Boolean IsChanged
        {
            get { return isChanged; }
        }

        private String thangkt;
        public String Thangkt
        {
            // Every string getter in this class maps null to "", so SetParameter never yields a
            // null string. A new object, for example, gives "" for thangkt and namkt.
            get { return thangkt != null ? thangkt.TrimEnd() : string.Empty; }
            set { isChanged |= thangkt != value; thangkt = value; }
        }

        private String namkt;
        public String Namkt
        {
            get { return namkt != null ? namkt.TrimEnd() : string.Empty; }
            set { isChanged |= namkt != value; namkt = value; }
        }

        private DateTime ngaybd;
        public DateTime Ngaybd
        {
            get { return ngaybd; }
            // When the parameterless constructor is used, ngaybd and ngaykt stay DateTime.MinValue
            // until set.
            set { isChanged |= ngaybd != value; ngaybd = value; }
        }

        private DateTime ngaykt;
        public DateTime Ngaykt
        {
            get { return ngaykt; }
            set { isChanged |= ngaykt != value; ngaykt = value; }
        }

        private Boolean dakhoa;
        public Boolean Dakhoa
        {
            get { return dakhoa; }
            set { isChanged |= dakhoa != value; dakhoa = value; }
        }

        private String thang;
        public String Thang
        {
            get { return thang != null ? thang.TrimEnd() : string.Empty; }
            set { isChanged |= thang != value; thang = value; }
        }

        private Boolean ketchuyen;
        public Boolean Ketchuyen
        {
            get { return ketchuyen; }
            set { isChanged |= ketchuyen != value; ketchuyen = value; }
        }

        private String ghichu;
        public String Ghichu
        {
            get { return ghichu != null ? ghichu.TrimEnd() : string.Empty; }
            set { isChanged |= ghichu != value; ghichu = value; }
        }

        private Decimal catchuyen = 0;
        public Decimal Catchuyen
        {
            get { return catchuyen; }
            // Decimal equality ignores scale, so replacing 5 with 5.0 does not count as a change.
            set { isChanged |= catchuyen != value; catchuyen = value; }
        }

        /// <summary>
        /// Returns nine pairs in field order. Boolean, DateTime and decimal values go in as stored,
        /// and strings go in trimmed.
        /// </summary>
        public Object[,] SetParameter()
        {
            return new Object[,]
            {
                {"thangkt", Thangkt},
                {"namkt", Namkt},
                {"ngaybd", Ngaybd},
                {"ngaykt", Ngaykt},
                {"dakhoa", Dakhoa},
                {"thang", Thang},
                {"ketchuyen", Ketchuyen},
                {"ghichu", Ghichu},
                {"catchuyen", Catchuyen}
            };
        }
    }
}
