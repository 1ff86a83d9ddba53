using System;

namespace OblaLio
{
    /// <summary>
    /// A definition that can own an attribute table definition.
    /// </summary>
    public interface IHasAttributeTableDef : IDefinition, ICloneable
    {
    }
}
