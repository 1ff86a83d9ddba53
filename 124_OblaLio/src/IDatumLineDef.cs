using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the definition of a datum axis
    /// </summary>
    public interface IDatumLineDef : IDefinition, ITransformable, IScalable, IHasLayerDef, IHasVisibilityDef
    {
        /// <inheritdoc />
        new IDatumLine GetEvaluation(IEvalContext context);

        /// <summary>The axis</summary>
        /// 
        /// <since>1.0</since>
        ILine Line { get; }

        /// <summary>A collection of monikers describing the selection pins for the datum</summary>
        /// 
        /// <since>5.0</since>
        ICollection<IMoniker<IEvaluation>> PinReferences { get; }

        /// <summary>Gets or sets whether the datum is pinned</summary>
        /// 
        /// <since>5.0</since>
        bool Pinned { get; set; }

        /// <summary>Gets and sets the axis type</summary>
        /// 
        /// <since>5.0</since>
        AxisType AxisType { get; set; }
    }
}
