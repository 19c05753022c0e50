/*
 * Holds a code, a name and a remark, counts as changed from construction onward, and packs the
 * three trimmed values into name/value pairs through SetParameter.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    public class ChanDoanGiaiPhau : IEntity
    {
        private bool isChanged;
        private string macd;
        private string tencd;
        private string nhanxet;
        public ChanDoanGiaiPhau()
        {
            this.isChanged = true;
        }
        public bool IsChanged
        {
            get { return isChanged; }
        }
        public string Macd
        {
            // Neither this getter nor the other two checks for null, so all three fields must be
            // assigned before any getter or SetParameter runs; otherwise TrimEnd throws
            // NullReferenceException.
            get { return this.macd.TrimEnd(); }
            set
            {
                isChanged |= this.macd != value;
                this.macd = value;
            }
        }
        public string Tencd
        {
            get { return this.tencd.TrimEnd(); }
            set
            {
                isChanged |= this.tencd != value;
                this.tencd = value;
            }
        }
        public string Nhanxet
        {
            get { return this.nhanxet.TrimEnd(); }
            set
            {
                isChanged |= this.nhanxet != value;
                this.nhanxet = value;
            }
        }
        public object[,] SetParameter()
        {
            object[,] myPara = new object[,] {  {"macd", this.Macd},
												   {"tencd", this.Tencd},
												   {"nhanxet", this.Nhanxet}
											   };
            return myPara;
        }
    }
}
