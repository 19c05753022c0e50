/*
 * Holds a code, a description and a second code, tracks edits through IsChanged, and returns the
 * three trimmed values as name/value pairs from SetParameter.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class DmKhoQL : IEntity
    {
        private bool isChanged;
        private string khoql;
        private string diengiai;
        private string kho;
        public DmKhoQL()
        {
            this.isChanged = true;
        }
        public DmKhoQL(string khoql)
        {
            this.isChanged = true;
            this.khoql = khoql;
        }
        /// <summary>
        /// Assigns fields directly, so unlike the other two constructors it leaves the flag false.
        /// </summary>
        public DmKhoQL(string khoql, string diengiai, string kho)
        {
            this.khoql = khoql;
            this.diengiai = diengiai;
            this.kho = kho;
        }
        public bool IsChanged
        {
            get { return isChanged; }
        }

        public string Khoql
        {
            // Khoql has no null fallback. SetParameter throws NullReferenceException when called
            // on an instance from the parameterless constructor before Khoql is set; the other two
            // fields fall back to empty strings.
            get { return this.khoql.TrimEnd(); }
            set
            {
                isChanged |= this.khoql != value;
                this.khoql = value;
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
        public string Kho
        {
            get { return this.kho == null ? string.Empty : this.kho.TrimEnd(); }
            set
            {
                isChanged |= this.kho != value;
                this.kho = value;
            }
        }
        public object[,] SetParameter()
        {
            object[,] myPara = new object[,] {  {"khoql", this.Khoql},
                                                   {"diengiai", this.Diengiai},
												   {"kho", this.Kho}
											   };
            return myPara;
        }
    }
}
