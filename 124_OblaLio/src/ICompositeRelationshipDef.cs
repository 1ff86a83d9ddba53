using OblaLio.Geometry;
using System;

namespace OblaLio
{
    /// <summary>
    /// Provide aggregate bidirectional relationship between nominal data introducing parent/child relationship between entities
    /// </summary>
    /// <since>6.1</since>
    public interface ICompositeRelationshipDef : IDefinition, ICloneable
    {
        /// <summary>
        /// Transform the transformable entities represented by this relation.
        /// </summary>
        /// <param name="trans"> The transformation matrix to apply.</param>
        /// <remarks>
        /// This does not transform the definition itself.
        /// </remarks>
        void Transform(Matrix trans);
    }
}
