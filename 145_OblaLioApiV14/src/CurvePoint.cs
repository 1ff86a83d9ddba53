/*
 * Wraps an internal IEdgePoint as a public document object and converts between wrapper and
 * internal object, singly or element by element over collections. It exposes the point's moniker,
 * parent edge, position and export identifier, each read from the unwrapped subject. It acts as
 * the master form of ICurvePoint: Master returns the wrapper itself and Original returns null. The
 * nested Creator, registered for IEdgePoint through the Extension attribute, constructs these
 * wrappers from evaluations.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V14
{
    public class CurvePoint : DocObject, ICurvePoint, IHasExportIdentifier
    {
        internal CurvePoint(IEdgePoint subject)
        : base(subject)
        {
        }

        /// <summary>
        /// Every member that needs the internal point goes through this, which resolves it with the
        /// static Unwrap and passes "this" as the argument name.
        /// </summary>
        IEdgePoint Subject
         {
             get
             {
                 return Unwrap("this", this);
             }
         }

        /// <summary>
        /// The explicit cast throws InvalidCastException if the base lookup returns a wrapper of
        /// another type; a null result passes through as null.
        /// </summary>
        internal static new CurvePoint Wrap(IEdgePoint subject)
        {
            return (CurvePoint)DocObject.Wrap(subject);
        }

        /// <summary>
        /// The collection overloads map each element through the single-item Wrap or Unwrap, so
        /// each element gets the same cast and checks.
        /// </summary>
        internal static new ICollection<CurvePoint> Wrap(ICollection<IEdgePoint> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static new IList<CurvePoint> Wrap(IList<IEdgePoint> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static new IEdgePoint Unwrap(string argName, CurvePoint wrapper)
        {
            return (IEdgePoint)DocObject.Unwrap(argName, wrapper);
        }

        internal static new ICollection<IEdgePoint> Unwrap(string argName, ICollection<CurvePoint> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        internal static new IList<IEdgePoint> Unwrap(string argName, IList<CurvePoint> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Hides the base Moniker with one typed to CurvePoint; the explicit ICurvePoint.Moniker
        /// below builds an ICurvePoint-typed moniker from the same subject.
        /// </summary>
        public new Moniker<CurvePoint> Moniker
        {
            get
            {
                return OblaLio.Api.V14.Moniker<CurvePoint>.GetMoniker(this.Subject);
            }
        }

        Moniker<ICurvePoint> ICurvePoint.Moniker
        {
            get
            {
                return OblaLio.Api.V14.Moniker<ICurvePoint>.GetMoniker(this.Subject);
            }
        }

        /// <summary>
        /// The wrapper is its own master, which is why the interface's Original below returns null
        /// rather than an underlying object.
        /// </summary>
        CurvePoint ICurvePoint.Master
        {
            get
            {
                return this;
            }
        }

        ICurvePoint ICurvePoint.Original
        {
            get
            {
                return null;   
            }
        }

        /// <summary>
        /// Each GetOccurrence overload defers to the base and only narrows the result type; a
        /// non-null result that is not an ICurvePoint makes the cast throw.
        /// </summary>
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
        /// Narrows the base parent to DesignEdge; a null base parent stays null, while a parent of
        /// another type makes the cast throw.
        /// </summary>
        new public DesignEdge Parent
        {
            get
            {
                return (DesignEdge)base.Parent;
            }
        }

        IDesignEdge ICurvePoint.Parent
        {
            get
            {
                return this.Parent;
            }
        }

        public Geometry.Point Position
        {
            get
            {
                // The point is read with Read access on any thread, and the delegate given to
                // RemoteObject.Result converts the internal point into the public Geometry.Point.
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => Geometry.Point.Wrap(this.Subject.Point)
                );
            }
        }

        public string ExportIdentifier
        {
            get
            {
                // The identifier is computed by the helper from the internal subject, not stored
                // on the wrapper.
                return ExportIdentifierHelper.GetIdentifier(Subject);
            }
        }

        /// <summary>
        /// Registered for IEdgePoint; CreateWrapper casts the evaluation to IEdgePoint, so any
        /// other subject type makes it throw.
        /// </summary>
        [Extension(typeof(IEdgePoint))]
        internal class Creator : WrapperCreator<global::OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(global::OblaLio.IEvaluation subject)
            {
                return new CurvePoint((IEdgePoint)subject);
            }
        }
    }
}
