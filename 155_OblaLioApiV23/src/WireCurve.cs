/*
 * Presents an internal OblaLio.Sketch.ISketchCurve as a public V23 document object whose shape is
 * a trimmed curve. Static Wrap and Unwrap overloads convert single objects and collections through
 * DocObject, and the nested Creator supplies the wrapper when DocObject.Wrap builds one. Shape
 * reads the curve's trimmed geometry inside RemoteObject.Result and serves it under four Shape
 * properties. The static CreateConnectionTable goes through a lazily created WireCurveStatic,
 * which checks its argument and builds the ConnectionTable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using OblaLio;
using OblaLio.Api;
using OblaLio.Api.V23;
using OblaLio.Collections;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    public class WireCurve : DocObject, IWireCurve, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasTrimmedCurve, IHasTrimmedGeometry, IHasShape, IHasCurveShape
    {
        /// <summary>
        /// Holds the WireCurveStatic instance; it stays null until Static is first read.
        /// </summary>
        private static WireCurveStatic factory;

        internal static OblaLio.Sketch.ISketchCurve Unwrap(string argName, WireCurve wrapper)
        {
            // Casts the DocObject.Unwrap result to the internal sketch curve, so a wrapper around
            // another kind of object throws InvalidCastException.
            return (OblaLio.Sketch.ISketchCurve)DocObject.Unwrap(argName, (DocObject)wrapper);
        }

        internal static ICollection<OblaLio.Sketch.ISketchCurve> Unwrap(string argName, ICollection<WireCurve> wrappers)
        {
            // Each element goes through the single-object Unwrap under the same captured argName.
            return CollectionHelper.ToArray<WireCurve, OblaLio.Sketch.ISketchCurve>(wrappers, (WireCurve wrapper) => WireCurve.Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.Sketch.ISketchCurve> Unwrap(string argName, IList<WireCurve> wrappers)
        {
            return CollectionHelper.ToArray<WireCurve, OblaLio.Sketch.ISketchCurve>(wrappers, (WireCurve wrapper) => WireCurve.Unwrap(argName, wrapper));
        }

        internal static WireCurve Wrap(OblaLio.Sketch.ISketchCurve subject)
        {
            // Inverse of Unwrap; the cast to WireCurve depends on the nested Creator being the one
            // that builds wrappers for sketch curves.
            return (WireCurve)DocObject.Wrap(subject);
        }

        internal static ICollection<WireCurve> Wrap(ICollection<OblaLio.Sketch.ISketchCurve> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.Sketch.ISketchCurve, WireCurve>(subjects, new Converter<OblaLio.Sketch.ISketchCurve, WireCurve>(WireCurve.Wrap));
        }

        internal static IList<WireCurve> Wrap(IList<OblaLio.Sketch.ISketchCurve> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.Sketch.ISketchCurve, WireCurve>(subjects, new Converter<OblaLio.Sketch.ISketchCurve, WireCurve>(WireCurve.Wrap));
        }

        /// <summary>
        /// Hands the collection to the WireCurveStatic instance, where a null collection is
        /// rejected by Argument.ObjectIsNotNull.
        /// </summary>
        public static ConnectionTable CreateConnectionTable(ICollection<IWireCurve> wireCurves)
        {
            return WireCurve.Static.CreateConnectionTable(wireCurves);
        }

        internal WireCurve(OblaLio.Sketch.ISketchCurve subject) : base(subject)
        {
        }

        /// <summary>
        /// Unwraps this again on every read instead of keeping the subject in a field.
        /// </summary>
        private OblaLio.Sketch.ISketchCurve Subject
        {
            get { return Unwrap("this", this); }
        }

        public Moniker<WireCurve> Moniker
        {
            get { return Moniker<WireCurve>.GetMoniker(this.Subject); }
        }

        Moniker<IWireCurve> IWireCurve.Moniker
        {
            get { return Moniker<IWireCurve>.GetMoniker(this.Subject); }
        }

        /// <summary>
        /// Through the interface, a WireCurve reports itself as its master and, at Original below,
        /// null as its original.
        /// </summary>
        WireCurve IWireCurve.Master
        {
            get
            {
                return this;
            }
        }

        IWireCurve IWireCurve.Original
        {
            get
            {
                return (IWireCurve)null;
            }
        }

        /// <summary>
        /// The three overloads defer to DocObject and cast, relying on the base returning an
        /// IWireCurve for this object.
        /// </summary>
        public IWireCurve GetOccurrence(IList<Instance> instancePath)
        {
            return (IWireCurve)base.GetOccurrence(instancePath);
        }

        public IWireCurve GetOccurrence(Instance instance)
        {
            return (IWireCurve)base.GetOccurrence(instance);
        }

        public IWireCurve GetOccurrence(IDocObject companionOcc)
        {
            return (IWireCurve)base.GetOccurrence(companionOcc);
        }

        private static WireCurveStatic Static
        {
            // Creates the instance through SingleCall.Create on the first read and returns the
            // stored one on later reads.
            get { return WireCurve.factory ?? (WireCurve.factory = SingleCall.Create<WireCurveStatic>()); }
        }

        public OblaLio.Api.V23.Geometry.ITrimmedCurve Shape
        {
            // Reads Subject.TrimmedCurve under Read access on any thread and wraps it as the V23
            // TrimmedCurve.
            get { return RemoteObject.Result<OblaLio.Api.V23.Geometry.ITrimmedCurve>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return OblaLio.Api.V23.Geometry.TrimmedCurve.Wrap(this.Subject.TrimmedCurve); }); }
        }

        /// <summary>
        /// This and the next two explicit implementations return the public Shape, which as an
        /// ITrimmedCurve converts implicitly to ITrimmedGeometry, IShape and ICurveShape.
        /// </summary>
        OblaLio.Api.V23.Geometry.ITrimmedGeometry IHasTrimmedGeometry.Shape
        {
            get { return this.Shape; }
        }

        OblaLio.Api.V23.Geometry.IShape IHasShape.Shape
        {
            get { return this.Shape; }
        }

        OblaLio.Api.V23.Geometry.ICurveShape IHasCurveShape.Shape
        {
            get { return this.Shape; }
        }

        [ExtensionAttribute(typeof(OblaLio.Sketch.ISketchCurve))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // An evaluation that is not an OblaLio.Sketch.ISketchCurve throws
                // InvalidCastException at this cast.
                return (IDocObject)new WireCurve((OblaLio.Sketch.ISketchCurve)subject);
            }
        }
    }

    /// <summary>
    /// Carries the static operations reached through WireCurve.Static and derives from
    /// RemoteStatic.
    /// </summary>
    internal class WireCurveStatic : RemoteStatic
    {
        public ConnectionTable CreateConnectionTable(ICollection<IWireCurve> wireCurves)
        {
            // Only the collection itself is checked for null here; its elements pass to the
            // ConnectionTable constructor as they are.
            Argument.ObjectIsNotNull(nameof(wireCurves), wireCurves);
            return new ConnectionTable(wireCurves);
        }
    }
}
