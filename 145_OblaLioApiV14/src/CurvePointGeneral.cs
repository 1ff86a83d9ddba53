/*
 * Wraps an IEdgePointOcc, the occurrence form of a curve point, as ICurvePoint. Master, Original,
 * Parent and the occurrence lookups come from DocObjectGeneral and are only cast to curve-point
 * types. Position is not read from the subject; it is computed from the master's position mapped
 * through the inverse of TransformToMaster. The static Wrap and Unwrap work on IEdgePoint and type
 * their results as ICurvePoint, the interface that both this class and CurvePoint implement.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V14
{
    class CurvePointGeneral : DocObjectGeneral, ICurvePoint
    {
        internal CurvePointGeneral(IEdgePointOcc subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Narrows the base RawSubject; the cast throws if the base holds a subject of another
        /// type.
        /// </summary>
        internal new IEdgePointOcc RawSubject
        {
            get
            {
                return (IEdgePointOcc)base.RawSubject;
            }
        }

        /// <summary>
        /// The static Unwrap returns an IEdgePoint, so the cast to IEdgePointOcc throws if the
        /// unwrapped subject is not an occurrence.
        /// </summary>
        IEdgePointOcc Subject
        {
            get
            {
                return (IEdgePointOcc)Unwrap("this", this);
            }
        }

        /// <summary>
        /// Takes IEdgePoint rather than IEdgePointOcc and returns the interface type, so the result
        /// is not assumed to be a CurvePointGeneral.
        /// </summary>
        internal static new ICurvePoint Wrap(IEdgePoint subject)
        {
            return (ICurvePoint)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<ICurvePoint> Wrap(ICollection<IEdgePoint> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static IList<ICurvePoint> Wrap(IList<IEdgePoint> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static new IEdgePoint Unwrap(string argName, ICurvePoint wrapper)
        {
            return (IEdgePoint)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static ICollection<IEdgePoint> Unwrap(string argName, ICollection<ICurvePoint> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<IEdgePoint> Unwrap(string argName, IList<ICurvePoint> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        public Moniker<ICurvePoint> Moniker
        {
            get
            {
                return OblaLio.Api.V14.Moniker<ICurvePoint>.GetMoniker(this.Subject);
            }
        }

        /// <summary>
        /// Original and Master narrow the base results; Master is cast to the concrete CurvePoint,
        /// so a master of another wrapper type makes it throw.
        /// </summary>
        new public ICurvePoint Original
        {
            get
            {
                return (ICurvePoint)base.Original;
            }
        }

        new public CurvePoint Master
        {
            get
            {
                return (CurvePoint)base.Master;
            }
        }

        new public ICurvePoint GetOccurrence(IList<Instance> instancePath)
        {
            return (ICurvePoint)base.GetOccurrence(instancePath);
        }

        new public ICurvePoint GetOccurrence(Instance instance)
        {
            return (ICurvePoint)base.GetOccurrence(instance);
        }

        new public ICurvePoint GetOccurrence(IDocObject companionOcc)
        {
            return (ICurvePoint)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Unlike CurvePoint.Parent, the parent is only cast to the IDesignEdge interface.
        /// </summary>
        new public IDesignEdge Parent
        {
            get
            {
                return (IDesignEdge)base.Parent;
            }
        }

        public Geometry.Point Position
        {
            get
            {
                // The master position is mapped into this occurrence's space by inverting
                // TransformToMaster; for example, if that transform translates by (10,0,0), a
                // master position of (12,0,0) yields (2,0,0).
                return this.TransformToMaster.Inverse * this.Master.Position; //Position is defined in the terms of its parent (DesignEdge)
            }
        }

        /// <summary>
        /// Registered for IEdgePointOcc, so occurrence subjects get this wrapper rather than
        /// CurvePoint.
        /// </summary>
        [Extension(typeof(IEdgePointOcc))]
        internal class Creator : WrapperCreator<global::OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(global::OblaLio.IEvaluation subject)
            {
                return new CurvePointGeneral((IEdgePointOcc)subject);
            }
        }
    }
}
