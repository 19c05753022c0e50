/*
 * Holds a mahh code with two Double values, dungluong and mausd, plus an optional dvt. isChanged
 * records any setter change, and SetParameter returns the four values as name/value pairs.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class QuiDoiMau : IEntity
    {
        private bool isChanged;

        public QuiDoiMau()
        {
            isChanged = true;
        }

        public QuiDoiMau(String mahh, Double dungluong, Double mausd)
        {
            isChanged = true;
            this.mahh = mahh;
            this.dungluong = dungluong;
            this.mausd = mausd;
        }

        /// <summary>
        /// Unlike the other two constructors, this one does not set isChanged, so IsChanged stays
        /// false until a setter sees a different value.
        /// </summary>
        public QuiDoiMau(String mahh, Double dungluong, Double mausd, String dvt)
        {
            this.mahh = mahh;
            this.dungluong = dungluong;
            this.mausd = mausd;
            this.dvt = dvt;
        }

        public Boolean IsChanged
        {
            get { return isChanged; }
        }

        private String mahh;
        public String Mahh
        {
            // mahh must be assigned before it is read; only Dvt falls back to "" for null.
            get { return mahh.TrimEnd(); }
            set { isChanged |= mahh != value; mahh = value; }
        }

        private Double dungluong = 0;
        public Double Dungluong
        {
            get { return dungluong; }
            // Under Double comparison, assigning NaN always marks the object changed, because NaN
            // != NaN is true.
            set { isChanged |= dungluong != value; dungluong = value; }
        }

        private Double mausd = 0;
        public Double Mausd
        {
            get { return mausd; }
            set { isChanged |= mausd != value; mausd = value; }
        }

        private String dvt;
        public String Dvt
        {
            get { return dvt != null ? dvt.TrimEnd() : string.Empty; }
            set { isChanged |= dvt != value; dvt = value; }
        }

        public Object[,] SetParameter()
        {
            return new Object[,]
            {
                {"mahh", Mahh},
                {"dungluong", Dungluong},
                {"mausd", Mausd},
                {"dvt", Dvt}
            };
        }
    }
}
