/*
 * Records a snap made while dragging a point of a sketch curve: the curve snapped to, the snap
 * location, the constraint, and the dragged curve with its point. All properties are read-only and
 * set once in the constructor, which sets OnDrag to true and OnCurveCreate to false. There is no
 * Equals override, so two instances compare by reference.
 */
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    public class DCMSnapInstanceOnDrag : IDCMSnapInstance
    {
        #region Public interface

        [DCMPublicForUI]
        public IHasCurveProxy ExistingCurve { get; }
        [DCMPublicForUI]
        public Point3D? SnapLocation { get; }

        [DCMPublicForUI]
        public DCMSnapInstanceType Constraint { get; }
        [DCMPublicForUI]
        public bool OnDrag { get; }
        [DCMPublicForUI]
        public bool OnCurveCreate { get; }
        [DCMPublicForUI]
        public ISketchCurve ModifiedCurve { get; }
        [DCMPublicForUI]
        public ICurvePoint ModifiedCurvePoint { get; }
        #endregion


        //Member varibles are defined by the public interface (properties)
        #region Constructor

        public DCMSnapInstanceOnDrag(
            IHasCurveProxy existingCurve,
            Point3D? snapLocation,
            ISketchCurve modifiedCurve,
            ICurvePoint modifiedCurvePoint,
            DCMSnapInstanceType constraint)
        {
            this.ExistingCurve = existingCurve;

            this.ModifiedCurve = modifiedCurve;
            // Stored as given, without checking that this point lies on ModifiedCurve.
            this.ModifiedCurvePoint = modifiedCurvePoint;
            this.SnapLocation = snapLocation;
            this.Constraint = constraint;
            this.OnDrag = true;
            this.OnCurveCreate = false;
        }
        #endregion
    }
}
