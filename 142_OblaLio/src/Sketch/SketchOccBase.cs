/*
 * A sketch occurrence that keeps no geometry of its own and reads and writes through its master
 * sketch. Every moniker comes from GetMoniker<T>, with the occurrence's own Context for Moniker
 * properties and the caller's context for GetTargetMoniker. Plane and Frame are recomputed from
 * the master's plane through TransformFromMaster on each read. Scale goes to the master, and
 * Transform is left to derived classes.
 */
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Sketch Occurrences
    /// </summary>
    public abstract class SketchOccBase : SketchCurveContainerOccBase, ISketchOcc, ISketch, IHasMoniker<ISketch>, ISketchCurveContainer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISketchCurveContainer>,
                                          IBounded, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, ITransformable, IScalable, IOccurrence<ISketch>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IPlanarEvaluation>, ISketchCurveContainerOcc, IOccurrence<ISketchCurveContainer>, ITransformOcc
    {
        /// <summary>
        /// Instance and original go to the base, which holds them; the typed Master and Original
        /// below cast the base values back to ISketch.
        /// </summary>
        protected SketchOccBase(ITransformInstance instance, ISketch original): base(instance, original)
        {
        }

        /// <summary>
        /// Derived classes decide how a matrix given in occurrence space reaches the master.
        /// </summary>
        public abstract void Transform(Matrix transform);

        /// <summary>
        /// Each sketch, planar and framed interface gets an explicit moniker member. They differ
        /// only in the type argument and in which context they pass, so a change to moniker lookup
        /// belongs in GetMoniker.
        /// </summary>
        IMoniker<ISketch> IHasMoniker<ISketch>.Moniker
        {
            get
            {
                return GetMoniker<ISketch>(Context);
            }
        }

        IMoniker<ISketch> ISketch.Moniker
        {
            get
            {
                return GetMoniker<ISketch>(Context);
            }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        ISketch IOccurrence<ISketch>.Original
        {
            get
            {
                return Original;
            }
        }

        /// <summary>
        /// Hides the base Master with an ISketch-typed view; the cast throws InvalidCastException
        /// if the base master is not an ISketch.
        /// </summary>
        public new ISketch Master
        {
            get
            {
                return (ISketch)base.Master;
            }
        }

        public new ISketch Original
        {
            get
            {
                return (ISketch)base.Original;
            }
        }

        ISketch IOccurrence<ISketch>.Master
        {
            get
            {
                return Master;
            }
        }

        /// <summary>
        /// Always null, so callers must not rely on an occurrence having a sketch definition.
        /// </summary>
        public ISketchDef Definition
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// A plain stored flag; nothing in this class reads it.
        /// </summary>
        public bool AddLayoutCurves { get; set; }

        IMoniker<ISketch> ISketch.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISketch>(sourceContext);
        }

        /// <summary>
        /// Read straight from the master, since moving an occurrence does not change whether its
        /// plane may be edited.
        /// </summary>
        public bool IsPlaneImmutable
        {
            get
            {
                return ((IPlanarEvaluation)Master).IsPlaneImmutable;
            }
        }

        /// <summary>
        /// Not cached: built from the master's plane and TransformFromMaster on every read, so
        /// changes to either show on the next access.
        /// </summary>
        public IPlane Plane
        {
            get
            {
                return ((IPlanarEvaluation)Master).Plane.CreateTransformedCopy(TransformFromMaster);
            }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get
            {
                return GetMoniker<IPlanarEvaluation>(Context);
            }
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get
            {
                return GetMoniker<IPlanarEvaluation>(Context);
            }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get
            {
                return GetMoniker<IFramedEvaluation>(Context);
            }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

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

        public IFrame Frame
        {
            get
            {
                // Follows Plane, which maps the master's plane into this occurrence.
                return Plane.Frame;
            }
        }

        IMoniker<ISketch> IHasMoniker<ISketch>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISketch>(sourceContext);
        }

        /// <summary>
        /// The requested scale is premultiplied by the inverse of TransformFromMaster, and the
        /// result is applied to the master, so the occurrence itself stores no scale.
        /// </summary>
        public void Scale(NonUniformScale scale)
        {
            NonUniformScale transform = TransformFromMaster.Inverse * scale;
            ((IScalable)Master).Scale(transform);
        }

        /// <summary>
        /// These explicit members reuse the typed Original and Master properties, so all interfaces
        /// report the same objects.
        /// </summary>
        IPlanarEvaluation IOccurrence<IPlanarEvaluation>.Original
        {
            get
            {
                return Original;
            }
        }

        IPlanarEvaluation IOccurrence<IPlanarEvaluation>.Master
        {
            get
            {
                return Master;
            }
        }
    }
}
