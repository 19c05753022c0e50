/*
 * Holds a code with its description, tracks edits through IsChanged, and returns both as trimmed
 * name/value pairs from SetParameter.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class DmLoaiKhoQL : IEntity
    {
        private bool isChanged;
        private string kho;
        private string diengiai;
        public DmLoaiKhoQL()
        {
            this.isChanged = true;
        }
        public DmLoaiKhoQL(string kho)
        {
            this.isChanged = true;
            this.kho = kho;
        }
        /// <summary>
        /// Sets fields directly and leaves the flag false; the other two constructors set it to
        /// true.
        /// </summary>
        public DmLoaiKhoQL(string kho, string diengiai)
        {
            this.kho = kho;
            this.diengiai = diengiai;
        }
        public bool IsChanged
        {
            get { return isChanged; }
        }

        public string Kho
        {
            // No null fallback: after the parameterless constructor, Kho must be set before this
            // getter or SetParameter runs, or TrimEnd throws NullReferenceException.
            get { return this.kho.TrimEnd(); }
            set
            {
                isChanged |= this.kho != value;
                this.kho = value;
            }
        }
        public string Diengiai
        {
            get { return this.diengiai == null ? string.Empty : this.diengiai.TrimEnd(); }
            set
            {
                isChanged |= this.diengiai != value;
                this.diengiai = value;
            }
        }
        public object[,] SetParameter()
        {
            object[,] myPara = new object[,] {  {"kho", this.Kho},
                                                   {"diengiai", this.Diengiai}
											   };
            return myPara;
        }
    }
}
