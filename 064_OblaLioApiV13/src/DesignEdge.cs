using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V13.Geometry;
using OblaLio.Api.V13.Modeler;
using OblaLio.Collections;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.Api.V13
{
    using OblaLio.Api.V13.Modeler;

    /// <summary>
    /// Public wrapper for a master edge, one that does not belong to an instance. It is its own
    /// master and has no original.
    /// </summary>
    public class DesignEdge : DocObject, IDesignEdge, IHasTrimmedCurve, IHasTrimmedGeometry, IHasShape, IHasCurveShape
    {
        internal DesignEdge(INominalEdge subject)
            : base(subject)
        {
        }

        private INominalEdge Subject
        {
            // Unwrap checks the wrapper state before returning the subject, so every member below
            // fails on a wrapper that is no longer valid.
            get { return Unwrap("this", this); }
        }

        internal static DesignEdge Wrap(INominalEdge subject)
        {
            return (DesignEdge)Wrap((IEvaluation)subject);
        }

        internal static ICollection<DesignEdge> Wrap(ICollection<INominalEdge> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static IList<DesignEdge> Wrap(IList<INominalEdge> subjects)
        {
            return ((ICollection<INominalEdge>)subjects).ToArray(Wrap);
        }

        internal static INominalEdge Unwrap(string argName, DesignEdge wrapper)
        {
            return (INominalEdge)Unwrap(argName, (DocObject)wrapper);
        }

        internal static ICollection<INominalEdge> Unwrap(string argName, ICollection<DesignEdge> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<INominalEdge> Unwrap(string argName, IList<DesignEdge> wrappers)
        {
            return ((ICollection<DesignEdge>)wrappers).ToArray(wrapper => Unwrap(argName, wrapper));
        }

        public Moniker<DesignEdge> Moniker
        {
            get { return Moniker<DesignEdge>.GetMoniker(Subject); }
        }

        Moniker<IDesignEdge> IDesignEdge.Moniker
        {
            get { return Moniker<IDesignEdge>.GetMoniker(Subject); }
        }

        DesignEdge IDesignEdge.Master
        {
            // A master edge is its own master.
            get { return this; }
        }

        IDesignEdge IDesignEdge.Original
        {
            // Original is null for masters; only occurrences have one.
            get { return null; }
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

        public new DesignBody Parent
        {
            get { return (DesignBody)base.Parent; }
        }

        IDesignBody IDesignEdge.Parent
        {
            get { return Parent; }
        }

        public ICollection<DesignFace> Faces
        {
            // The public property returns concrete DesignFace wrappers. The interface version
            // below goes through DesignFaceGeneral so that either wrapper type can come back.
            get { return Result<ICollection<DesignFace>>(Access.Read, UseThread.Any, () => DesignFace.Wrap(this.Subject.Faces)); }
        }

        ICollection<IDesignFace> IDesignEdge.Faces
        {
            get { return Result<ICollection<IDesignFace>>(Access.Read, UseThread.Any, () => DesignFaceGeneral.Wrap(this.Subject.Faces)); }
        }

        public Edge Shape
        {
            // A master's geometry is in its own space, so the concrete Edge type can be exposed.
            get { return Result<Edge>(Access.Read, UseThread.Any, () => Edge.Wrap(Subject.ModelerEdge)); }
        }

        ITrimmedCurve IHasTrimmedCurve.Shape
        {
            get { return Shape; }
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
        /// Registered for INominalEdge; occurrences map to DesignEdgeGeneral instead.
        /// </summary>
        [Extension(typeof(INominalEdge))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignEdge((INominalEdge)subject);
            }
        }
    }
}
