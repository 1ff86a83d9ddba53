using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;
using OblaLio.Collections;
using SystemVector3D = System.Numerics.Vector3;
using Vector = OblaLio.Geometry.Vector;
using IHasTrimmedCurve = OblaLio.Api.V13.Geometry.IHasTrimmedCurve;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Wrapper for an edge seen through instances, an occurrence. Its casts assume the subject is
    /// an INominalEdgeOcc; the Creator below registers it only for that type.
    /// </summary>
    internal class DesignEdgeGeneral : DocObjectGeneral, IDesignEdge, IHasTrimmedCurve, IHasTrimmedGeometry, IHasShape, IHasCurveShape
    {
        internal INominalEdgeOcc RawSubject
        {
            // Unchecked cast of the base subject, without the validity check that Subject
            // performs.
            get { return (INominalEdgeOcc)base.RawSubject; }
        }
        private INominalEdgeOcc Subject
        {
            // Goes through Unwrap, which checks the wrapper's state before the cast.
            get { return (INominalEdgeOcc)Unwrap("this", this); }
        }

        internal DesignEdgeGeneral(INominalEdgeOcc subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Wrapping goes through the shared registry, so the result can be a DesignEdge or a
        /// DesignEdgeGeneral depending on the runtime subject type; that is why the return type is
        /// the interface.
        /// </summary>
        internal static IDesignEdge Wrap(INominalEdge subject)
        {
            return (IDesignEdge)Wrap((IEvaluation)subject);
        }

        internal static ICollection<IDesignEdge> Wrap(ICollection<INominalEdge> subjects)
        {
            // Every element is wrapped into a new array; the input collection itself is not
            // changed.
            return subjects.ToArray(Wrap);
        }

        internal static IList<IDesignEdge> Wrap(IList<INominalEdge> subjects)
        {
            return ((ICollection<INominalEdge>)subjects).ToArray(Wrap);
        }

        internal static INominalEdge Unwrap(string argName, IDesignEdge wrapper)
        {
            return (INominalEdge)Unwrap(argName, (IDocObject)wrapper);
        }

        internal static ICollection<INominalEdge> Unwrap(string argName, ICollection<IDesignEdge> wrappers)
        {
            return wrappers.ToArray<IDesignEdge, INominalEdge>(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<INominalEdge> Unwrap(string argName, IList<IDesignEdge> wrappers)
        {
            return ((ICollection<IDesignEdge>)wrappers).ToArray<IDesignEdge, INominalEdge>(wrapper => Unwrap(argName, wrapper));
        }

        public Moniker<IDesignEdge> Moniker
        {
            get { return Moniker<IDesignEdge>.GetMoniker(this.Subject); }
        }

        /// <summary>
        /// The base Original is cast to the edge interface, so the base must yield an edge for this
        /// wrapper.
        /// </summary>
        public IDesignEdge Original
        {
            get { return (IDesignEdge)base.Original; }
        }

        /// <summary>
        /// The master is always the non-instanced DesignEdge at the root of this occurrence.
        /// </summary>
        public DesignEdge Master
        {
            get { return (DesignEdge)base.Master; }
        }

        public IDesignEdge GetOccurrence(IList<Instance> instancePath)
        {
            return (IDesignEdge)base.GetOccurrence(instancePath);
        }

        public IDesignEdge GetOccurrence(Instance instance)
        {
            return (IDesignEdge)base.GetOccurrence(instance);
        }

        public IDesignEdge GetOccurrence(IDocObject companionOcc)
        {
            return (IDesignEdge)base.GetOccurrence(companionOcc);
        }

        public new IDesignBody Parent
        {
            get { return (IDesignBody)base.Parent; }
        }

        public ICollection<IDesignFace> Faces
        {
            get { return Result<ICollection<IDesignFace>>(Access.Read, UseThread.Any, () => DesignFaceGeneral.Wrap(Subject.Faces)); }
        }

        public new ITrimmedCurve Shape
        {
            // The curve is wrapped as a generic trimmed curve because an occurrence's geometry is
            // placed through its instance transform.
            get { return Result<ITrimmedCurve>(Access.Read, UseThread.Any, () => TrimmedCurve.Wrap(Subject.ModelerEdge)); }
        }

        ITrimmedGeometry IHasTrimmedGeometry.Shape
        {
            get { return Shape; }
        }

        IShape IHasShape.Shape
        {
            get { return Shape; }
        }

        ICurveShape IHasCurveShape.Shape
        {
            get { return Shape; }
        }

        /// <summary>
        /// Registered for INominalEdgeOcc so that wrapping an occurrence subject builds this class.
        /// </summary>
        [Extension(typeof(INominalEdgeOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignEdgeGeneral((INominalEdgeOcc)subject);
            }
        }
    }
}
