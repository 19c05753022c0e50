// The adapters name IEntity bare, most without importing the entity namespace.
global using LORDELIX.DALCLS.Entity;
using System;

namespace LORDELIX.DALCLS.Entity
{
    /// <summary>A row the adapters write; each entity also gives its SQL parameters by SetParameter().</summary>
    public interface IEntity
    {
        Boolean IsChanged { get; }
    }
}
