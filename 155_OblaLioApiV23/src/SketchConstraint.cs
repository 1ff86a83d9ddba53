/*
 * Presents a sketch constraint proxy as the public SketchConstraint master type, with the same
 * Wrap, Unwrap, Moniker and occurrence plumbing as other document objects. Its data properties run
 * their work inside RemoteObject.Result with read access on any thread. Type converts the proxy's
 * constraint type through ConstraintTypeHelper. Curves and CurvePoints both scan the proxy's
 * DimensionSelections and keep different subsets, then wrap what they keep with the general
 * wrappers. For example, selections [curve A, a point on A, curve B] give Curves = [A, B] and
 * CurvePoints = [that point]. The static factory is created on first use.
 */
namespace OblaLio.Api.V23
{
    using System.Collections.Generic;
    using System.Linq;
    
    public class SketchConstraint : DocObject, ISketchConstraint
    {
        /// <summary>
        /// Holds the SketchConstraintStatic once the Static property has created it.
        /// </summary>
        private static OblaLio.Api.V23.SketchConstraintStatic factory;
        
        internal SketchConstraint(OblaLio.Sketch.ISketchConstraintProxy subject) : 
                base(subject)
        {
        }
        
        private OblaLio.Sketch.ISketchConstraintProxy Subject
        {
            get
            {
                // Read through Unwrap on every access, passing "this" as the argument name.
                return ((OblaLio.Sketch.ISketchConstraintProxy)(Unwrap("this", this)));
            }
        }
        
        /// <summary>
        /// Hides DocObject.Wrap. The cast throws if the base wrapper for the proxy is not a
        /// SketchConstraint.
        /// </summary>
        internal static new OblaLio.Api.V23.SketchConstraint Wrap(OblaLio.Sketch.ISketchConstraintProxy subject)
        {
            return ((OblaLio.Api.V23.SketchConstraint)(OblaLio.Api.V23.DocObject.Wrap(subject)));
        }
        
