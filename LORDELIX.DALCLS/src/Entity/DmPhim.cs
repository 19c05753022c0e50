/*
 * Holds a code and a name, tracks edits through IsChanged, and returns both as name/value pairs
 * from SetParameter with trailing spaces trimmed.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class DmPhim : IEntity
    {
        private bool isChanged;
        private string maphim;
        private string tenphim;
        public DmPhim()
        {
            this.isChanged = true;
        }
        /// <summary>
        /// Assigns directly and leaves the flag false, while the parameterless constructor starts
        /// it at true; no member here resets it.
        /// </summary>
        public DmPhim(string maphim, string tenphim)
        {
            this.maphim = maphim;
            this.tenphim = tenphim;
        }
        public bool IsChanged
        {
            get { return isChanged; }
        }

        public string Maphim
        {
            // Both getters return null when the field is null, so SetParameter then passes null.
            get { return this.maphim == null ? null : this.maphim.TrimEnd(); }
            set
            {
                // The comparison is against the untrimmed field, so writing back "P1" over a
                // stored "P1  " marks the record changed.
                isChanged |= this.maphim != value;
                this.maphim = value;
            }
        }
        public string Tenphim
        {
            get { return this.tenphim == null ? null : this.tenphim.TrimEnd(); }
            set
            {
                isChanged |= this.tenphim != value;
                this.tenphim = value;
            }
        }
        public object[,] SetParameter()
        {
            object[,] myPara = new object[,] {  {"maphim", this.Maphim},
                                                   {"tenphim", this.Tenphim}
											   };
            return myPara;
        }
    }
}
