/*
 * Gives business-layer read access to a DmDoiTuongAdapter: GetData, GetBHYT and GetDoiTuong
 * forward to it and return its answers unchanged. A DmDoiTuong entity is also kept and exposed
 * through doituong.
 */
#undef LESSADONET
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.BLLCLS
{
    public class DoiTuong : IController
  {
    #region Members
          protected DmDoiTuongAdapter objDmDoiTuongAdapter = new DmDoiTuongAdapter();
    		protected DmDoiTuong objDmDoiTuong = new DmDoiTuong();
    #endregion
    
    #region Properties
        public DataTable GetData()
        {
            return objDmDoiTuongAdapter.GetData();
        }
		public DmDoiTuong doituong
		{
			get
			{
				return objDmDoiTuong;
			}
			set
			{
				objDmDoiTuong=value;
			}			
		}
    #endregion
    
    #region Methods

      public void Add()
      {
          throw new global::System.Exception("The method or operation is not implemented.");
      }

      public void Remove()
      {
          throw new global::System.Exception("The method or operation is not implemented.");
      }

      public void Update()
      {
          throw new global::System.Exception("The method or operation is not implemented.");
      }

      public DataTable GetDataBy(object filter)
      {
          throw new global::System.Exception("The method or operation is not implemented.");
      }
      /// <summary>
      /// Returns the adapter's decimal for madt as is; no rounding or default value is applied at
      /// this layer.
      /// </summary>
      public decimal GetBHYT(string madt)
      {
          return objDmDoiTuongAdapter.GetBHYT(madt);
      }
      /// <summary>
      /// filter is a plain string passed straight through, so its format is whatever the adapter
      /// expects.
      /// </summary>
      public DataTable GetDoiTuong(string filter)
      {
          return objDmDoiTuongAdapter.GetDoiTuong(filter);
      }

    #endregion

      
  }
}
