/*
 * Holds one DmPhim entity and a DmPhimAdapter and offers two ways to write: the parameterless Add,
 * Remove and Update act on the held entity, while the overloads taking maphim and tenphim send
 * bare values and leave the entity untouched.
 */
using System.Data;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.BLLCLS
{
    public class DmPhim : IController
    {
        #region Members

        protected DmPhimAdapter objDmPhimAdapter = new DmPhimAdapter();
        /// <summary>
        /// Full namespace needed because the entity type shares this class's name.
        /// </summary>
        protected LORDELIX.DALCLS.Entity.DmPhim objDmPhim = new LORDELIX.DALCLS.Entity.DmPhim();

        #endregion

        #region Properties

        public DataTable GetData()
        {
            return objDmPhimAdapter.GetData();
        }

        public LORDELIX.DALCLS.Entity.DmPhim phim
        {
            get
            {
                return objDmPhim;
            }
            set
            {
                objDmPhim = value;
            }
        }

        #endregion

        #region Methods

        public DataTable GetDataBy(object filter)
        {
            return objDmPhimAdapter.GetDataBy(filter);
        }
        public void Add()
        {
            objDmPhimAdapter.Insert(objDmPhim);
        }
        public void Add(string maphim, string tenphim)
        {
            objDmPhimAdapter.Insert(maphim, tenphim);
        }
        public void Remove()
        {
            objDmPhimAdapter.Delete(objDmPhim);
        }
        /// <summary>
        /// Deletes by maphim alone through Delete2, leaving the held entity as it was.
        /// </summary>
        public void Remove2(string maphim)
        {
            objDmPhimAdapter.Delete2(maphim);
        }
        public void Update()
        {
            objDmPhimAdapter.Update(objDmPhim);
        }
        /// <summary>
        /// Sends maphim and tenphim directly; the held entity is not changed to match, so it can
        /// differ from what was just written.
        /// </summary>
        public void Update(string maphim, string tenphim)
        {
            objDmPhimAdapter.Update(maphim, tenphim);
        }
    
    #endregion 
    }
}
