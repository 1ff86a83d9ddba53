using System.Collections;
using System.Collections.Generic;

using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Occurrence of a sketch curve container inside a placed copy. Sketch-level flags and the
    /// constraint provider are read from Master, so every copy reports the master sketch's state,
    /// while the curves and the clipped rendering belong to this occurrence.
    /// </summary>
    public abstract class SketchCurveContainerOccBase : TransformOcc, ISketchCurveContainerOcc
    {
        /// <summary>
        /// Null until first assigned. Each key is a curve, and each value holds that curve's
        /// clipped points, which are not transformed.
        /// </summary>
        Dictionary<ISketchCurve, ICollection<ICollection<Point3D[]>>> clippedRendering;
        /// <summary>
        /// Raised by the ClippedRendering setter and cleared by the first read of
        /// ClippedRenderingUpdated.
        /// </summary>
        bool clippedRenderingUpdated;

        /// <summary>
        /// Standard instance constructor
        /// </summary>
        /// <param name="instance">Instance object that created this occurrence.</param>
        /// <param name="original">Original evaluation object</param>
        protected SketchCurveContainerOccBase(ITransformInstance instance,
            ISketchCurveContainer original)
            : base(instance, original)
        {
        }

        #region IHasMoniker<ISketchCurveContainer> Members

        /// <summary>
        /// Gets the moniker for this occurrence.
        /// </summary>
        /// <value>
        /// The moniker that will locate this specific occurrence relative to its
        /// <see cref="Context">context</see>.
        /// </value>
        public new IMoniker<ISketchCurveContainer> Moniker
        {
            // Resolved against this occurrence's own Context. GetTargetMoniker does the same
            // against a caller-supplied context.
            get { return this.GetMoniker<ISketchCurveContainer>(Context); }
        }

        /// <summary>
        /// Gets a moniker, relative to the specified context, that will refer to
        /// the same item as this item's <see cref="Moniker"/> does in this item's
        /// <see cref="Context"/>.
        /// </summary>
        /// <param name="sourceContext">
        /// The context from which the target moniker should be resolved.
        /// </param>
        /// <returns>
        /// The moniker that will refer to the target item, relative to the
        /// specified context.
        /// </returns>
        public new IMoniker<ISketchCurveContainer> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISketchCurveContainer>(sourceContext);
        }

        #endregion IHasMoniker<ISketchCurveContainer> Members

        #region IOccurrence<ISketchCurveContainer> Members

        /// <summary>
        /// Gets the original evaluation object on which this occurrence is based.
        /// </summary>
        /// <value>The original evaluation object on which this occurrence is based.</value>
        public new ISketchCurveContainer Original
        {
            get { return (ISketchCurveContainer)base.Original; }
        }

        /// <summary>
        /// Gets the master instance of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </summary>
        /// <value>
        /// The master instance of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </value>
        public new ISketchCurveContainer Master
        {
            get { return (ISketchCurveContainer)base.Master; }
        }

        #endregion IOccurrence<ISketchCurveContainer> Members

        #region ISketchCurveContainer

        /// <summary>
        /// Read from Master rather than from this occurrence, so a placed copy cannot differ from
        /// its master sketch here.
        /// </summary>
        public bool IsDraftingSketch
        {
            get { return this.Master.IsDraftingSketch; }
        }

        public bool IsDCubedSketch
        {
            get { return this.Master.IsDCubedSketch; }
        }

        public SketchCurveContainerType GetSketchType
        {
            get { return this.Master.GetSketchType; }
        }

        public bool CanOnlyHaveSketchCurves
        {
            get { return this.Master.CanOnlyHaveSketchCurves; }
        }

        public IList<ISketchCurve> SketchCurves
        {
            // Taken from this occurrence's children, not from Master, so the list holds the curve
            // occurrences of this copy.
            get { return this.GetChildren<ISketchCurve>(); }
        }

        public bool UsableForGeometry
        {
            get { return this.Master.UsableForGeometry; }
        }

        public bool HasAnySketchCurves
        {
            get { return this.Master.HasAnySketchCurves; }
        }

        public bool HasAnyPenStrokes
        {
            get { return this.Master.HasAnyPenStrokes; }
        }


        public IDCMProviderProxy DCMProviderProxy
        {
            get { return this.Master.DCMProviderProxy; }
        }

        public ISketchCurveContainerDef Definition
        {
            get { return (ISketchCurveContainerDef)base.Definition; }
        }

        /// <summary>
        /// Get the bounding box for this evaluation at the given transform. The box is
        /// transformed to compute the bounding box. If more than one call needs to be made
        /// with different transforms, the results can be more accurate if you transformed the
        /// input points instead of transforming the bounding box. The function should not try
        /// to apply too many transforms to a bounding box. Instead, the points of interest
        /// should be transformed first, then used with a transform of Identity.
        /// </summary>
        /// <remarks>
        /// The transform must be orthogonal. No non-rotation, non-mirror, or move
        /// is allowed, or the box may not accurately bound the object.
        /// </remarks>
        /// <param name="transform">The transform from the objects space to the target space.</param>
        /// <returns>
        /// The relive bounding box for the evaluation.
        /// </returns>
        public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transform)
        {
            // Any transform that is not orthogonal can give a box that does not enclose the
            // curves.
            return SketchHelper.GetBoundingBox(this, transform);
        }

        #endregion ISketchCurveContainer

        /// <summary>
        /// A clipped rendering of the container. Dictionary keys are the ISketchCurve.
        /// Dictionary values are clipped, but not transformed, point representations for each sketch curve.
        /// </summary>
        public Dictionary<ISketchCurve, ICollection<ICollection<Point3D[]>>> ClippedRendering
        {
            get { return clippedRendering; }
            set
            {
                clippedRendering = value;
                // Any assignment raises the flag, even of the same dictionary or of null.
                this.ClippedRenderingUpdated = true;
            }
        }

        /// <summary>
        /// Flag used to show if the ClippedRendering dictionary changed. The set method
        /// sets clippedRenderingUpdated to true and the get method sets
        /// clippedRenderingUpdated to false and returns the state before set to false.
        /// </summary>
        public bool ClippedRenderingUpdated
        {
            // Reading this clears it, so only the first reader after a set sees true. A second
            // read returns false until the dictionary is assigned again, and any extra read, even
            // just for logging, hides the update from the real consumer.
            get
            {
                if (!clippedRenderingUpdated)
                {
                    return false;
                }
                else
                {
                    clippedRenderingUpdated = false;
                    return true;
                }
            }
            // Private, so the flag can only be raised through the ClippedRendering setter.
            private set { clippedRenderingUpdated = value; }
        }
    }
}
