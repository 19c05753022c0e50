/*
 * Manages MauXN rows through one adapter and a held entity. The parameterless Add, Update and
 * Remove send the entity. The overloads with arguments take macls, mahh and mamay directly.
 * GetData, GetDinhNghiaHoaChat and GetDataBy return the adapter's tables unchanged.
 */
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.DALCLS.Entity;
using System.Data;

namespace LORDELIX.BLLCLS
{
    public class MauXN : IController
    {
        protected MauXNAdapter objMauXNAdapter = new MauXNAdapter();
        /// <summary>
        /// Sent by the parameterless Add, Update and Remove. Set mauxn before calling them.
        /// </summary>
        protected LORDELIX.DALCLS.Entity.MauXN objMauXN = new LORDELIX.DALCLS.Entity.MauXN();
        public MauXN() { }
        public DataTable GetData()
        {
            return objMauXNAdapter.GetData();
        }
        public DataTable GetDinhNghiaHoaChat()
        {
            return objMauXNAdapter.GetDinhNghiaHoaChat();
        }
        public DataTable GetDataBy(object filter)
        {
            return objMauXNAdapter.GetDataBy(filter);
        }
        public void Add()
        {
            objMauXNAdapter.Insert(objMauXN);
        }
        /// <summary>
        /// Unlike the other Add methods, this returns the adapter's string to the caller.
        /// </summary>
        public string Add(string macls, string mahh, decimal somau, string mamay)
        {
            return objMauXNAdapter.Insert(macls, mahh, somau, mamay);
        }
        public void Remove()
        {
            objMauXNAdapter.Delete(objMauXN);
        }
        /// <summary>
        /// Takes taikhoan and tenmay in addition to the row values. The four-argument Update does
        /// not take them.
        /// </summary>
        public void Remove(string macls, string mahh, decimal soluong, string mamay, string taikhoan, string tenmay)
        {
            objMauXNAdapter.Delete(macls, mahh, soluong, mamay, taikhoan, tenmay);
        }
        public void Update()
        {
            objMauXNAdapter.Update(objMauXN);
        }
        public void Update(string macls, string mahh, decimal somau, string mamay)
        {
            objMauXNAdapter.Update(macls, mahh, somau, mamay);
        }
        /// <summary>
        /// Returns the adapter's string, as the Add overload does. It carries taikhoan and tenmay
        /// like the Remove overload.
        /// </summary>
        public string UpdateMaMay(string macls, string mahh, string mamay, string taikhoan, string tenmay)
        {
            return objMauXNAdapter.UpdateMaMay(macls, mahh, mamay, taikhoan, tenmay);
        }

        public LORDELIX.DALCLS.Entity.MauXN mauxn
        {
            get { return objMauXN; }
            set { objMauXN = value; }
        }

    }
}
