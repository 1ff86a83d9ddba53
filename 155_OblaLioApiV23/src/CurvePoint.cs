namespace OblaLio.Api.V23 {
    using System;
    using System.Collections.Generic;
    using OblaLio;
    using OblaLio.Api.V23;
    using OblaLio.Geometry;
    
    /// <summary>
    /// Master-side wrapper for a curve point. Explicit interface members make it act as its own
    /// master with no original.
    /// </summary>
    public class CurvePoint : DocObject, ICurvePoint, IHasExportIdentifier {
        
        internal CurvePoint(OblaLio.ISegmentPoint subject) : 
                base(subject) {
        }
        
        private OblaLio.ISegmentPoint Subject {
            get {
                // Goes through Unwrap so the base checks run before the subject is used.
                return ((OblaLio.ISegmentPoint)(Unwrap("this", this)));
            }
        }
        
        /// <summary>
        /// The cast throws if the creator registered for the subject builds something other than
        /// CurvePoint.
        /// </summary>
        internal static new OblaLio.Api.V23.CurvePoint Wrap(OblaLio.ISegmentPoint subject) {
            return ((OblaLio.Api.V23.CurvePoint)(DocObject.Wrap(subject)));
        }
        
        /// <summary>
        /// Copies into a new array and keeps the source order. The IList overload relies on the
        /// same order.
        /// </summary>
        internal static new System.Collections.Generic.ICollection<OblaLio.Api.V23.CurvePoint> Wrap(System.Collections.Generic.ICollection<OblaLio.ISegmentPoint> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, ((System.Converter<OblaLio.ISegmentPoint, OblaLio.Api.V23.CurvePoint>)(Wrap)));
        }
        
        internal static new System.Collections.Generic.IList<OblaLio.Api.V23.CurvePoint> Wrap(System.Collections.Generic.IList<OblaLio.ISegmentPoint> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, ((System.Converter<OblaLio.ISegmentPoint, OblaLio.Api.V23.CurvePoint>)(Wrap)));
        }
        
        internal static new OblaLio.ISegmentPoint Unwrap(string argName, OblaLio.Api.V23.CurvePoint wrapper) {
            return ((OblaLio.ISegmentPoint)(DocObject.Unwrap(argName, wrapper)));
        }
        
        internal static new System.Collections.Generic.ICollection<OblaLio.ISegmentPoint> Unwrap(string argName, System.Collections.Generic.ICollection<OblaLio.Api.V23.CurvePoint> wrappers) {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((System.Converter<OblaLio.Api.V23.CurvePoint, OblaLio.ISegmentPoint>)((OblaLio.Api.V23.CurvePoint wrapper) => Unwrap(argName, wrapper))));
        }
        
        internal static new System.Collections.Generic.IList<OblaLio.ISegmentPoint> Unwrap(string argName, System.Collections.Generic.IList<OblaLio.Api.V23.CurvePoint> wrappers) {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((System.Converter<OblaLio.Api.V23.CurvePoint, OblaLio.ISegmentPoint>)((OblaLio.Api.V23.CurvePoint wrapper) => Unwrap(argName, wrapper))));
        }
        
        public OblaLio.Api.V23.Moniker<OblaLio.Api.V23.CurvePoint> Moniker {
            get {
                return Moniker<OblaLio.Api.V23.CurvePoint>.GetMoniker(Subject);
            }
        }
        
        /// <summary>
        /// Explicit implementation so that the public Moniker can keep the concrete CurvePoint
        /// type.
        /// </summary>
        OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ICurvePoint> OblaLio.Api.V23.ICurvePoint.Moniker {
            get {
                return Moniker<OblaLio.Api.V23.ICurvePoint>.GetMoniker(Subject);
            }
        }
        
        /// <summary>
        /// A master is its own master.
        /// </summary>
        OblaLio.Api.V23.CurvePoint OblaLio.Api.V23.ICurvePoint.Master {
            get {
                return this;
            }
        }
        
        /// <summary>
        /// A master has no original, so this is always null.
        /// </summary>
        OblaLio.Api.V23.ICurvePoint OblaLio.Api.V23.ICurvePoint.Original {
            get {
                return null;
            }
        }
        
        public new OblaLio.Api.V23.ICurvePoint GetOccurrence(System.Collections.Generic.IList<Instance> instancePath) {
            return ((OblaLio.Api.V23.ICurvePoint)(base.GetOccurrence(instancePath)));
        }
        
        public new OblaLio.Api.V23.ICurvePoint GetOccurrence(Instance instance) {
            return ((OblaLio.Api.V23.ICurvePoint)(base.GetOccurrence(instance)));
        }
        
        public new OblaLio.Api.V23.ICurvePoint GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc) {
            return ((OblaLio.Api.V23.ICurvePoint)(base.GetOccurrence(companionOcc)));
        }
        
        public new OblaLio.Api.V23.Geometry.IHasTrimmedCurve Parent {
            get {
                return ((OblaLio.Api.V23.Geometry.IHasTrimmedCurve)(base.Parent));
            }
        }
        
        /// <summary>
        /// Forwards to the public Parent so both ways of reaching it share one cast.
        /// </summary>
        OblaLio.Api.V23.Geometry.IHasTrimmedCurve OblaLio.Api.V23.ICurvePoint.Parent {
            get {
                return this.Parent;
            }
        }
        
        public Geometry.Point Position {
            get {
                // Read-only access that may run on any thread. The point is read from the subject
                // seen as an ICurveEvaluation, and that cast throws if the subject does not
                // implement it.
                return RemoteObject.Result<OblaLio.Api.V23.Geometry.Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => Geometry.Point.Wrap(((OblaLio.Geometry.ICurveEvaluation)(this.Subject)).Point)));
            }
        }
        
        public string ExportIdentifier {
            get {
                return ExportIdentifierHelper.GetIdentifier(this.Subject);
            }
        }
        
        /// <summary>
        /// Registers this creator for ISegmentPoint subjects. Occurrences use the creator in
        /// CurvePointGeneral.
        /// </summary>
        [ExtensionAttribute(typeof(OblaLio.ISegmentPoint))]
        new internal class Creator : WrapperCreator<IEvaluation, OblaLio.Api.V23.IDocObject> {
            
            public override OblaLio.Api.V23.IDocObject CreateWrapper(IEvaluation subject) {
                return new CurvePoint(((OblaLio.ISegmentPoint)(subject)));
            }
        }
    }
}