        /// <summary>
        /// Element-by-element wrapping with the single-object Wrap, kept in source order.
        /// </summary>
        internal static System.Collections.Generic.ICollection<OblaLio.Api.V23.SketchConstraint> Wrap(System.Collections.Generic.ICollection<OblaLio.Sketch.ISketchConstraintProxy> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        
        internal static System.Collections.Generic.IList<OblaLio.Api.V23.SketchConstraint> Wrap(System.Collections.Generic.IList<OblaLio.Sketch.ISketchConstraintProxy> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        
        internal static OblaLio.Sketch.ISketchConstraintProxy Unwrap(string argName, OblaLio.Api.V23.SketchConstraint wrapper)
        {
            return ((OblaLio.Sketch.ISketchConstraintProxy)(OblaLio.Api.V23.DocObject.Unwrap(argName, wrapper)));
        }
        
        /// <summary>
        /// The same argName is used for every element.
        /// </summary>
        internal static System.Collections.Generic.ICollection<OblaLio.Sketch.ISketchConstraintProxy> Unwrap(string argName, System.Collections.Generic.ICollection<OblaLio.Api.V23.SketchConstraint> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        
        internal static System.Collections.Generic.IList<OblaLio.Sketch.ISketchConstraintProxy> Unwrap(string argName, System.Collections.Generic.IList<OblaLio.Api.V23.SketchConstraint> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        
        /// <summary>
        /// A class-typed moniker, with an explicit interface-typed version below built from the
        /// same subject.
        /// </summary>
        public OblaLio.Api.V23.Moniker<OblaLio.Api.V23.SketchConstraint> Moniker
        {
            get
            {
                return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.SketchConstraint>.GetMoniker(Subject);
            }
        }
        
        OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISketchConstraint> ISketchConstraint.Moniker
        {
            get
            {
                return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISketchConstraint>.GetMoniker(Subject);
            }
        }
        
        /// <summary>
        /// A master is its own Master and has no Original.
        /// </summary>
        OblaLio.Api.V23.SketchConstraint ISketchConstraint.Master
        {
            get
            {
                return this;
            }
        }
        
        OblaLio.Api.V23.ISketchConstraint ISketchConstraint.Original
        {
            get
            {
                return null;
            }
        }
        
        /// <summary>
        /// Base occurrence lookups cast to the constraint interface; a result of another kind makes
        /// the cast throw.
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
        /// Creates the factory with SingleCall.Create on first access and caches it in the static
        /// field.
        /// </summary>
        private static OblaLio.Api.V23.SketchConstraintStatic Static
        {
            get
            {
                return factory ?? (factory = SingleCall.Create<SketchConstraintStatic>());
            }
        }
        
        /// <summary>
        /// The cast assumes the constraint's parent wraps as a DatumPlane.
        /// </summary>
        public new OblaLio.Api.V23.DatumPlane Parent
        {
            get
            {
                return ((OblaLio.Api.V23.DatumPlane)(base.Parent));
            }
        }
        
        OblaLio.Api.V23.IDatumPlane ISketchConstraint.Parent
        {
            get
            {
                return this.Parent;
            }
        }
        
        public OblaLio.Api.V23.SketchConstraintType Type
        {
            get
            {
                // The proxy's constraint type is read inside the read-access call. Engine values
                // that ConstraintTypeHelper does not list come back as Unknown.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ConstraintTypeHelper.ToExternal(this.Subject.ConstraintType));
            }
        }
        
        public double Value
        {
            get
            {
                // The delegate returns the constant 0 without touching the proxy.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 0);
            }
        }
        
        public System.Collections.Generic.ICollection<OblaLio.Api.V23.IDesignCurve> Curves
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
                {
                    List<OblaLio.Sketch.ISketchCurve> curves = new List<OblaLio.Sketch.ISketchCurve>();
                    // Keeps only selections whose evaluation is a sketch curve, in selection
                    // order; points and other evaluations are skipped. No matching selections
                    // gives an empty collection.
                    foreach (OblaLio.Sketch.SketchSelection selection in this.Subject.DimensionSelections)
                    {
                        OblaLio.Sketch.ISketchCurve sketchCurve = selection.Evaluation as OblaLio.Sketch.ISketchCurve;
                        if ((sketchCurve != null))
                        {
                            curves.Add(sketchCurve);
                        }
                    }
                    // The cast to IList selects the list overload of Wrap, so the order of the
                    // list is kept.
                    return OblaLio.Api.V23.DesignCurveGeneral.Wrap((IList<OblaLio.Sketch.ISketchCurve>)curves);
                });
            }
        }
        
        public System.Collections.Generic.ICollection<OblaLio.Api.V23.ICurvePoint> CurvePoints
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
                {
                    List<OblaLio.ISegmentPoint> curvePoints = new List<OblaLio.ISegmentPoint>();
                    foreach (OblaLio.Sketch.SketchSelection selection in this.Subject.DimensionSelections)
                    {
                        OblaLio.ISegmentPoint curvePoint = selection.Evaluation as OblaLio.ISegmentPoint;
                        // A segment point is kept only when its parent is a sketch curve. The &&
                        // stops at a null point, so Parent is never read on null.
                        if (((curvePoint != null) 
                                    && (curvePoint.Parent is OblaLio.Sketch.ISketchCurve)))
                        {
                            curvePoints.Add(curvePoint);
                        }
                    }
                    // As with Curves, the cast selects the list overload, so the points keep
                    // selection order.
                    return OblaLio.Api.V23.CurvePointGeneral.Wrap((IList<OblaLio.ISegmentPoint>)curvePoints);
                });
            }
        }
        
        [Extension(typeof(OblaLio.Sketch.ISketchConstraintProxy))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, OblaLio.Api.V23.IDocObject>
        {
            /// <summary>
            /// Builds the master wrapper; the cast throws if the subject is not an
            /// ISketchConstraintProxy.
            /// </summary>
            public override OblaLio.Api.V23.IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                return new OblaLio.Api.V23.SketchConstraint(((OblaLio.Sketch.ISketchConstraintProxy)(subject)));
            }
        }
    }
}
