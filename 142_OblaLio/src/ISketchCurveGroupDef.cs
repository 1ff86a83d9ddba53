using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>
    /// Represents the definition of a ISketchCurveGroup.
    /// </summary>
    public interface ISketchCurveGroupDef : IDefinition, ICloneable, IHasName {
        
        /// <summary>
        /// Gets the evaluation of this definition.
        /// </summary>
        ISketchCurveGroup GetEvaluation(IEvalContext context);
        
        SketchCurveGroupType Type { get; set; }
        
        /// <summary>
        /// Curves are stored as monikers, so the definition does not hold live evaluations.
        /// </summary>
        ICollection<IMoniker<ISketchCurve>> SketchCurves { get; }
        
        void AddSketchCurve(IMoniker<ISketchCurve> sketchCurveMoniker);
        
        void ReplaceSketchCurves(ICollection<IMoniker<ISketchCurve>> sketchCurveMonikers);
    }
}
