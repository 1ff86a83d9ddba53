/*
 * Provides the base for linear dimensions. Subclasses supply the three geometry calculations, and
 * validity, numeric value and the IDimension geometry members all go through them. Validity and
 * value recalculate the geometry on every read rather than caching it. The dimension reports a
 * linear value format with an empty prefix, creates no occurrence for an instance and declares no
 * dependency on any evaluation.
 */
namespace OblaLio
{
    using System.Xml.Serialization;

    public abstract class LinearDimension : Dimension, ILinearDimension
    {
        public abstract ILinearDimensionGeometry CalculateGeometry();
        public abstract ILinearDimensionGeometry CalculateGeometry(DimensionCalculationFlags flags, OblaLio.Geometry.Matrix m1, OblaLio.Geometry.Matrix m2, IAnnotationView view1, IAnnotationView view2, bool trimFirstReference, bool trimSecondReference, OblaLio.Geometry.IPlane plane);
        public abstract ILinearDimensionGeometry CalculateGeometry(RemapEvaluation RemapReferences);
        protected internal LinearDimension(IEvalContext context, ILinearDimensionDef def)
        : base(context, def)
        {
        }

        /// <summary>
        /// Same as Moniker, but resolved against the given context instead of this dimension's own.
        /// </summary>
        public IMoniker<ILinearDimension> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ILinearDimension>(sourceContext);
        }

        public IMoniker<ILinearDimension> Moniker
        {
            get { return GetMoniker<ILinearDimension>(Context); }
        }

        public new ILinearDimensionDef Definition
        {
            get { return (ILinearDimensionDef) base.Definition; }
        }

        /// <summary>
        /// Gives null instead of an occurrence, so code creating occurrences for instances gets
        /// nothing back for linear dimensions.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        /// <summary>
        /// Re-declared with new only to pass through to the base; a call through a base-class
        /// reference reaches the base member directly.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        public new void Update()
        {
            base.Update();
        }

        public override string DimensionPrefixFormat
        {
            get { return string.Empty; }
        }

        public override DimensionStringFormat ValueFormat
        {
            get { return DimensionStringFormat.Linear; }
        }

        #region IDimension Members

        /// <summary>
        /// The explicit interface members forward to the abstract overloads, handing back the
        /// linear geometry as general geometry data.
        /// </summary>
        IDimensionGeometryData IDimension.CalculateGeometry(DimensionCalculationFlags flags, OblaLio.Geometry.Matrix m1, OblaLio.Geometry.Matrix m2, IAnnotationView view1, IAnnotationView view2, bool trimFirstReference, bool trimSecondReference, OblaLio.Geometry.IPlane plane)
        {
            return CalculateGeometry(flags, m1, m2, view1, view2, trimFirstReference, trimSecondReference, plane);
        }

        IDimensionGeometryData IDimension.CalculateGeometry(RemapEvaluation RemapReferences) { return CalculateGeometry(RemapReferences); }
        IDimensionGeometryData IDimension.CalculateGeometry() { return CalculateGeometry(); }

        public override bool IsValid
        {
            get
            {
                // A null geometry counts as invalid, and each read runs a full calculation.
                var geo = CalculateGeometry();
                return (geo != null) && geo.IsValid;
            }
        }

        public override double Value
        {
            get 
            {
                // Falls back to 0.0 when no geometry is calculated, so zero can mean either a real
                // zero length or a failed calculation.
                var geo = CalculateGeometry();
                return geo != null ? geo.Value : 0.0; 
            }
        }

        #endregion

        public override bool IsDependentOn(IEvaluation eval)
        {
            // Returns false for every evaluation passed in, including null.
            return false;
        }
    }
}
