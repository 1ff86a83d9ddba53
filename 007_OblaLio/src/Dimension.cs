/*
 * Holds the evaluated and stored state of a dimension, plus geometric checks on what it measures.
 * Dimension reads its tolerance, label, expression and monikers through its DimensionDef. It
 * resolves monikers in its own context first and then in each context from
 * DocManager.Instance.EvalContexts, and keeps fit deviations cached until Update clears them. It
 * also runs in-place user string editing for super sketch dimensions, mirroring edit state into
 * the session's SuperSketchContext, which changes what Tolerance returns. DimensionDef backs
 * itself up before each change and writes a v2 layout while reading v1 or v2. DimensionExtensions
 * inspects referenced faces and edges to tell whether a measured cylinder or pair of opposed
 * planes is internal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Pmi;
using OblaLio.Serialization;
using OblaLio.Sketch;
using static OblaLio.UserInterface.Session;

namespace OblaLio
{
    /// <summary>
    /// Base for evaluated dimensions. Derived classes supply the value, validity, items, formats
    /// and dependency test, and the three CalculateGeometry members here only throw.
    /// </summary>
    public abstract class Dimension : Evaluation, IDimension, IFramedEvaluation
    {
        /// <summary>
        /// The IFramedEvaluation members and the IHasMoniker&lt;IFramedEvaluation&gt; members give
        /// the same results: a moniker from GetMoniker for this evaluation's own Context, or for
        /// the caller's source context.
        /// </summary>
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get
            {
                return GetMoniker<IFramedEvaluation>(Context);
            }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get
            {
                return GetMoniker<IFramedEvaluation>(Context);
            }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(
          IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }
        #region Private Members
        /// <summary>
        /// Used only through CheckUpdate, which hands this dimension to it.
        /// </summary>
        private CachedDataState cachedDataState;
        /// <summary>
        /// The four deviation fields are filled by HasValidFit through TryGetExplicitDeviations and
        /// reset to null by Update. A null upper value means they still have to be computed for the
        /// current state.
        /// </summary>
        private double? holeUpperDeviation;
        private double? holeLowerDeviation;
        private double? shaftUpperDeviation;
        private double? shaftLowerDeviation;
        /// <summary>
        /// Works together with defaultOverride in CanHaveUserString. A null defaultOverride means
        /// neither a read nor a write has fixed the value yet.
        /// </summary>
        private bool canHaveUserString;
        private bool? defaultOverride;
        /// <summary>
        /// Changed only through AcceptingUserString, or cleared directly when CanHaveUserString is
        /// set to false.
        /// </summary>
        private bool acceptingUserString;
        #endregion

        protected internal Dimension(IEvalContext context, IDimensionDef def) : base(context, def)
        {
        }

        #region IDimension Members

        public abstract bool IsValid { get; }
        public abstract double Value { get; }
        public IMoniker<IDimension> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDimension>(sourceContext);
        }

        public IMoniker<IDimension> Moniker
        {
            get
            {
                return GetMoniker<IDimension>(Context);
            }
        }

        public IDimensionDef Definition
        {
	        get { return (IDimensionDef)base.Definition; }
        }
        public abstract bool IsDependentOn(IEvaluation eval);
        public abstract IList<IDerivedGeometry> Items { get; }
        public abstract DimensionStringFormat ValueFormat { get; }

        public abstract string DimensionPrefixFormat { get; }
        #endregion

        #region IPersistable Members

        /// <summary>
        /// Adds the update state of each determinant of the parent on top of the base state, when
        /// the parent exposes determinants through IAnnotationHasDeterminants. The recorded state
        /// therefore also covers those determinants.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
        	base.RecordUpdateState(state);

        	var determinantsHost = Parent as IAnnotationHasDeterminants;
        	if (determinantsHost == null) return;

        	foreach (var determinant in determinantsHost.Determinants)
        	{
        		state.AddState(determinant.UpdateState);
        	}
        }

        #endregion

        #region IUpdatable Members

        /// <summary>
        /// Drops the cached fit deviations after the base update, so the next HasValidFit call
        /// computes them again from the current Tolerance and Value.
        /// </summary>
        public void Update()
        {
        	base.Update();

        	holeUpperDeviation = null;
        	holeLowerDeviation = null;
        	shaftUpperDeviation = null;
        	shaftLowerDeviation = null;
		}
        protected void CheckUpdate()
        {
        	cachedDataState.CheckUpdate(this);
        }

        #endregion

        /// <summary>
        /// The stored moniker is resolved in this Context first. If that gives null, each context
        /// in DocManager.Instance.EvalContexts is tried until NominalHelper.IsAlive accepts a
        /// result. If none passes, the last tried result is returned, and it may be null or not
        /// alive. Setting null clears the moniker on the definition.
        /// </summary>
        public ISketchDimensionProxy SuperSketchDimensionProxy
        {
            get
            {
                if (Definition.SuperSketchDimensionProxy == null) return null;
                var proxy = Definition.SuperSketchDimensionProxy.Resolve(Context);
                if (proxy != null) return proxy;

                foreach (var context in DocManager.Instance.EvalContexts)
                {
                    proxy = Definition.SuperSketchDimensionProxy.Resolve(context);
                    if (NominalHelper.IsAlive(proxy)) break;
                }
                return proxy;
            }
            set
            {
                Definition.SuperSketchDimensionProxy = value != null ? value.Moniker : null;
            }
        }

        /// <summary>
        /// True when the parent has at least one IDCMSketchCurveContainer child; it tests the
        /// parent, not the measured geometry.
        /// </summary>
        public bool IsSuperSketchDimension
        {
            get { return Parent.GetChildren<IDCMSketchCurveContainer>().Any(); }
        }

        /// <summary>
        /// Prefers the plane of a super sketch that owns a determinant of one of the measured
        /// items, then the plane of the parent's active sketch. Returns null when this is not a
        /// super sketch dimension or neither search finds a sketch.
        /// </summary>
        public IPlane SuperSketchPlane
        {
            get
            {
                if (!IsSuperSketchDimension) return null;
                foreach (var derivedGeometry in Items)
                {
                    foreach (var item in derivedGeometry.Determinants(Context))
                    {
                        var superSketch = item.GetParent<IDCMSketchCurveContainer>();
                        if (superSketch != null) return ((IPlanarEvaluation)superSketch).Plane;
                    }
                }
                foreach (var sketch in Parent.GetChildren<IDCMSketchCurveContainer>())
                {
                    if (sketch.ActiveSketch) return ((IPlanarEvaluation)sketch).Plane;
                }
                return null;
            }
        }

        public virtual DimensionConstraintType DimensionConstraintType
        {
            get { return DimensionConstraintType.Unknown; }
        }

        /// <summary>
        /// ForcePaperSpace compares this against Release5SP1.
        /// </summary>
        protected BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get { return Definition.CreatedInVersion; }
        }

        /// <summary>
        /// The success result of TryGetParentFrame is discarded, so the caller gets whatever that
        /// call wrote to the out value.
        /// </summary>
        public IFrame Frame
        {
            get
            {
                IFrame frame;
                DimensionHelper.TryGetParentFrame(this, out frame);
                return frame;
            }
        }

        /// <summary>
        /// True when a parent plane can be found; the plane itself is thrown away.
        /// </summary>
        public bool IsPlanar
        {
            get
            {
                IPlane plane;
                return TryGetPlane(out plane);
            }
        }

        /// <summary>
        /// Example: a dimension created in a release before Release5SP1 gives false even under an
        /// IViewAnnotationFrameNewBase parent. From Release5SP1 on, only the parent's type decides.
        /// </summary>
        public static bool IsForcePaperSpace(
          BuildVersion.MajorReleaseVersions createdInVersion,
          IEvaluation parent)
        {
            if (createdInVersion < BuildVersion.MajorReleaseVersions.Release5SP1)
                return false;
            return parent is IViewAnnotationFrameNewBase;
        }

        protected bool ForcePaperSpace
        {
            get
            {
                return Dimension.IsForcePaperSpace(CreatedInVersion, Parent);
            }
        }

        protected void TryApplyViewAnnotationFrameTransforms(
          ref Matrix matrix0,
          ref Matrix matrix1)
        {
            Dimension.TryApplyViewAnnotationFrameTransforms(Parent, ref matrix0, ref matrix1);
        }

        /// <summary>
        /// Post-multiplies both matrices by the inverse of the frame's Transformation, with the
        /// inverse on the right. When the parent is not an IAnnotationFrame, both matrices are left
        /// as they are.
        /// </summary>
        public static void TryApplyViewAnnotationFrameTransforms(
          IEvaluation parent,
          ref Matrix matrix0,
          ref Matrix matrix1)
        {
            if (!(parent is IAnnotationFrame annotationFrame))
                return;
            Matrix transformation = annotationFrame.Transformation.Inverse;
            matrix0 = matrix0 * transformation;
            matrix1 = matrix1 * transformation;
        }

        /// <summary>
        /// The incoming values of matrix0 and matrix1 are overwritten with the views' transforms,
        /// so here the ref parameters act only as outputs. Each is then post-multiplied by the
        /// inverse of orientationMatrix.
        /// </summary>
        public static void TryApplyViewAnnotationFrameTransforms(
          IAnnotationView view0,
          IAnnotationView view1,
          Matrix orientationMatrix,
          ref Matrix matrix0,
          ref Matrix matrix1)
        {
            matrix0 = view0.GetTransform();
            matrix1 = view1.GetTransform();
            Matrix matrix2 = orientationMatrix.Inverse;
            matrix0 = matrix0 * matrix2;
            matrix1 = matrix1 * matrix2;
        }

        /// <summary>
        /// Single-view form of the overload above, with the same overwrite of matrix0.
        /// </summary>
        public static void TryApplyViewAnnotationFrameTransforms(
          IAnnotationView view0,
          Matrix orientationMatrix,
          ref Matrix matrix0)
        {
            matrix0 = view0.GetTransform();
            Matrix matrix1 = orientationMatrix.Inverse;
            matrix0 = matrix0 * matrix1;
        }

        protected bool TryGetPlane(out IPlane plane)
        {
            return DimensionHelper.TryGetParentPlane(this, out plane);
        }

        /// <summary>
        /// All three explicit CalculateGeometry implementations throw
        /// Error.AbstractMemberException. A derived class has to provide its own implementation of
        /// these IDimension members for calls through the interface to work.
        /// </summary>
        IDimensionGeometryData IDimension.CalculateGeometry()
        {
            throw Error.AbstractMemberException(this);
        }

        IDimensionGeometryData IDimension.CalculateGeometry(
          DimensionCalculationFlags flags,
          Matrix m1,
          Matrix m2,
          IAnnotationView view1,
          IAnnotationView view2,
          bool trimFirstReference,
          bool trimSecondReference,
          IPlane plane)
        {
            throw Error.AbstractMemberException(this);
        }

        IDimensionGeometryData IDimension.CalculateGeometry(
          RemapEvaluation RemapReferences)
        {
            throw Error.AbstractMemberException(this);
        }

        public DimensionTolerance Tolerance
        {
            // The session edit flag is checked together with IsSuperSketchDimension, not with this
            // dimension's own AcceptingUserString. While any dimension is being edited, every
            // super sketch dimension therefore reports DimensionTolerance.None with Type set to
            // Driven, whatever is stored. Otherwise a resolved representation's tolerance wins
            // over the definition's.
            get
            {
                if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.IsDimensionBeingOnEdit && IsSuperSketchDimension)
                {
                    var tol = DimensionTolerance.None;
                    tol.Type = DimensionToleranceType.Driven;
                    return tol;
                }

                var dimRep = DimensionRepresentation;
                if (dimRep != null)
                    return dimRep.Tolerance;
                return Definition.Tolerance;
            }
            // Writes to the representation when one resolves, and always to the definition, so the
            // two stay in step.
            set
            {
                var dimRep = DimensionRepresentation;
                if (dimRep != null)
                    dimRep.Tolerance = value;
                Definition.Tolerance = value;
            }
        }

        public ICollection<INote> Notes
        {
            get { return GetChildren<INote>(); }
        }

        /// <summary>
        /// Joins the projected height ranges of every item that can give one. The default height is
        /// the first item's default, worked out again from each further item's overlap with the
        /// joined range, or otherwise the middle of the joined range. Returns false,
        /// with an empty range and a height of 0, for a null plane or when no item gives a range.
        /// </summary>
        public virtual bool TryGetHeightInPlane(
          IPlane plane,
          out Interval heightRange,
          out double defaultHeight)
        {
            // The outputs are set first so that the early false return leaves an empty range and a
            // height of 0.
            heightRange = Interval.Empty;
            defaultHeight = 0;
            if (plane == null) return false;
            var dirZ = plane.DirZ;
            var origin = plane.Origin;
            var dirX = plane.DirX;
            var dirY = plane.DirY;
            var height = new double?();
            // Only items implementing IHasProjectedExtremes take part, and items whose
            // TryGetProjectionReferenceHeight fails are skipped.
            foreach (var eval in Walk.Filter<IHasProjectedExtremes>(Items))
            {
                Interval itemHeightRange;
                double itemDefaultHeight;
                if (eval.TryGetProjectionReferenceHeight(Context, plane, ForcePaperSpace, out itemHeightRange, out itemDefaultHeight))
                {
                    if (heightRange.IsEmpty)
                    {
                        heightRange = itemHeightRange;
                        height = itemDefaultHeight;
                    }
                    else
                    {
                        if (height.HasValue)
                        {
                            // Example: with a joined range of [0,10], a next item of [4,20]
                            // overlaps in [4,10], so the height becomes 7. An item of [12,20] lies
                            // above, so the height becomes 10. An item of [-8,-2] lies below, so
                            // the height becomes 0. Each further item replaces the height found so
                            // far.
                            var interval = Interval.Intersect(heightRange, itemHeightRange, Accuracy.LengthAccuracy);
                            if (!interval.IsEmpty)
                                height = interval[0.5];
                            else if (itemHeightRange.High < heightRange.Low + Accuracy.LengthAccuracy)
                                height = heightRange.Low;
                            else
                                height = heightRange.High;
                        }
                        // Uniting comes after the height is chosen, so the checks above compare
                        // only against the range built from the earlier items.
                        heightRange = Interval.Unite(heightRange, itemHeightRange);
                    }
                }
            }
            if (height.HasValue)
                defaultHeight = height.Value;
            else if (!heightRange.IsEmpty)
                defaultHeight = heightRange[0.5];
            return !heightRange.IsEmpty;
        }

        /// <summary>
        /// Resolves in the same order as SuperSketchDimensionProxy: own Context first, then each
        /// context in DocManager.Instance.EvalContexts until NominalHelper.IsAlive accepts a
        /// result.
        /// </summary>
        public IDimensionRepresentation DimensionRepresentation
        {
            get
            {
                if (Definition.DimensionRepresentation == null) return null;
                var dimensionRepresentation = Definition.DimensionRepresentation.Resolve(Context);
                if (dimensionRepresentation == null)
                {
                    foreach (var context in DocManager.Instance.EvalContexts)
                    {
                        dimensionRepresentation = Definition.DimensionRepresentation.Resolve(context);
                        if (NominalHelper.IsAlive(dimensionRepresentation)) break;
                    }
                }
                return dimensionRepresentation;
            }
            set
            {
                if (value == null)
                    Definition.DimensionRepresentation = null;
                else
                    Definition.DimensionRepresentation = value.Moniker;
            }
        }

        public bool HasValidFit
        {
        	get
        	{
        		// The unit and standard check runs before the cache test. An ISO fit in US
        		// customary units, or a US fit in metric units, gives false even when deviations
        		// are cached.
        		var docUnits = this.GetUnits().UnitsType;
        		var fitStandard = this.Tolerance.Fit.Standard;

        		// ISO Limits and Fits cannot be used with feet or inches as native units
        		if (docUnits == UnitsType.USCustomary && fitStandard == LimitsAndFitsStandard.Iso ||
				    docUnits == UnitsType.Metric      && fitStandard == LimitsAndFitsStandard.Us)
        			return false;

        		// already calculated and cached
        		if (this.holeUpperDeviation != null && this.shaftUpperDeviation != null)
        			return true;

        		// A tolerance that is not of type Fit gives false without touching the cached
        		// fields.
        		if (this.Tolerance.Type != DimensionToleranceType.Fit)
					return false;

				// C# requires out parameters to be assigned, so all four fields are overwritten on
				// every normal return. A later call treats them as cached whenever both upper
				// values are non-null.
				var ok = this.Tolerance.Fit.TryGetExplicitDeviations(this.Value, out this.holeUpperDeviation, out this.holeLowerDeviation, out this.shaftUpperDeviation, out this.shaftLowerDeviation);
        		return ok;
        	}
        }


        /// <summary>
        /// Each deviation getter runs HasValidFit first, which may compute and cache all four
        /// values. Null means there is no valid fit for the current units, standard or tolerance
        /// type.
        /// </summary>
        public double? HoleUpperDeviation
        {
	        get { return this.HasValidFit ? this.holeUpperDeviation : null; }
        }

        public double? HoleLowerDeviation
        {
	        get { return this.HasValidFit ? this.holeLowerDeviation : null; }
        }

        public double? ShaftUpperDeviation
        {
	        get { return this.HasValidFit ? this.shaftUpperDeviation : null; }
        }

        public double? ShaftLowerDeviation
        {
	        get { return this.HasValidFit ? this.shaftLowerDeviation : null; }
        }

		public bool CanHaveUserString
        {
			#region Get Method
			get
            {

            	// defaultOverride is set on the first read unless a set came first, so the default
            	// comes from IsSuperSketchDimension at most once. After that, a set value or that
            	// first default is kept even if the dimension later moves.
            	if (this.defaultOverride == null)
            	{
            		this.defaultOverride = this.IsSuperSketchDimension;
					this.canHaveUserString = this.defaultOverride.Value;
				}

                return this.canHaveUserString;

            }
            #endregion

            #region Set Method
            // A set always fixes defaultOverride, so later reads no longer consult
            // IsSuperSketchDimension. Turning the value off clears userString and
            // acceptingUserString directly, without raising UserStringAccepted or resetting the
            // session edit flags that AcceptingUserString sets.
            set
            {
				this.defaultOverride = value;
				if(this.canHaveUserString == value) return;

				this.canHaveUserString = value;

				if (this.canHaveUserString == false)
				{
					this.userString = string.Empty;
					this.acceptingUserString = false;
				}
            }
            #endregion
        }

        public bool AcceptingUserString
        {
            #region Get Method
            get
            {
                return this.acceptingUserString;
            }
            #endregion

            #region Set Method
            set
            {
                // Reading CanHaveUserString here may itself fix its default on first use.
                if (!this.CanHaveUserString)
                    return;

                if (this.acceptingUserString != value)
                {
                    this.acceptingUserString = value;
                    // Mirrored into the session-wide IsDimensionBeingOnEdit, which the Tolerance
                    // getter reads.
                    OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.IsDimensionBeingOnEdit = value;

                    // Starting to accept clears the text, and stopping raises UserStringAccepted
                    // with the text gathered so far, before IsDimensionNameOnEdit is cleared.
                    // Setting the same value again does nothing, so the event is not raised twice.
                    if (this.acceptingUserString)
                        this.userString = string.Empty;
                    else if (this.UserStringAccepted != null)
                        this.UserStringAccepted(this, this.userString);

                    if (!this.acceptingUserString)
                    {
                        OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.IsDimensionNameOnEdit = false;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Starts empty, and UserString stores null as empty, so this field stays non-null.
        /// </summary>
        private string userString = string.Empty;

        public string UserString
        {
            #region Get Method
            get
            {
                return this.userString;
            }
            #endregion

            #region Set Method
            set
            {
                // Writes are dropped unless an edit has been opened through AcceptingUserString.
                if (!this.AcceptingUserString)
                    return;
				// Skip empty input for super sketch dimensions
                if (this.IsSuperSketchDimension && string.IsNullOrEmpty(value))
					return;

				// Null gets this far only for dimensions that are not super sketch dimensions, and
				// it is stored as an empty string.
				if (this.userString != value)
                {
                    this.userString = value ?? string.Empty;
                }

            }
            #endregion
        }
        /// <summary>
        /// Raised only when AcceptingUserString changes from true to false, carrying the text at
        /// that moment.
        /// </summary>
        public event UserStringAcceptedHandler UserStringAccepted;

        public string Label
        {
            get
            {
                return Definition.Label;
            }
            set
            {
                Definition.Label = value;
            }
        }

        public string Expression
        {
            get
            {
                return Definition.Expression;
            }
            set
            {
                Definition.Expression = value;
                // Only a null or empty expression triggers ClearDependentDimensions on
                // DCMDataManagerBase.Instance for this dimension. A non-empty value is just
                // stored.
                if(String.IsNullOrEmpty(value))
                    DCMDataManagerBase.Instance.ClearDependentDimensions(this);
            }
        }

        /// <summary>
        /// Kept only on this evaluation object; it is not among the values DimensionDef writes in
        /// GetObjectData.
        /// </summary>
        public bool NoteColorOverride { get; set; }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast throws InvalidCastException if the instance is not an ITransformInstance.
            return new DimensionOcc((ITransformInstance)instance, this);
        }


        /// <summary>
        /// Gives default labels to unlabeled super sketch dimensions in documents last saved at or
        /// before Release202Dev. It returns without change when the super sketcher license is off,
        /// doc is null, the package file name fails FileName.IsOblaLioFile, or the document has no
        /// dimension definitions.
        /// </summary>
        public static void CreateSSDimensionLabels(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (lastSavedVersion > BuildVersion.MajorReleaseVersions.Release202Dev || !License.Instance.IsSuperSketcherEnabled)
                return;

            if (doc == null)
                return;

            var fileName = docPackage != null ? docPackage.Path : string.Empty;
            // A missing package path is checked as an empty name rather than skipped.
            if (!FileName.IsOblaLioFile(string.IsNullOrEmpty(fileName) ? string.Empty : System.IO.Path.GetFileName(fileName), false))
                return;

            var definitions = doc.Definitions.OfType<IDimensionDef>().ToList();
            if (definitions.IsEmpty())
                return;

            // Collect all dims that are created from superSketch tools, grouped by parent.
            //  Dims without a label are given a default label below.
            Dictionary<ObjectId, IList<IDimensionDef>> allSuperSketchDims = new Dictionary<ObjectId, IList<IDimensionDef>>();
            // Membership depends only on a non-null SuperSketchDimensionProxy moniker. Order
            // within each group follows doc.Definitions.
            foreach (var defDims in definitions)
            {
                if (defDims.SuperSketchDimensionProxy != null)
                {
                    IList<IDimensionDef> superSketchDims;
                    if (allSuperSketchDims.TryGetValue(defDims.ParentId, out superSketchDims))
                    {
                        superSketchDims.Add(defDims);
                    }
                    else
                    {
                        allSuperSketchDims[defDims.ParentId] = new List<IDimensionDef>() { defDims };
                    }
                }
            }

            foreach (var parentDimLabel in allSuperSketchDims.Values)
            {
                // Numbering restarts at 1 for each parent and advances only on unlabeled
                // dimensions. Example: labels "", "Width", null, "" become D1, Width, D2, D3.
                int index = 1;
                foreach (var dimLabel in parentDimLabel)
                {
                    if (string.IsNullOrEmpty(dimLabel.Label))
                    {
                        dimLabel.Label = string.Format("D{0}", index++);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stored state of a dimension: tolerance, monikers to its representation and super sketch
    /// proxy, label and expression. Each setter skips equal values and calls Backup before changing
    /// one.
    /// </summary>
    [Serializable]
    public abstract class DimensionDef : VersionedDefinitionWithUpdate, IDimensionDef
    {

        DimensionTolerance tolerance;
        IMoniker<IDimensionRepresentation> dimensionRepresentationMoniker;
        IMoniker<ISketchDimensionProxy> superSketchDimensionProxy;
        string labelString;
        string expressionString;

        /// <summary>
        /// Label and expression start empty; both monikers start null.
        /// </summary>
        public DimensionDef(IDefinition parent, DimensionTolerance tolerance)
            : base(parent)
        {
            this.tolerance = tolerance;
            labelString = string.Empty;
            expressionString = string.Empty;
        }


        /// <summary>
        /// Copies through the IDimensionDef interface, so any IDimensionDef can act as the source,
        /// while the parent comes from the first argument.
        /// </summary>
        public DimensionDef(IDefinition parent, IDimensionDef other)
            : base(parent)
        {
            this.tolerance = other.Tolerance;
            this.dimensionRepresentationMoniker = other.DimensionRepresentation;
            this.superSketchDimensionProxy = other.SuperSketchDimensionProxy;
            this.labelString = other.Label;
            this.expressionString = other.Expression;
        }

        /// <summary>
        /// Copies the base state through base(other), then the five fields of this class.
        /// </summary>
        protected DimensionDef(DimensionDef other)
            : base(other)
        {
            tolerance = other.tolerance;
            dimensionRepresentationMoniker = other.dimensionRepresentationMoniker;
            superSketchDimensionProxy = other.superSketchDimensionProxy;
            labelString = other.labelString;
            expressionString = other.expressionString;
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            // The worker and the UpdateWorkerKey below both come from
            // DefaultDefinitionUpdateWorkerWithNoPostUpdate.
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey; }
        }

        /// <summary>
        /// With no proxy moniker the update always succeeds. Otherwise the document's
        /// ISketchDimensionProxyDef whose PersistentId equals the moniker's Id must exist and
        /// update successfully, or false is returned. The moniker is cast to BasicMoniker, which
        /// throws InvalidCastException for any other moniker type.
        /// </summary>
        public override bool Update()
        {
            if (SuperSketchDimensionProxy != null)
            {
                var proxy = Document.GetDefinitionsWithUpdate<ISketchDimensionProxyDef>().
                    FirstOrDefault(p => p.PersistentId == ((BasicMoniker)SuperSketchDimensionProxy).Id);

                if (proxy == null || !proxy.Update())
                    return false;
            }
            return true;
        }

        public IDimension GetEvaluation(IEvalContext context)
        {
            return (IDimension)base.GetEvaluation(context);
        }



        /// <summary>
        /// Leaves the fields unset; they are filled afterwards through one of the SetObjectData
        /// overloads.
        /// </summary>
        protected internal DimensionDef(IDeserializationProxy proxy)
          : base(proxy)
        {
        }

        /// <summary>
        /// Writes five named values after the base data and marks the stream with DimensionDef_v2.
        /// The key names match the fields that SetObjectData reads back from DimensionDef_v2.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("tolerance", tolerance);
            info.AddValue("dimensionRepresentationMoniker", dimensionRepresentationMoniker);
            info.AddValue("superSketchDimensionProxy", superSketchDimensionProxy);
            info.AddValue("label", labelString);
            info.AddValue("expression", expressionString);
            DeserializationProxy.SetType(info, typeof(DimensionDef_v2));
        }

        internal void SetObjectData(DimensionDef_v2 data)
        {
            tolerance = data.tolerance;
            dimensionRepresentationMoniker = data.dimensionRepresentationMoniker;
            superSketchDimensionProxy = data.superSketchDimensionProxy;
            labelString = data.label;
            expressionString = data.expression;
        }
        /// <summary>
        /// v1 data carries only tolerance and the representation moniker, so the proxy moniker and
        /// expression also stay null.
        /// </summary>
        internal void SetObjectData(DimensionDef_v1 data)
        {
            tolerance = data.tolerance;
            dimensionRepresentationMoniker = data.dimensionRepresentationMoniker;
        }

        #region IDimensionDef Members

        public DimensionTolerance Tolerance
        {
        	get { return this.tolerance; }
        	set
        	{
        		// An equal tolerance returns before Backup, so no backup is recorded for it.
        		if (this.tolerance == value) return;
        		base.Backup();
        		this.tolerance = value;
        	}
        }

        public IMoniker<IDimensionRepresentation> DimensionRepresentation
        {
            get { return dimensionRepresentationMoniker; }
            set
            {
                // With interface-typed operands, == is reference equality. Two distinct moniker
                // objects for the same target still count as a change and trigger Backup.
                if (dimensionRepresentationMoniker == value) return;
                base.Backup();
                dimensionRepresentationMoniker = value;
            }
        }

        public IMoniker<ISketchDimensionProxy> SuperSketchDimensionProxy
        {
            get { return superSketchDimensionProxy; }
            set
            {
                if (superSketchDimensionProxy == value) return;
                base.Backup();
                superSketchDimensionProxy = value;
            }
        }

        public string Label
        {
            get { return this.labelString; }
            set
            {
                // The static string.Equals is used, so a null stored string is allowed here. The
                // constructors that take values start it as empty, but one loaded from v1 data has
                // no label set.
                if (string.Equals(labelString, value)) return;
                base.Backup();
                this.labelString = value;
            }
        }

        public string Expression
        {
            get { return this.expressionString; }
            set
            {
                // Uses the same null-tolerant comparison as Label.
                if (string.Equals(expressionString, value)) return;
                base.Backup();
                this.expressionString = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Null results mean the shape gives no answer, and IsLimitsAndFitsInternal then moves on to
    /// the next candidate face.
    /// </summary>
    public static class DimensionExtensions
    {
        /// <summary>
        /// Steps from the face midpoint along the face normal by the radius and checks whether that
        /// lands exactly on the axis. Example: radius 5, with the midpoint 5 from the axis. A
        /// normal pointing toward the axis reaches it and gives true. A normal pointing away ends
        /// 10 from the axis and gives false. Faces without cylinder geometry give null.
        /// </summary>
        static bool? IsCylinderInternal(this INominalFace nominalFace)
        {
            if (nominalFace == null)
                return null;

            ICylinder cylinder = nominalFace.GetGeometry<ICylinder>();
            if (cylinder == null)
                return null;

            IFace face = nominalFace.ModelerFace;
            Direction dir = FaceGeometry.Normal(face);
            Point3D p = FaceGeometry.MidPoint(face) + cylinder.Radius * dir;
            Point3D q = cylinder.Axis.ProjectPoint(p).Point;

            return (p == q);
        }

        /// <summary>
        /// Needs two distinct planar faces with opposite normals, or gives null. Example: face2 at
        /// z=0 with normal +z and face1 at z=10 with normal -z give a difference of +z, not
        /// opposite to face2's normal, so true (the normals face each other). Flipping both normals
        /// makes it opposite and gives false.
        /// </summary>
        static bool? IsWidthInternal(this INominalFace nominalFace1, INominalFace nominalFace2)
        {
            if (nominalFace1 == null || nominalFace2 == null || nominalFace1 == nominalFace2)
                return null;

            IPlane plane1 = nominalFace1.GetGeometry<IPlane>();
            IPlane plane2 = nominalFace2.GetGeometry<IPlane>();
            if (plane1 == null || plane2 == null)
                return null;

            Direction norm1 = FaceGeometry.Normal(nominalFace1.ModelerFace);
            Direction norm2 = FaceGeometry.Normal(nominalFace2.ModelerFace);

            if (!norm1.IsOppositeTo(norm2))
                return null;

            Vector diff = (plane1.ProjectPoint(plane2.Origin).Point - plane2.Origin);
            return (!diff.Direction.IsOppositeTo(norm2));
        }


        public static bool? IsLimitsAndFitsInternal(this IDimension dimension)
        {
            // With one item, its single determinant decides: a face by the cylinder test, a
            // circular edge through its faces, a hole directly.
            if (dimension.Items.Count == 1)
            {
                var determinants = new List<IEvaluation>(dimension.Items[0].Determinants(dimension.Context));
                if (determinants.Count != 1)
                    return null;

                INominalFace nominalFace = determinants[0] as INominalFace;
                if (nominalFace == null)
                {
                    INominalEdge edge = determinants[0] as INominalEdge;
                    if (edge == null)
                    {
                        // A single hole determinant gives true at once, without any geometric
                        // check.
                        if (!(determinants[0] is INominalHole))
                            return null;

                        return true;
                    }

                    if (edge.GetGeometry<ICircle>() == null)
                        return null;

                    // The circular edge's adjacent faces are tried in order, and the first one
                    // with cylinder geometry decides.
                    foreach (var nf in edge.Faces)
                    {
                        bool? ok = IsCylinderInternal(nf);
                        if (ok != null)
                            return ok;
                    }

                    return null;
                }

                return IsCylinderInternal(nominalFace);
            }
            else if (dimension.Items.Count == 2)
            {
                // With two items, each must reference exactly one face or one straight edge, and a
                // straight edge stands for its adjacent faces.
                INominalEdge edge1 = null;
                INominalEdge edge2 = null;

                var determinants = new List<IEvaluation>(dimension.Items[0].Determinants(dimension.Context));
                if (determinants.Count != 1)
                    return null;

                INominalFace nominalFace1 = determinants[0] as INominalFace;
                if (nominalFace1 == null)
                {
                    edge1 = determinants[0] as INominalEdge;
                    if (edge1 == null || edge1.GetGeometry<ILine>() == null)
                        return null;
                }

                determinants = new List<IEvaluation>(dimension.Items[1].Determinants(dimension.Context));
                if (determinants.Count != 1)
                    return null;

                INominalFace nominalFace2 = determinants[0] as INominalFace;
                if (nominalFace2 == null)
                {
                    edge2 = determinants[0] as INominalEdge;
                    if (edge2 == null || edge2.GetGeometry<ILine>() == null)
                        return null;
                }

                // Every candidate pair is tested in order, and the first pair that is planar with
                // opposite normals decides.
                if (edge1 != null)
                {
                    foreach (var nf1 in edge1.Faces)
                    {
                        if (edge2 != null)
                        {
                            foreach (var nf2 in edge2.Faces)
                            {
                                bool? ok = IsWidthInternal(nf1, nf2);
                                if (ok != null)
                                    return ok;
                            }
                        }
                        else
                        {
                            bool? ok = IsWidthInternal(nf1, nominalFace2);
                            if (ok != null)
                                return ok;
                        }
                    }
                    return null;
                }

                if (edge2 != null)
                {
                    foreach (var nf2 in edge2.Faces)
                    {
                        bool? ok = IsWidthInternal(nominalFace1, nf2);
                        if (ok != null)
                            return ok;
                    }

                    return null;
                }

                return IsWidthInternal(nominalFace1, nominalFace2);
            }

            // Any other item count, including zero, gives null.
            return null;
        }
    }


}
