using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>Used by the datum point definition to provide design context access to the datum point evaluation.</summary>
    /// 
    /// <since>5.0</since>
    public interface IDatumPointDef : IHasLayerDef, IDefinition, IHasVisibilityDef, ITransformable, IScalable
    {
        /// <inheritdoc />
        new IDatumPoint GetEvaluation(IEvalContext context);

        /// <summary>Gets or sets the point geometry</summary>
        /// 
        /// <since>5.0</since>
        Point3D Point { get; }

        /// <summary>A collection of monikers describing the selection pins for the datum</summary>
        /// 
        /// <since>5.0</since>
        ICollection<IMoniker<IEvaluation>> PinReferences { get; }

        /// <summary>Gets or sets whether the datum is pinned</summary>
        /// 
        /// <since>5.0</since>
        bool Pinned { get; set; }

        /// <summary>Gets the pattern reference information</summary>
        /// 
        /// <since>5.0</since>
        IPinReferenceInfo PinReferenceInfo { get; }
    }
}
