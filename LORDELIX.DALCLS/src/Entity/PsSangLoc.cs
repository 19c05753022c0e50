/*
 * Holds a flat set of values that can only be filled through property setters, since the sole
 * constructor takes no arguments. The fields are string identifiers, two dates, cannang and
 * sotuan, five decimal yeuto values with a yeuto5 text, nine sangloc_ditat values plus a ketqua,
 * four sangloc_oae values, and denghi, maso, manv, thangkt and namkt. Setters OR into isChanged
 * whenever the new value differs from the stored field. SetParameter reads all 33 properties
 * through their getters into name/value pairs.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class PsSangLoc : IEntity
    {
        /// <summary>
        /// The only constructor sets it to true and setters can only OR into it, so IsChanged
        /// always returns true for this class.
        /// </summary>
        private bool isChanged;

        public PsSangLoc()
        {
            isChanged = true;
        }

        public Boolean IsChanged
        {
            get { return isChanged; }
        }

        private String mabn;
        public String Mabn
        {
            // Mabn, Makb, Macls and Sotuan have no null fallback, so each must be assigned before
            // its getter or SetParameter runs. The other strings return "" when null.
            get { return mabn.TrimEnd(); }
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

        private String macls;
        public String Macls
        {
            get { return macls.TrimEnd(); }
            set { isChanged |= macls != value; macls = value; }
        }

        /// <summary>
        /// Neither ngaykcb nor ngayth has an initialiser, so both stay DateTime.MinValue until set,
        /// and SetParameter passes that value on.
        /// </summary>
        private DateTime ngaykcb;
        public DateTime Ngaykcb
        {
            get { return ngaykcb; }
            set { isChanged |= ngaykcb != value; ngaykcb = value; }
        }

        /// <summary>
        /// Stored as a string, so any text is accepted, and a value such as "3.2  " is read back as
        /// "3.2".
        /// </summary>
        private String cannang;
        public String Cannang
        {
            get { return cannang != null ? cannang.TrimEnd() : string.Empty; }
            set { isChanged |= cannang != value; cannang = value; }
        }

        private String sotuan;
        public String Sotuan
        {
            // Like Mabn, this getter throws when sotuan was never assigned.
            get { return sotuan.TrimEnd(); }
            set { isChanged |= sotuan != value; sotuan = value; }
        }

        /// <summary>
        /// Every decimal field starts at an explicit 0. SetParameter therefore sends 0 for a value
        /// that was never set, which cannot be told apart from an assigned 0.
        /// </summary>
        private Decimal yeuto1=0;
        public Decimal Yeuto1
        {
            get { return yeuto1; }
            set { isChanged |= yeuto1 != value; yeuto1 = value; }
        }

        private Decimal yeuto2 = 0;
        public Decimal Yeuto2
        {
            get { return yeuto2; }
            set { isChanged |= yeuto2 != value; yeuto2 = value; }
        }

        private Decimal yeuto3 = 0;
        public Decimal Yeuto3
        {
            get { return yeuto3; }
            set { isChanged |= yeuto3 != value; yeuto3 = value; }
        }

        private Decimal yeuto4 = 0;
        public Decimal Yeuto4
        {
            get { return yeuto4; }
            set { isChanged |= yeuto4 != value; yeuto4 = value; }
        }

        private Decimal yeuto5 = 0;
        public Decimal Yeuto5
        {
            get { return yeuto5; }
            set { isChanged |= yeuto5 != value; yeuto5 = value; }
        }

        /// <summary>
        /// Stored separately from yeuto5; setting either one leaves the other unchanged.
        /// </summary>
        private String yeuto5_text;
        public String Yeuto5_text
        {
            get { return yeuto5_text != null ? yeuto5_text.TrimEnd() : string.Empty; }
            set { isChanged |= yeuto5_text != value; yeuto5_text = value; }
        }

        /// <summary>
        /// The nine sangloc_ditat fields form three lan groups (lan1, lan2, lan3) of three values
        /// each. Nothing here derives sangloc_ditat_ketqua from them; it holds only what a caller
        /// assigns.
        /// </summary>
        private Decimal sangloc_ditat_lan1_1 = 0;
        public Decimal Sangloc_ditat_lan1_1
        {
            get { return sangloc_ditat_lan1_1; }
            set { isChanged |= sangloc_ditat_lan1_1 != value; sangloc_ditat_lan1_1 = value; }
        }

        private Decimal sangloc_ditat_lan1_2 = 0;
        public Decimal Sangloc_ditat_lan1_2
        {
            get { return sangloc_ditat_lan1_2; }
            set { isChanged |= sangloc_ditat_lan1_2 != value; sangloc_ditat_lan1_2 = value; }
        }

        private Decimal sangloc_ditat_lan1_3 = 0;
        public Decimal Sangloc_ditat_lan1_3
        {
            get { return sangloc_ditat_lan1_3; }
            set { isChanged |= sangloc_ditat_lan1_3 != value; sangloc_ditat_lan1_3 = value; }
        }

        private Decimal sangloc_ditat_lan2_1 = 0;
        public Decimal Sangloc_ditat_lan2_1
        {
            get { return sangloc_ditat_lan2_1; }
            set { isChanged |= sangloc_ditat_lan2_1 != value; sangloc_ditat_lan2_1 = value; }
        }

        private Decimal sangloc_ditat_lan2_2 = 0;
        public Decimal Sangloc_ditat_lan2_2
        {
            get { return sangloc_ditat_lan2_2; }
            set { isChanged |= sangloc_ditat_lan2_2 != value; sangloc_ditat_lan2_2 = value; }
        }

        private Decimal sangloc_ditat_lan2_3 = 0;
        public Decimal Sangloc_ditat_lan2_3
        {
            get { return sangloc_ditat_lan2_3; }
            set { isChanged |= sangloc_ditat_lan2_3 != value; sangloc_ditat_lan2_3 = value; }
        }

        private Decimal sangloc_ditat_lan3_1 = 0;
        public Decimal Sangloc_ditat_lan3_1
        {
            get { return sangloc_ditat_lan3_1; }
            set { isChanged |= sangloc_ditat_lan3_1 != value; sangloc_ditat_lan3_1 = value; }
        }

        private Decimal sangloc_ditat_lan3_2 = 0;
        public Decimal Sangloc_ditat_lan3_2
        {
            get { return sangloc_ditat_lan3_2; }
            set { isChanged |= sangloc_ditat_lan3_2 != value; sangloc_ditat_lan3_2 = value; }
        }

        private Decimal sangloc_ditat_lan3_3 = 0;
        public Decimal Sangloc_ditat_lan3_3
        {
            get { return sangloc_ditat_lan3_3; }
            set { isChanged |= sangloc_ditat_lan3_3 != value; sangloc_ditat_lan3_3 = value; }
        }

        private Decimal sangloc_ditat_ketqua = 0;
        public Decimal Sangloc_ditat_ketqua
        {
            get { return sangloc_ditat_ketqua; }
            set { isChanged |= sangloc_ditat_ketqua != value; sangloc_ditat_ketqua = value; }
        }

        /// <summary>
        /// The four sangloc_oae fields combine lan1 and lan2 with trai and phai, and like the other
        /// decimals they start at 0.
        /// </summary>
        private Decimal sangloc_oae_lan1_trai = 0;
        public Decimal Sangloc_oae_lan1_trai
        {
            get { return sangloc_oae_lan1_trai; }
            set { isChanged |= sangloc_oae_lan1_trai != value; sangloc_oae_lan1_trai = value; }
        }

        private Decimal sangloc_oae_lan1_phai = 0;
        public Decimal Sangloc_oae_lan1_phai
        {
            get { return sangloc_oae_lan1_phai; }
            set { isChanged |= sangloc_oae_lan1_phai != value; sangloc_oae_lan1_phai = value; }
        }

        private Decimal sangloc_oae_lan2_trai = 0;
        public Decimal Sangloc_oae_lan2_trai
        {
            get { return sangloc_oae_lan2_trai; }
            set { isChanged |= sangloc_oae_lan2_trai != value; sangloc_oae_lan2_trai = value; }
        }

        private Decimal sangloc_oae_lan2_phai = 0;
        public Decimal Sangloc_oae_lan2_phai
        {
            get { return sangloc_oae_lan2_phai; }
            set { isChanged |= sangloc_oae_lan2_phai != value; sangloc_oae_lan2_phai = value; }
        }

        private String denghi;
        public String Denghi
        {
            // Denghi, Maso and Manv return "" for null, so they may stay unset without breaking
            // SetParameter.
            get { return denghi != null ? denghi.TrimEnd() : string.Empty; }
            set { isChanged |= denghi != value; denghi = value; }
        }

        private String maso;
        public String Maso
        {
            get { return maso != null ? maso.TrimEnd() : string.Empty; }
            set { isChanged |= maso != value; maso = value; }
        }

        private String manv;
        public String Manv
        {
            get { return manv != null ? manv.TrimEnd() : string.Empty; }
            set { isChanged |= manv != value; manv = value; }
        }

        private DateTime ngayth;
        public DateTime Ngayth
        {
            get { return ngayth; }
            // Comparing DateTime values marks a change even when only the time of day differs.
            set { isChanged |= ngayth != value; ngayth = value; }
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
        /// Returns 33 pairs in declaration order. Mabn is read first, so an object whose mabn was
        /// never set fails here with a NullReferenceException before any value reaches a query.
        /// </summary>
        public Object[,] SetParameter()
        {
            return new Object[,]
            {
                {"mabn", Mabn},
                {"makb", Makb},
                {"maba", Maba},
                {"macls", Macls},
                {"ngaykcb", Ngaykcb},
                {"cannang", Cannang},
                {"sotuan", Sotuan},
                {"yeuto1", Yeuto1},
                {"yeuto2", Yeuto2},
                {"yeuto3", Yeuto3},
                {"yeuto4", Yeuto4},
                {"yeuto5", Yeuto5},
                {"yeuto5_text", Yeuto5_text},
                {"sangloc_ditat_lan1_1", Sangloc_ditat_lan1_1},
                {"sangloc_ditat_lan1_2", Sangloc_ditat_lan1_2},
                {"sangloc_ditat_lan1_3", Sangloc_ditat_lan1_3},
                {"sangloc_ditat_lan2_1", Sangloc_ditat_lan2_1},
                {"sangloc_ditat_lan2_2", Sangloc_ditat_lan2_2},
                {"sangloc_ditat_lan2_3", Sangloc_ditat_lan2_3},
                {"sangloc_ditat_lan3_1", Sangloc_ditat_lan3_1},
                {"sangloc_ditat_lan3_2", Sangloc_ditat_lan3_2},
                {"sangloc_ditat_lan3_3", Sangloc_ditat_lan3_3},
                {"sangloc_ditat_ketqua", Sangloc_ditat_ketqua},
                {"sangloc_oae_lan1_trai", Sangloc_oae_lan1_trai},
                {"sangloc_oae_lan1_phai", Sangloc_oae_lan1_phai},
                {"sangloc_oae_lan2_trai", Sangloc_oae_lan2_trai},
                {"sangloc_oae_lan2_phai", Sangloc_oae_lan2_phai},
                {"denghi", Denghi},
                {"maso", Maso},
                {"manv", Manv},
                {"ngayth", Ngayth},
                {"thangkt", Thangkt},
                {"namkt", Namkt}
            };
        }
    }
}
