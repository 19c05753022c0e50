/*
 * Holds an integer id with three optional strings: tents, diengiai and giatri. Setters record
 * changes in isChanged, and SetParameter returns the four values as pairs. Every string getter
 * trims trailing spaces and maps null to "".
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    /// <summary>
    /// Inside namespace LORDELIX.DALCLS.Entity this class hides the System namespace. A qualified
    /// name such as System.String written in that namespace binds to this class and fails to
    /// compile, so use global::System there.
    /// </summary>
    public class System : IEntity
    {
        private bool isChanged;

        public System()
        {
            isChanged = true;
        }

        public System(Int32 id)
        {
            isChanged = true;
            this.id = id;
        }

        /// <summary>
        /// Assigns the fields directly and does not set isChanged, so IsChanged starts false here,
        /// unlike with the other two constructors.
        /// </summary>
        public System(Int32 id, String tents, String diengiai, String giatri)
        {
            this.id = id;
            this.tents = tents;
            this.diengiai = diengiai;
            this.giatri = giatri;
        }

        public Boolean IsChanged
        {
            get { return isChanged; }
        }

        private Int32 id;
        public Int32 Id
        {
            get { return id; }
            // Ints compare by value, so setting id to its current value leaves the flag unchanged.
            set { isChanged |= id != value; id = value; }
        }

        private String tents;
        public String Tents
        {
            get { return tents != null ? tents.TrimEnd() : string.Empty; }
            set { isChanged |= tents != value; tents = value; }
        }

        private String diengiai;
        public String Diengiai
        {
            get { return diengiai != null ? diengiai.TrimEnd() : string.Empty; }
            set { isChanged |= diengiai != value; diengiai = value; }
        }

        private String giatri;
        public String Giatri
        {
            get { return giatri != null ? giatri.TrimEnd() : string.Empty; }
            set { isChanged |= giatri != value; giatri = value; }
        }

        public Object[,] SetParameter()
        {
            return new Object[,]
            {
                {"id", Id},
                {"tents", Tents},
                {"diengiai", Diengiai},
                {"giatri", Giatri}
            };
        }
    }
}
