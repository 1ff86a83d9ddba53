/*
 * Builds and exposes a pattern of sketch evaluations that is stored on a pattern container. Create
 * first makes sure a circular pattern has a center: when no center moniker is passed and the
 * generator is circular, it adds a center sketch point where the generator's axis meets the sketch
 * plane. It then evaluates the new definition in the parent's context, attaches the generator and
 * demands a caption. The occurrence class wraps the pattern inside a transform instance and maps
 * its datum to the equivalent occurrence of the master's datum.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Sketch
{
    public class SSEvaluationPattern : EvaluationPattern, ISSEvaluationPattern
    {
        #region Operations

        /// <summary>
        /// Create SSEvaluationPattern using SSEvaluationPatternDef
        /// </summary>
        /// <param name="parent">EvaluationPattern's parent</param>
        /// <param name="storedGenerator">PatternGenerator</param>
        /// <param name="evals">IEvaluation marked as the evaluations of the pattern </param>
        /// <param name="centerMoniker">For circular pattern, the center of the circular based pattern</param>
        /// <returns>the created SSEvaluationPattern</returns>
        public static ISSEvaluationPattern Create(IPatternContainer parent, IPatternGenerator storedGenerator, ICollection<IEvaluation> evals, IMoniker<IEvaluation> centerMoniker = null)
        {
            if (centerMoniker == null)
            {
                CircularPatternGenerator circleGenerator = storedGenerator as CircularPatternGenerator;
                if (circleGenerator != null)
                {
                    //create a sketch point at the center of circular pattern because centerMoniker can't be null
                    ISketchCurve sketchCurve = evals.FirstOrDefault() as ISketchCurve;
                    // Returns null when the first evaluation is not a sketch curve, which includes
                    // an empty collection, because the sketch plane and layer for the center point
                    // come from that curve.
                    if (sketchCurve == null) return null;
                    IDCMSketchCurveContainer dcm = sketchCurve.Parent as IDCMSketchCurveContainer;
                    OblaLio.Geometry.Point3D p;
                    // Returns null when the curve's parent has no DCM plane or the axis yields no
                    // point in that plane, so no pattern is created without a usable center.
                    if (dcm == null || !dcm.Plane.TryGetPointInPlane(circleGenerator.Axis, out p)) return null;
                    ITrimmedCurve trimmedPoint = TrimmedCurve.Create(new PointGeometryCurve(p));
                    // The center point is placed in the first curve's parent container and layer,
                    // and its moniker becomes the pattern's center reference.
                    centerMoniker = ((IHasMoniker<IEvaluation>)CenterSketchCurve.CreateCenter(new SketchCurveCreationInfo(sketchCurve.Parent, sketchCurve.Layer), trimmedPoint)).Moniker;
                }
            }
            SSEvaluationPatternDef def = new SSEvaluationPatternDef(parent.Definition, centerMoniker);
            // The evaluation of the new definition in the parent's context is cast to
            // ISSEvaluationPattern, so the generator and caption below are attached to that
            // evaluation.
            ISSEvaluationPattern ssEvaluationPattern = (ISSEvaluationPattern)def.GetEvaluation(parent.Context);
            // The generator can only be stored once the evaluation exists, so this step must
            // follow the evaluation above.
            PatternBase.SetPatternBase(ssEvaluationPattern, storedGenerator);
            // A mutable caption with the default pattern name is demanded for the new pattern in
            // the parent's presentation.
            Caption.Demand(Presentation.GetPresentation(parent), ssEvaluationPattern, EvaluationPattern.DefaultName, CaptionType.Mutable);
            return ssEvaluationPattern;
        }

        #endregion Operations

        #region Constructor

        /// <summary>
        /// Constructor from def
        /// </summary>
        /// <param name="context">evaluation context</param>
        /// <param name="def">supersketch pattern evaluation pattern definition</param>
        protected internal SSEvaluationPattern(IEvalContext context, ISSEvaluationPatternDef def) : base(context, def) { }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Def of SSEvaluationPattern
        /// </summary>
        public new ISSEvaluationPatternDef Definition { get { return (ISSEvaluationPatternDef)base.Definition; } }

        /// <inheritdoc />
        public IDatum Datum
        {
            // Walks from the first evaluation up two parents, from curve to container to datum; it
            // yields null when the pattern holds no evaluations or that grandparent is not an
            // IDatum.
            get { return this.AllEvaluations.FirstOrDefault()?.Parent.Parent as IDatum; }
        }
        #endregion Properties

        #region Methods

        /// <inheritdoc />
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, otherwise the cast throws
            // InvalidCastException.
            return new SSEvaluationPatternOcc((ITransformInstance)instance, this);
        }

        #endregion Methods
    }


    /// <summary>
    /// Occurrence of a sketch evaluation pattern inside a transform instance; its typed Original,
    /// Master and Definition recast the base members.
    /// </summary>
    public class SSEvaluationPatternOcc : EvaluationPatternOcc, ISSEvaluationPatternOcc
    {

        #region Constructors

        /// <summary>
        /// Constructor from ITransformInstance and ISSEvaluationPattern
        /// </summary>
        /// <param name="instance">the containing instance</param>
        /// <param name="original">supersketch Evaluation Pattern</param>
        public SSEvaluationPatternOcc(ITransformInstance instance, ISSEvaluationPattern original) : base(instance, original) { }

        #endregion Constructors

        #region Properties

        /// <inheritdoc />
        public new ISSEvaluationPattern Original { get { return (ISSEvaluationPattern)base.Original; } }

        /// <inheritdoc />
        public new ISSEvaluationPattern Master { get { return (ISSEvaluationPattern)base.Master; } }

        /// <inheritdoc />
        public new ISSEvaluationPatternDef Definition { get { return (ISSEvaluationPatternDef)base.Definition; } }

        /// <inheritdoc />
        public IDatum Datum { get { return GetEquivalentOccurrence(this.Master.Datum); } }

        /// <inheritdoc />
        public ISketchConstraintProxy ConstraintProxy
        {
            // Reading or writing the constraint proxy on an occurrence throws
            // NotSupportedException.
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        #endregion Properties

        #region Methods

        /// <inheritdoc />
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Lets an occurrence be nested in a further instance, so occurrences can chain through
            // several transform levels.
            return new SSEvaluationPatternOcc((ITransformInstance)instance, this);
        }

        #endregion Methods
    }
}
