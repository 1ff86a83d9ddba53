using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>
    /// A grouping of sketch curves.
    /// </summary>
    public interface ISketchCurveGroup : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISketchCurveGroup>, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, ISelectionGroupProxy, IHasName, IBounded, IHasLayer, IHasMasterVisibility {
        
        /// <summary>
        /// Moniker that points back to this group.
        /// </summary>
        IMoniker<ISketchCurveGroup> Moniker { get; }
        
        IMoniker<ISketchCurveGroup> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Gets the definition of this evaluation. 
        /// </summary>
        ISketchCurveGroupDef Definition { get; }

        /// <summary>
        /// Gets or sets the sketch curve group's parent, which is an ISketchCurveContainer.  
        /// It is used by anything with a monikor when it tries to resolve itself to properly locate the ISketchCurveGroup within the document instead of within the body or sketch container.
        /// </summary>
        ISketchCurveContainer Parent { get; set; }
        
        /// <summary>
        /// Says how the curves are grouped, for example as a rectangle or a polyline.
        /// </summary>
        SketchCurveGroupType Type { get; set; }
        
        ICollection<ISketchCurve> SketchCurves { get; }
        
        /// <summary>
        /// Adds one curve to the group.
        /// </summary>
        void AddSketchCurve(ISketchCurve sketchCurve);
        
        /// <summary>
        /// Replaces the whole set of curves in the group.
        /// </summary>
        void ReplaceSketchCurves(ICollection<ISketchCurve> sketchCurves);
    }
}
