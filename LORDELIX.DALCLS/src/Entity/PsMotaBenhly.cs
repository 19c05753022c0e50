/*
 * Holds one record's values (mabn, makb, ngaykcb, macls, mamt and others) and tracks whether any
 * setter changed them. SetParameter flattens the values into name/value pairs. Each setter
 * compares the new value with the raw field and ORs the result into isChanged, so the flag can
 * turn on but never off again. SetParameter reads through the getters, so strings arrive trimmed
 * of trailing spaces. Madg1 and Madg2 are the exception and pass through exactly as stored.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class PsMotaBenhly : IEntity
    {
        /// <summary>
        /// The two shorter constructors set it to true; the 14-argument constructor leaves it
        /// false. Nothing resets it once it is true.
        /// </summary>
        private bool isChanged;

        public PsMotaBenhly()
        {
            isChanged = true;
        }

        /// <summary>
        /// Leaves maba, diengiai1, madg1, diengiai2 and madg2 null. Maba, Diengiai1 and Diengiai2
        /// then return "", while Madg1 and Madg2 return null.
        /// </summary>
        public PsMotaBenhly(String mabn, String makb, DateTime ngaykcb, String macls, String mamt, Decimal stt, String mabl, String thangkt, String namkt)
        {
            isChanged = true;
            this.mabn = mabn;
            this.makb = makb;
            this.ngaykcb = ngaykcb;
            this.macls = macls;
            this.mamt = mamt;
            this.stt = stt;
            this.mabl = mabl;
            this.thangkt = thangkt;
            this.namkt = namkt;
        }

        /// <summary>
        /// Assigns the fields directly instead of going through the setters and does not touch
        /// isChanged. An object built here reports IsChanged false until a setter receives a
        /// different value.
        /// </summary>
        public PsMotaBenhly(String mabn, String makb, String maba, DateTime ngaykcb, String macls, String mamt, String diengiai1, String madg1, String diengiai2, String madg2, Decimal stt, String mabl, String thangkt, String namkt)
        {
            this.mabn = mabn;
            this.makb = makb;
            this.maba = maba;
            this.ngaykcb = ngaykcb;
            this.macls = macls;
            this.mamt = mamt;
            this.diengiai1 = diengiai1;
            this.madg1 = madg1;
            this.diengiai2 = diengiai2;
            this.madg2 = madg2;
            this.stt = stt;
            this.mabl = mabl;
            this.thangkt = thangkt;
            this.namkt = namkt;
        }

        public Boolean IsChanged
        {
            get { return isChanged; }
        }

        private String mabn;
        public String Mabn
        {
            // Unlike Maba, this getter has no null fallback. mabn must be assigned before this
            // getter or SetParameter runs, or a NullReferenceException is thrown, and the same
            // holds for Makb, Macls, Mamt and Mabl.
            get { return mabn.TrimEnd(); }
            // The comparison uses the untrimmed field. A stored "A  " replaced by "A" counts as a
            // change even though the getter returned "A" both times, while assigning the identical
            // raw value leaves the flag as it was.
            set { isChanged |= mabn != value; mabn = value; }
        }

        private String makb;
        public String Makb
        {
            get { return makb.TrimEnd(); }
            set { isChanged |= makb != value; makb = value; }
        }

        private String maba;
        public String Maba
        {
            get { return maba != null ? maba.TrimEnd() : string.Empty; }
            set { isChanged |= maba != value; maba = value; }
        }

        private DateTime ngaykcb;
        public DateTime Ngaykcb
        {
            get { return ngaykcb; }
            set { isChanged |= ngaykcb != value; ngaykcb = value; }
        }

        private String macls;
        public String Macls
        {
            get { return macls.TrimEnd(); }
            set { isChanged |= macls != value; macls = value; }
        }

        private String mamt;
        public String Mamt
        {
            get { return mamt.TrimEnd(); }
            set { isChanged |= mamt != value; mamt = value; }
        }

        private String diengiai1;
        public String Diengiai1
        {
            get { return diengiai1 != null ? diengiai1.TrimEnd() : string.Empty; }
            set { isChanged |= diengiai1 != value; diengiai1 = value; }
        }

        private String madg1;
        public String Madg1
        {
            // Returned exactly as stored, neither trimmed nor mapped from null, unlike the other
            // optional strings.
            get { return madg1; }
            set { isChanged |= madg1 != value; madg1 = value; }
        }

        private String diengiai2;
        public String Diengiai2
        {
            get { return diengiai2 != null ? diengiai2.TrimEnd() : string.Empty; }
            set { isChanged |= diengiai2 != value; diengiai2 = value; }
        }

        private String madg2;
        public String Madg2
        {
            get { return madg2; }
            set { isChanged |= madg2 != value; madg2 = value; }
        }

        private Decimal stt;
        public Decimal Stt
        {
            get { return stt; }
            // Decimal equality ignores scale, so changing stt from 1.0 to 1.00 does not mark the
            // object changed.
            set { isChanged |= stt != value; stt = value; }
        }

        private String mabl;
        public String Mabl
        {
            get { return mabl.TrimEnd(); }
            set { isChanged |= mabl != value; mabl = value; }
        }

        private String thangkt;
        public String Thangkt
        {
            get { return thangkt != null ? thangkt.TrimEnd() : string.Empty; }
            set { isChanged |= thangkt != value; thangkt = value; }
        }

        private String namkt;
        public String Namkt
        {
            get { return namkt != null ? namkt.TrimEnd() : string.Empty; }
            set { isChanged |= namkt != value; namkt = value; }
        }

        /// <summary>
        /// Returns 14 name/value pairs, one per field, in the Object[,] shape that BiRadsAdapter
        /// passes to CreateParameters.ParamArray. Each name must match a placeholder in the SQL it
        /// is bound to.
        /// </summary>
        public Object[,] SetParameter()
        {
            return new Object[,]
            {
                {"mabn", Mabn},
                {"makb", Makb},
                {"maba", Maba},
                {"ngaykcb", Ngaykcb},
                {"macls", Macls},
                {"mamt", Mamt},
                {"diengiai1", Diengiai1},
                {"madg1", Madg1},
                {"diengiai2", Diengiai2},
                {"madg2", Madg2},
                {"stt", Stt},
                {"mabl", Mabl},
                {"thangkt", Thangkt},
                {"namkt", Namkt}
            };
        }
    }
}
