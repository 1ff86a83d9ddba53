/*
 * Public wrapper for a sketch curve in its master form. The Wrap and Unwrap overloads narrow
 * DocObject results by casting, and the collection forms map each element through
 * CollectionHelper.ToArray. The explicit IWireCurve members report this object as its own master
 * with no original. Shape wraps the trimmed curve inside a RemoteObject read call, and the three
 * explicit shape properties return that same value. CreateConnectionTable forwards to a lazily
 * created WireCurveStatic, and the nested Creator, tagged with the core ISketchCurve type, builds
 * the wrapper from a matching evaluation.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using ITrimmedCurve = OblaLio.Api.V19.Geometry.ITrimmedCurve;
using TrimmedCurve = OblaLio.Api.V19.Geometry.TrimmedCurve;

namespace OblaLio.Api.V19
{
    public class WireCurve : DocObject, IWireCurve
    {
        #region static WireCurveStatic factory;
        /// <summary>
        /// Set on the first read of Static and reused after that; nothing else in this class
        /// assigns it.
        /// </summary>
        private static WireCurveStatic factory;
        #endregion

        #region Constructor & Destructor
        internal WireCurve(OblaLio.Sketch.ISketchCurve subject) : base(subject) { }
        #endregion

        #region Internal Members

        /// <summary>
        /// Goes through the static Unwrap, which casts the DocObject result to the core
        /// sketch-curve type.
        /// </summary>
        private OblaLio.Sketch.ISketchCurve Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }
        #endregion

        #region Internal Static Methods
        /// <summary>
        /// Casts whatever wrapper DocObject.Wrap returns, so a subject that maps to a different
        /// wrapper type throws InvalidCastException.
        /// </summary>
        internal static new WireCurve Wrap(OblaLio.Sketch.ISketchCurve subject)
        {
            return (WireCurve)DocObject.Wrap(subject);
        }

        /// <summary>
        /// Each element goes through the single-item Wrap, and the results are copied in order into
        /// an array.
        /// </summary>
        internal static new ICollection<WireCurve> Wrap(ICollection<OblaLio.Sketch.ISketchCurve> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new IList<WireCurve> Wrap(IList<OblaLio.Sketch.ISketchCurve> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        /// <summary>
        /// The argument name is passed to DocObject.Unwrap, and the result is cast to the core
        /// sketch-curve type.
        /// </summary>
        internal static new OblaLio.Sketch.ISketchCurve Unwrap(string argName, WireCurve wrapper)
        {
            return (OblaLio.Sketch.ISketchCurve)DocObject.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// Applies the single-item Unwrap to each wrapper with the same argument name, and collects
        /// the results in order.
        /// </summary>
        internal static new ICollection<OblaLio.Sketch.ISketchCurve> Unwrap(string argName, ICollection<WireCurve> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static new IList<OblaLio.Sketch.ISketchCurve> Unwrap(string argName, IList<WireCurve> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        #endregion

        #region IWireCurve Members
        /// <summary>
        /// The public moniker is typed to the concrete class, while the explicit one below is typed
        /// to the interface.
        /// </summary>
        public Moniker<WireCurve> Moniker
        {
            get { return global::OblaLio.Api.V19.Moniker<WireCurve>.GetMoniker(Subject); }
        }

        Moniker<IWireCurve> IWireCurve.Moniker
        {
            get { return global::OblaLio.Api.V19.Moniker<IWireCurve>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A master-level wrapper is its own master, so this returns the same object.
        /// </summary>
        WireCurve IWireCurve.Master
        {
            get { return this; }
        }

        /// <summary>
        /// Null, since a master wrapper has no original occurrence.
        /// </summary>
        IWireCurve IWireCurve.Original
        {
            get { return null; }
        }

        /// <summary>
        /// Each overload uses the DocObject lookup and casts the result to IWireCurve.
        /// </summary>
        public new IWireCurve GetOccurrence(IList<Instance> instancePath)
        {
            return (IWireCurve)base.GetOccurrence(instancePath);
        }

        public new IWireCurve GetOccurrence(Instance instance)
        {
            return (IWireCurve)base.GetOccurrence(instance);
        }

        public new IWireCurve GetOccurrence(IDocObject companionOcc)
        {
            return (IWireCurve)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Created through SingleCall.Create on first use and then kept in the factory field.
        /// </summary>
        private static WireCurveStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<WireCurveStatic>()); }
        }
        
        /// <summary>
        /// The collection may mix master and occurrence curves, because it takes the interface; a
        /// null collection throws in WireCurveStatic.
        /// </summary>
        public static ConnectionTable CreateConnectionTable(ICollection<IWireCurve> wireCurves)
        {
            return Static.CreateConnectionTable(wireCurves);
        }

        /// <summary>
        /// The core trimmed curve is read and wrapped inside a RemoteObject read that may run on
        /// any thread.
        /// </summary>
        public ITrimmedCurve Shape
        {
            get
            {
                return RemoteObject.Result(global::OblaLio.Api.V19.RemoteObject.Access.Read, global::OblaLio.Api.V19.RemoteObject.UseThread.Any,
                    () => TrimmedCurve.Wrap(Subject.TrimmedCurve));
            }
        }
        /// <summary>
        /// This and the two properties that follow return the same Shape value under different
        /// interface types, so each read still goes through the remote call.
        /// </summary>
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
        #endregion

        #region Creator

        /// <summary>
        /// Registered for the core ISketchCurve type; it casts the evaluation to that type and
        /// builds a master wrapper.
        /// </summary>
        [OblaLio.Extension(typeof(OblaLio.Sketch.ISketchCurve))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new WireCurve((OblaLio.Sketch.ISketchCurve)subject);
            }
        }
        #endregion
    }

}
