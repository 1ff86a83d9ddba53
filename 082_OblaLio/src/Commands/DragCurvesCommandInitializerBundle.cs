/*
 * Carries the inputs for a drag-curves command as one object: the sketch curves and curve points
 * to move, the preselected evaluation, the copy flag, the plane and a transform matrix. Everything
 * except the translation is fixed when the object is built.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Sketch;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    public class DragCurvesCommandInitializerBundle
    {
        /// <summary>
        /// Backing field for Translation; it starts as the constructor's matrix and is the only
        /// state that can change afterwards.
        /// </summary>
        private Matrix _translation;
        public ICollection<ISketchCurve> SketchCurves { get; private set; }
        public ICollection<ICurvePoint> Points { get; private set; }
        public IEvaluation Preselected { get; private set; }
        public bool DoCopy { get; private set; }
        public IPlane Plane { get; private set; }
        
        public DragCurvesCommandInitializerBundle(ICollection<ISketchCurve> sketchCurves, ICollection<ICurvePoint> points, IEvaluation preselected, bool doCopy, IPlane plane, Matrix trans)
        {
            SketchCurves = sketchCurves;
            Points = points;
            DoCopy = doCopy;
            Preselected = preselected;
            Plane = plane;
            _translation = trans;
        }

        /// <summary>
        /// The property can be both read and replaced, so a holder of the bundle can swap in a new
        /// transform after construction.
        /// </summary>
        public Matrix Translation
        {
            get { return _translation; }
            set { _translation = value; }
        }
    }
}
