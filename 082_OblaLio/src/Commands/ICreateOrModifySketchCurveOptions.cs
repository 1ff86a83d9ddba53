using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.Commands
{
    /// <summary>
    /// Provides the sketch curves created or modified by an instance.
    /// </summary>
    public interface IHasCreatedOrModifiedCurves
    {
        /// <summary>
        /// Get all curves created or modified by this instance.
        /// </summary>
        ICollection<ISketchCurve> CreatedOrModifiedCurves { get; }
    }


    /// <summary>
    /// List of options for a ISketchCurve modification.
    /// </summary>
    public interface ISketchCurveModifiedOptions
    {
        /// <summary>
        /// Specifies whether to apply dynamic constraints to a curve.
        /// </summary>
        bool ApplyDynamicConstraints { get; set; }
    }
}
