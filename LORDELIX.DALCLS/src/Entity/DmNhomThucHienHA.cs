/*
 * Holds a code, a name and one decimal, tracks edits through IsChanged, and returns all three as
 * name/value pairs from SetParameter. Both constructors start the flag at true, so even a record
 * built from given values counts as changed.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class DmNhomThucHienHA : IEntity
    {
        private bool isChanged;
        private string manhom;
        private string tennhom;
        private decimal toida;
        public DmNhomThucHienHA()
        {
            this.isChanged = true;
        }
        public DmNhomThucHienHA(string manhom, string tennhom, decimal toida)
        {
            this.isChanged = true;
            this.manhom = manhom;
            this.tennhom = tennhom;
            this.toida = toida;
        }
        public bool IsChanged
        {
            get { return isChanged; }
        }

        public string Manhom
        {
            // Both string getters fall back to an empty string, so SetParameter sends "" rather
            // than null when the code or name is unset.
            get { return this.manhom == null ? string.Empty : this.manhom.TrimEnd(); }
            set
            {
                isChanged |= this.manhom != value;
                this.manhom = value;
            }
        }
        public string Tennhom
        {
            get { return this.tennhom == null ? string.Empty : this.tennhom.TrimEnd(); }
            set
            {
                isChanged |= this.tennhom != value;
                this.tennhom = value;
            }
        }
        public decimal Toida
        {
            get { return this.toida; }
            set
            {
                // Decimal comparison ignores scale, so 3 and 3.00 count as equal and the flag is
                // not raised.
                isChanged |= this.toida != value;
                this.toida = value;
            }
        }
        public object[,] SetParameter()
        {
            object[,] myPara = new object[,] {  {"manhom", this.Manhom},
                                                {"tennhom", this.Tennhom},
												{"toida", this.Toida}
											   };
            return myPara;
        }
    }
}
