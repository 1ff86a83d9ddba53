/*
 * Holds two pieces of sketch-constraint support. ConstraintTypeHelper converts internal constraint
 * types to the public enum by matching names. SketchConstraintGeneral presents constraint
 * occurrences through the same DocObjectGeneral plumbing as other occurrence wrappers. Its Type
 * and Value are read straight from the master constraint. Curves and CurvePoints take the master's
 * collections and map each element through GetOccurrence, with this occurrence as the companion,
 * so each result is looked up against this occurrence rather than the master.
 */
namespace OblaLio.Api.V23
{
    using System.Collections.Generic;
    using System.Linq;
    
    internal static class ConstraintTypeHelper
    {
        /// <summary>
        /// Each listed engine value maps to the public value of the same name. Adding a value to
        /// either enum needs a matching case here, or it is reported as Unknown.
        /// </summary>
        public static OblaLio.Api.V23.SketchConstraintType ToExternal(this OblaLio.Sketch.ConstraintType type)
        {
            switch (type)
            {
                case OblaLio.Sketch.ConstraintType.EqualLength:
                    return OblaLio.Api.V23.SketchConstraintType.EqualLength;
                case OblaLio.Sketch.ConstraintType.Length:
                    return OblaLio.Api.V23.SketchConstraintType.Length;
                case OblaLio.Sketch.ConstraintType.Horizontal:
                    return OblaLio.Api.V23.SketchConstraintType.Horizontal;
                case OblaLio.Sketch.ConstraintType.Vertical:
                    return OblaLio.Api.V23.SketchConstraintType.Vertical;
                case OblaLio.Sketch.ConstraintType.Fixed:
                    return OblaLio.Api.V23.SketchConstraintType.Fixed;
                case OblaLio.Sketch.ConstraintType.Unknown:
                    return OblaLio.Api.V23.SketchConstraintType.Unknown;
                case OblaLio.Sketch.ConstraintType.Distance:
                    return OblaLio.Api.V23.SketchConstraintType.Distance;
                case OblaLio.Sketch.ConstraintType.Angle:
                    return OblaLio.Api.V23.SketchConstraintType.Angle;
                case OblaLio.Sketch.ConstraintType.Concentric:
                    return OblaLio.Api.V23.SketchConstraintType.Concentric;
                case OblaLio.Sketch.ConstraintType.Radius:
                    return OblaLio.Api.V23.SketchConstraintType.Radius;
                case OblaLio.Sketch.ConstraintType.Parallel:
                    return OblaLio.Api.V23.SketchConstraintType.Parallel;
                case OblaLio.Sketch.ConstraintType.Perpendicular:
                    return OblaLio.Api.V23.SketchConstraintType.Perpendicular;
                case OblaLio.Sketch.ConstraintType.Coincident:
                    return OblaLio.Api.V23.SketchConstraintType.Coincident;
                case OblaLio.Sketch.ConstraintType.Tangent:
                    return OblaLio.Api.V23.SketchConstraintType.Tangent;
                case OblaLio.Sketch.ConstraintType.Identical:
                    return OblaLio.Api.V23.SketchConstraintType.Identical;
                case OblaLio.Sketch.ConstraintType.Symmetric:
                    return OblaLio.Api.V23.SketchConstraintType.Symmetric;
                case OblaLio.Sketch.ConstraintType.MajorRadius:
                    return OblaLio.Api.V23.SketchConstraintType.MajorRadius;
                case OblaLio.Sketch.ConstraintType.MinorRadius:
                    return OblaLio.Api.V23.SketchConstraintType.MinorRadius;
                case OblaLio.Sketch.ConstraintType.EqualRadius:
                    return OblaLio.Api.V23.SketchConstraintType.EqualRadius;
                case OblaLio.Sketch.ConstraintType.EqualDistance:
                    return OblaLio.Api.V23.SketchConstraintType.EqualDistance;
                case OblaLio.Sketch.ConstraintType.Midpoint:
                    return OblaLio.Api.V23.SketchConstraintType.Midpoint;
                case OblaLio.Sketch.ConstraintType.Dependence:
                    return OblaLio.Api.V23.SketchConstraintType.Dependence;
                case OblaLio.Sketch.ConstraintType.Patterned:
                    return OblaLio.Api.V23.SketchConstraintType.Patterned;
                case OblaLio.Sketch.ConstraintType.EqualParameter:
                    return OblaLio.Api.V23.SketchConstraintType.EqualParameter;
                case OblaLio.Sketch.ConstraintType.Normal:
                    return OblaLio.Api.V23.SketchConstraintType.Normal;
                case OblaLio.Sketch.ConstraintType.EqualDirection:
                    return OblaLio.Api.V23.SketchConstraintType.EqualDirection;
                case OblaLio.Sketch.ConstraintType.EqualCurvature:
                    return OblaLio.Api.V23.SketchConstraintType.EqualCurvature;
                case OblaLio.Sketch.ConstraintType.EqualFirstDerivative:
                    return OblaLio.Api.V23.SketchConstraintType.EqualFirstDerivative;
                case OblaLio.Sketch.ConstraintType.EqualSecondDerivative:
                    return OblaLio.Api.V23.SketchConstraintType.EqualSecondDerivative;
                case OblaLio.Sketch.ConstraintType.Offset:
                    return OblaLio.Api.V23.SketchConstraintType.Offset;
                case OblaLio.Sketch.ConstraintType.SimpleDependence:
                    return OblaLio.Api.V23.SketchConstraintType.SimpleDependence;
                case OblaLio.Sketch.ConstraintType.CurveLength:
                    return OblaLio.Api.V23.SketchConstraintType.CurveLength;
                case OblaLio.Sketch.ConstraintType.Patterned2D:
                    return OblaLio.Api.V23.SketchConstraintType.Patterned2D;
                case OblaLio.Sketch.ConstraintType.PatternValue:
                    return OblaLio.Api.V23.SketchConstraintType.PatternValue;
                case OblaLio.Sketch.ConstraintType.Pattern2DValue1:
                    return OblaLio.Api.V23.SketchConstraintType.Pattern2DValue1;
                case OblaLio.Sketch.ConstraintType.Pattern2DValue2:
                    return OblaLio.Api.V23.SketchConstraintType.Pattern2DValue2;
                case OblaLio.Sketch.ConstraintType.EqualRelativeTransform:
                    return OblaLio.Api.V23.SketchConstraintType.EqualRelativeTransform;
                case OblaLio.Sketch.ConstraintType.ArcLength:
                    return OblaLio.Api.V23.SketchConstraintType.ArcLength;
                // Values not listed above give Unknown rather than an exception, the same answer
                // as the explicit Unknown case.
                default:
                    return OblaLio.Api.V23.SketchConstraintType.Unknown;
            }
        }
    }
    
