using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the definition of a datum
    /// </summary>
    public interface IDatumDef : IDefinition, ITransformable, IScalable, IUsageCounted, IHasLayerDef, IHasVisibilityDef
    {
        /// <inheritdoc />
        new IDatum GetEvaluation(IEvalContext context);

        //   ====================PLANE

        /// <summary>The plane of the datum</summary>
        /// 
        /// <returns>The plane</returns>
        /// 
        /// <since>5.0</since>
        IPlane Plane { get; set; }

        //   ====================AXIS

        /// <summary>The type that defines if this datum line is a general axis or an edge axis</summary>
        /// 
        /// <since>5.2</since>
        DatumType Type { get; set; }

        /// <summary>
        /// A collection of monikers describing the selection pins for the datum
        /// </summary>
        /// <since>5.2</since>
        ICollection<IMoniker<IEvaluation>> PinReferences { get; }

        /// <summary>
        /// Gets or sets whether the datum is pinned
        /// </summary>
        /// <since>5.0</since>
        bool Pinned { get; set; }

        /// <summary>
        /// Gets or sets whether the linear curves of the datum have cover curves
        /// </summary>
        /// <since>5.2</since>
        bool CoverCurves { get; set; }
    }
}
