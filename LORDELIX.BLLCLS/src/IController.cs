using System.Data;

namespace LORDELIX.BLLCLS
{
    /// <summary>What every business class offers: write its entity, read all or by a filter.</summary>
    public interface IController
    {
        void Add();
        void Remove();
        void Update();
        DataTable GetData();
        DataTable GetDataBy(object filter);
    }
}