    /// <summary>
    /// The occurrence counterpart of SketchConstraint; its Creator builds it from
    /// ISketchConstraintProxyOcc subjects.
    /// </summary>
    internal class SketchConstraintGeneral : DocObjectGeneral, ISketchConstraint
    {
        internal SketchConstraintGeneral(OblaLio.Sketch.ISketchConstraintProxyOcc subject) : 
                base(subject)
        {
        }
        
        /// <summary>
        /// Narrows the base raw subject to the occurrence proxy type.
        /// </summary>
        internal new OblaLio.Sketch.ISketchConstraintProxyOcc RawSubject
        {
            get
            {
                return ((OblaLio.Sketch.ISketchConstraintProxyOcc)(base.RawSubject));
            }
        }
        
        private OblaLio.Sketch.ISketchConstraintProxyOcc Subject
        {
            get
            {
                // Casting this to ISketchConstraint selects this class's Unwrap overload. The
                // resulting proxy is then cast down to the occurrence proxy type, which throws for
                // a non-occurrence.
                return ((OblaLio.Sketch.ISketchConstraintProxyOcc)(Unwrap("this", (OblaLio.Api.V23.ISketchConstraint)this)));
            }
        }
        
        /// <summary>
        /// Accepts any constraint proxy and returns the interface, whichever concrete wrapper
        /// DocObjectGeneral gives back.
        /// </summary>
        internal static OblaLio.Api.V23.ISketchConstraint Wrap(OblaLio.Sketch.ISketchConstraintProxy subject)
        {
            return ((OblaLio.Api.V23.ISketchConstraint)(OblaLio.Api.V23.DocObjectGeneral.Wrap(subject)));
        }
        
