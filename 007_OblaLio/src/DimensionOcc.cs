/*
 * A dimension occurrence that forwards almost every member to the master dimension reached through
 * TransformOcc, and converts geometry between master and occurrence coordinates. Setters for
 * tolerance, user string, label, expression and note colour write straight to the master, so a
 * change made through one occurrence shows up in every occurrence that shares that master. Members
 * that return other evaluations are mapped through Occurrence.GetEquivalentOccurrence into this
 * occurrence's context. Planes and frames leave the master through TransformFromMaster, and
 * incoming planes enter it through TransformToMaster. Monikers are built from this occurrence, not
 * from the master.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;
using System.Collections.Generic;

namespace OblaLio
{
    public class DimensionOcc : TransformOcc, IDimensionOcc
    {
        public DimensionOcc(ITransformInstance instance, IDimension original) : base(instance, original) { }

        /// <summary>
        /// The numeric value is returned exactly as the master computes it, with no transform
        /// applied.
        /// </summary>
        public double Value => Master.Value;

        public DimensionTolerance Tolerance
        {
            get => Master.Tolerance;
            set => Master.Tolerance = value;
        }

        /// <summary>
        /// The dependency is tested between originals, not masters, so only an IOccurrence argument
        /// can give true. Any other evaluation returns false, even when the master depends on it.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval) => eval is IOccurrence occ ? Original.IsDependentOn(occ.Original) : false;
        public bool IsPlanar => Master.IsPlanar;

        /// <summary>
        /// Virtual, so subclasses can report a constraint type other than the master's.
        /// </summary>
        public virtual DimensionConstraintType DimensionConstraintType => Master.DimensionConstraintType;

        public DimensionStringFormat ValueFormat => Master.ValueFormat;

        public string DimensionPrefixFormat => Master.DimensionPrefixFormat;

        public IDimensionGeometryData CalculateGeometry() => Master.CalculateGeometry();
        public IDimensionGeometryData CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2, IAnnotationView view1, IAnnotationView view2, bool trimFirstReference, bool trimSecondReference, IPlane plane)
            => Master.CalculateGeometry(flags, m1, m2, view1, view2, trimFirstReference, trimSecondReference, plane);

        public IDimensionGeometryData CalculateGeometry(RemapEvaluation RemapReferences) => Master.CalculateGeometry(RemapReferences);
        public IList<IDerivedGeometry> Items => Master.Items;

        /// <summary>
        /// The caller's plane is in occurrence coordinates, so a transformed copy is moved into
        /// master space before the query. The height range and default height are passed back as
        /// the master computes them, without converting them back.
        /// </summary>
        public bool TryGetHeightInPlane(IPlane frame, out Interval heightRange, out double defaultHeight) => Master.TryGetHeightInPlane(frame.CreateTransformedCopy(TransformToMaster), out heightRange, out defaultHeight);

		public IDimensionRepresentation DimensionRepresentation
		{
			// The getter maps the master's representation to its equivalent occurrence here. The
			// setter stores the given value on the master unchanged, so a get after a set need not
			// return the same object.
			get => Occurrence.GetEquivalentOccurrence(this, Master.DimensionRepresentation);
			set => Master.DimensionRepresentation = value;
		}

		public ISketchDimensionProxy SuperSketchDimensionProxy
		{
			// Same mapping as DimensionRepresentation: the getter returns the equivalent
			// occurrence, and the setter writes the raw value to the shared master.
			get => Occurrence.GetEquivalentOccurrence(this, Master.SuperSketchDimensionProxy);
			set => Master.SuperSketchDimensionProxy = value;
		}

		public bool IsSuperSketchDimension => Master.IsSuperSketchDimension;

		/// <summary>
		/// This mirrors TryGetHeightInPlane: the master's plane is carried into occurrence
		/// coordinates with TransformFromMaster.
		/// </summary>
		public IPlane SuperSketchPlane => Plane.CreateTransformedCopy(Master.SuperSketchPlane, TransformFromMaster);

		public bool HasValidFit => Master.HasValidFit;

		public double? HoleUpperDeviation => Master.HoleUpperDeviation;

        public double? HoleLowerDeviation => Master.HoleLowerDeviation;

        public double? ShaftUpperDeviation => Master.ShaftUpperDeviation;

        public double? ShaftLowerDeviation => Master.ShaftLowerDeviation;

        public bool CanHaveUserString
        {
            get => Master.CanHaveUserString;
            set => Master.CanHaveUserString = value;
		}

        public bool AcceptingUserString
        {
            get => Master.AcceptingUserString;
            set => Master.AcceptingUserString = value;
		}

        public string UserString
        {
            get => Master.UserString;
            set => Master.UserString = value;
		}

        public string Label
        {
            get => Master.Label;
            set => Master.Label = value;
		}

        public string Expression
        {
            get => Master.Expression;
            set => Master.Expression = value;
        }

        public bool NoteColorOverride
        {
            get => Master.NoteColorOverride;
            set => Master.NoteColorOverride = value;
        }

        /// <summary>
        /// Handlers are attached to the master's event, so they are raised by the master, whose
        /// state every occurrence of it shares.
        /// </summary>
        public event UserStringAcceptedHandler UserStringAccepted {
            add => Master.UserStringAccepted += value;
            remove => Master.UserStringAccepted -= value;
        }

        /// <summary>
        /// The moniker is built from this occurrence and its own Context, so it identifies the
        /// occurrence rather than the master.
        /// </summary>
        public IMoniker<IDimension> Moniker => this.GetMoniker<IDimension>(Context);
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker => this.GetMoniker<IFramedEvaluation>(Context);

        /// <summary>
        /// The new occurrence uses this one as its original, so occurrences can nest. The cast
        /// throws if the instance is not an ITransformInstance.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance) => new DimensionOcc((ITransformInstance)instance, this);

        IMoniker<IDimension> IHasMoniker<IDimension>.GetTargetMoniker(IEvalContext sourceContext) => GetTargetMoniker(sourceContext);

        IDimension IOccurrence<IDimension>.Original => Original;

        /// <summary>
        /// The master evaluation
        /// </summary>
        public new IDimension Master => (IDimension)base.Master;

        /// <summary>
        /// The original on which this occurrence is based.
        /// </summary>
        public new IDimension Original => (IDimension)base.Original;

        IDimension IOccurrence<IDimension>.Master => Master;

        /// <summary>
        /// The definition on which this occurrence is based.
        /// </summary>
        public IDimensionDef Definition => null;

        IMoniker<IDimension> IHasMoniker<IDimension>.Moniker => Moniker;

        /// <summary>
        /// Unlike the Moniker properties, which use this occurrence's Context, this uses the
        /// caller's sourceContext.
        /// </summary>
        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IFramedEvaluation>(sourceContext);

        /// <summary>
        /// Construct a target moniker to this evaluation, suitable for use from the specified source
        /// context.
        /// </summary>
        /// <param name="sourceContext">The context from which the target moniker will be used, or
        /// <c>null</c> if the target moniker will be written to a file.</param>
        /// <returns>The target moniker, or <c>null</c> if this evaluation cannot be reached from
        /// the specified source context.</returns>
        public IMoniker<IDimension> GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IDimension>(sourceContext);

        /// <summary>
        /// Get the coordinate system in which this evaluation was defined.
        /// </summary>
        public IFrame Frame => ((IFramedEvaluation)Master).Frame.CreateTransformedCopy(TransformFromMaster);

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker => this.GetMoniker<IFramedEvaluation>(Context);

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IFramedEvaluation>(sourceContext);

        /// <summary>
        /// Validity comes from the master. The cast throws if the master does not implement
        /// IValidEvaluation.
        /// </summary>
        public bool IsValid => ((IValidEvaluation)Master).IsValid;

	}
}
