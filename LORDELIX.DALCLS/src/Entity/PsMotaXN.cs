/*
 * Carries the values given to its constructors (mabn, makb, macls, maloai, manv, the thangkt/namkt
 * pair, batthuong, lanthu and others). It also has six fields that no constructor sets:
 * nvthuchien, ngayxn, taikhoan, mamay, phuongphapxn and manv_thuchien. All 18 values come out as
 * name/value pairs from SetParameter. Every setter ORs into isChanged whether the new value
 * differs from the stored field, so the flag never clears. Strings set by the constructors are
 * trimmed on read, while the five extra strings are returned exactly as stored.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class PsMotaXN : IEntity
    {
        /// <summary>
        /// The parameterless and 9-argument constructors set it to true. The 12-argument
        /// constructor leaves it false until a setter changes a value.
        /// </summary>
        private bool isChanged;

        public PsMotaXN()
        {
            isChanged = true;
        }

        /// <summary>
        /// Leaves maba and ketqua null, so Maba and Ketqua return "", and leaves ngaykcb at
        /// DateTime.MinValue.
        /// </summary>
        public PsMotaXN(String mabn, String makb, String macls, String maloai, String manv, String thangkt, String namkt, Decimal batthuong, Decimal lanthu)
        {
            isChanged = true;
            this.mabn = mabn;
            this.makb = makb;
            this.macls = macls;
            this.maloai = maloai;
            this.manv = manv;
            this.thangkt = thangkt;
            this.namkt = namkt;
            this.batthuong = batthuong;
            this.lanthu = lanthu;
        }

        /// <summary>
        /// Writes the fields directly, bypassing both the setters and isChanged.
        /// </summary>
        public PsMotaXN(String mabn, String makb, String maba, String macls, String ketqua, String maloai, String manv, DateTime ngaykcb, String thangkt, String namkt, Decimal batthuong, Decimal lanthu)
        {
            this.mabn = mabn;
            this.makb = makb;
            this.maba = maba;
            this.macls = macls;
            this.ketqua = ketqua;
            this.maloai = maloai;
            this.manv = manv;
            this.ngaykcb = ngaykcb;
            this.thangkt = thangkt;
            this.namkt = namkt;
            this.batthuong = batthuong;
            this.lanthu = lanthu;
        }

        public Boolean IsChanged
        {
            get { return isChanged; }
        }

        private String mabn;
        public String Mabn
        {
            // No null fallback here: mabn must be assigned before reading. The same applies to
            // Makb, Macls, Maloai and Manv, so SetParameter throws a NullReferenceException if any
            // of them was never set.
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

        private String ketqua;
        public String Ketqua
        {
            get { return ketqua != null ? ketqua.TrimEnd() : string.Empty; }
            set { isChanged |= ketqua != value; ketqua = value; }
        }

        private String maloai;
        public String Maloai
        {
            get { return maloai.TrimEnd(); }
            set { isChanged |= maloai != value; maloai = value; }
        }

        private String manv;
        public String Manv
        {
            get { return manv.TrimEnd(); }
            set { isChanged |= manv != value; manv = value; }
        }

        private DateTime ngaykcb;
        public DateTime Ngaykcb
        {
            get { return ngaykcb; }
            set { isChanged |= ngaykcb != value; ngaykcb = value; }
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

        private Decimal batthuong;
        public Decimal Batthuong
        {
            get { return batthuong; }
            set { isChanged |= batthuong != value; batthuong = value; }
        }

        private Decimal lanthu = 0;
        public Decimal Lanthu
        {
            get { return lanthu; }
            set { isChanged |= lanthu != value; lanthu = value; }
        }

        /// <summary>
        /// Starts as "" so it is non-null by default. Its getter neither trims nor checks for null,
        /// so an assigned null reaches SetParameter as null. Taikhoan, Mamay, Phuongphapxn and
        /// Manv_thuchien follow the same pattern.
        /// </summary>
        private String nvthuchien = "";
        public String Nvthuchien
        {
            get { return nvthuchien; }
            // Because "" != null is true, replacing the initial "" with null marks the object
            // changed.
            set { isChanged |= nvthuchien != value; nvthuchien = value; }
        }

        /// <summary>
        /// No constructor sets it, so it stays DateTime.MinValue until assigned, and that value
        /// goes into SetParameter.
        /// </summary>
        private DateTime ngayxn;
        public DateTime Ngayxn
        {
            get { return ngayxn; }
            set { isChanged |= ngayxn != value; ngayxn = value; }
        }

        private String taikhoan = "";
        public String Taikhoan
        {
            get { return taikhoan; }
            set { isChanged |= taikhoan != value; taikhoan = value; }
        }

        private String mamay = "";
        public String Mamay
        {
            get { return mamay; }
            set { isChanged |= mamay != value; mamay = value; }
        }

        private String phuongphapxn = "";
        public String Phuongphapxn
        {
            get { return phuongphapxn; }
            set { isChanged |= phuongphapxn != value; phuongphapxn = value; }
        }

        private String manv_thuchien = "";
        public String Manv_thuchien
        {
            get { return manv_thuchien; }
            set { isChanged |= manv_thuchien != value; manv_thuchien = value; }
        }

        /// <summary>
        /// Returns 18 pairs in field order. Each value is read through its getter, so each pair
        /// follows that getter's null and trimming rules.
        /// </summary>
        public Object[,] SetParameter()
        {
            return new Object[,]
            {
                {"mabn", Mabn},
                {"makb", Makb},
                {"maba", Maba},
                {"macls", Macls},
                {"ketqua", Ketqua},
                {"maloai", Maloai},
                {"manv", Manv},
                {"ngaykcb", Ngaykcb},
                {"thangkt", Thangkt},
                {"namkt", Namkt},
                {"batthuong", Batthuong},
                {"lanthu", Lanthu},
                {"nvthuchien", Nvthuchien},
                {"ngayxn", Ngayxn},
                {"taikhoan", Taikhoan},
                {"mamay", Mamay},
                {"phuongphapxn", Phuongphapxn},
                {"manv_thuchien", Manv_thuchien}
            };
        }
    }
}