        /// <summary>
        /// Element-wise wrapping in source order, using the single-object Wrap.
        /// </summary>
        internal static System.Collections.Generic.ICollection<OblaLio.Api.V23.ISketchConstraint> Wrap(System.Collections.Generic.ICollection<OblaLio.Sketch.ISketchConstraintProxy> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        
        internal static System.Collections.Generic.IList<OblaLio.Api.V23.ISketchConstraint> Wrap(System.Collections.Generic.IList<OblaLio.Sketch.ISketchConstraintProxy> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        
        internal static OblaLio.Sketch.ISketchConstraintProxy Unwrap(string argName, OblaLio.Api.V23.ISketchConstraint wrapper)
        {
            return ((OblaLio.Sketch.ISketchConstraintProxy)(OblaLio.Api.V23.DocObjectGeneral.Unwrap(argName, wrapper)));
        }
        
        /// <summary>
        /// The same argName is used for every element.
        /// </summary>
        internal static System.Collections.Generic.ICollection<OblaLio.Sketch.ISketchConstraintProxy> Unwrap(string argName, System.Collections.Generic.ICollection<OblaLio.Api.V23.ISketchConstraint> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        
        internal static System.Collections.Generic.IList<OblaLio.Sketch.ISketchConstraintProxy> Unwrap(string argName, System.Collections.Generic.IList<OblaLio.Api.V23.ISketchConstraint> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        
        /// <summary>
        /// Only the interface-typed moniker is offered here.
        /// </summary>
        public OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISketchConstraint> Moniker
        {
            get
            {
                return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISketchConstraint>.GetMoniker(Subject);
            }
        }
        
        /// <summary>
        /// The base Original, cast to the constraint interface.
        /// </summary>
        public new OblaLio.Api.V23.ISketchConstraint Original
        {
            get
            {
                return ((OblaLio.Api.V23.ISketchConstraint)(base.Original));
            }
        }
        
        /// <summary>
        /// The cast relies on the base Master being a SketchConstraint master wrapper, which Type,
        /// Value, Curves and CurvePoints below all read from.
        /// </summary>
        public new OblaLio.Api.V23.SketchConstraint Master
        {
            get
            {
                return ((OblaLio.Api.V23.SketchConstraint)(base.Master));
            }
        }
        
        /// <summary>
        /// Base occurrence lookups cast to the constraint interface.
        /// </summary>
        public new OblaLio.Api.V23.ISketchConstraint GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> instancePath)
        {
            return ((OblaLio.Api.V23.ISketchConstraint)(base.GetOccurrence(instancePath)));
        }
        
        public new OblaLio.Api.V23.ISketchConstraint GetOccurrence(OblaLio.Api.V23.Instance instance)
        {
            return ((OblaLio.Api.V23.ISketchConstraint)(base.GetOccurrence(instance)));
        }
        
        public new OblaLio.Api.V23.ISketchConstraint GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc)
        {
            return ((OblaLio.Api.V23.ISketchConstraint)(base.GetOccurrence(companionOcc)));
        }
        
        /// <summary>
        /// Interface-typed parent plane, where the master class returns the concrete DatumPlane.
        /// </summary>
        public new OblaLio.Api.V23.IDatumPlane Parent
        {
            get
            {
                return ((OblaLio.Api.V23.IDatumPlane)(base.Parent));
            }
        }
        
        public OblaLio.Api.V23.SketchConstraintType Type
        {
            get
            {
                // An occurrence reports its master's type. Master.Type makes its own
                // RemoteObject.Result call.
                return this.Master.Type;
            }
        }
        
        public double Value
        {
            get
            {
                // Taken from the master's Value, so it gives the same value as the master.
                return this.Master.Value;
            }
        }
        
        public System.Collections.Generic.ICollection<OblaLio.Api.V23.IDesignCurve> Curves
        {
            get
            {
                // Master.Curves runs its own Result call inside this one. Each curve is then
                // mapped to its occurrence against this constraint occurrence. ToArray forces the
                // lazy Select to run inside the read-access call; without it the mapping would
                // happen later, outside that call. For example, master curves [A, B] give
                // [A.GetOccurrence(this), B.GetOccurrence(this)] in that order.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => this.Master.Curves.Select(obj => obj.GetOccurrence((OblaLio.Api.V23.IDocObject)this)).ToArray());
            }
        }
        
        public System.Collections.Generic.ICollection<OblaLio.Api.V23.ICurvePoint> CurvePoints
        {
            get
            {
                // Same pattern as Curves, applied to the master's curve points, with ToArray again
                // keeping the mapping inside the read-access call.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => this.Master.CurvePoints.Select(obj => obj.GetOccurrence((OblaLio.Api.V23.IDocObject)this)).ToArray());
            }
        }
        
        [Extension(typeof(OblaLio.Sketch.ISketchConstraintProxyOcc))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, OblaLio.Api.V23.IDocObject>
        {
            /// <summary>
            /// Builds the occurrence wrapper; the cast throws if the subject is not an occurrence
            /// proxy.
            /// </summary>
            public override OblaLio.Api.V23.IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                return new OblaLio.Api.V23.SketchConstraintGeneral(((OblaLio.Sketch.ISketchConstraintProxyOcc)(subject)));
            }
        }
    }
}
