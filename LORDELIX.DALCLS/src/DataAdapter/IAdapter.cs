using System;
using System.Collections.Generic;
using System.Data;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>What every table adapter offers: write one entity, read all or by a filter.</summary>
    public interface IAdapter
    {
        void Insert(IEntity entity);
        void Delete(IEntity entity);
        void Update(IEntity entity);
        DataTable GetData();
        DataTable GetDataBy(object filter);
        IEntity FindByPrimaryKey(object key);
        IEntity GetParentEntity(IEntity entity);
        ICollection<IEntity> GetChildren(IEntity entity);
    }

    /// <summary>The shared helper under this namespace, which several adapters name without importing LibraryApp.</summary>
    public class NpgsqlHelper : LibraryApp.NpgsqlHelper { }
}
