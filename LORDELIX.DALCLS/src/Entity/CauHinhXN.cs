/*
 * Holds one row of a type code, an order number and a CLS code, and tracks whether any of them was
 * edited. SetParameter hands the values to a caller as name/value pairs, read through the getters,
 * so the strings arrive with trailing spaces trimmed and never as null.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class CauHinhXN : IEntity
    {
        /// <summary>
        /// Starts true only through the parameterless constructor; the three-argument one leaves it
        /// false. No member here sets it back to false once a setter has raised it.
        /// </summary>
        private bool isChanged;
        private string maloai;
        private decimal thutu;
        private string macls;
        public CauHinhXN()
        {
            this.isChanged = true;
        }

        public CauHinhXN(string maloai, decimal thutu, string macls)
        {
            this.maloai = maloai;
            this.thutu = thutu;
            this.macls = macls;
        }
        public bool IsChanged
        {
            get { return isChanged; }
        }

        public string Maloai
        {
            get { return this.maloai == null ? string.Empty : this.maloai.TrimEnd(); }
            set
            {
                isChanged |= this.maloai != value;
                this.maloai = value;
            }
        }
        public decimal Thutu
        {
            get { return this.thutu; }
            set
            {
                isChanged |= this.thutu != value;
                this.thutu = value;
            }
        }
        public string Macls
        {
            get { return this.macls == null ? string.Empty : this.macls.TrimEnd(); }
            set
            {
                isChanged |= this.macls != value;
                this.macls = value;
            }
        }
        public object[,] SetParameter()
        {
            object[,] myPara = new object[,] {  {"maloai", this.Maloai},
												   {"thutu", this.Thutu},
												   {"macls", this.Macls}
											   };
            return myPara;
        }
    }
}
