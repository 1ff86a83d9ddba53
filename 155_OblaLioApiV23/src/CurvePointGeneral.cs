namespace OblaLio.Api.V23 {
    using System;
    using System.Collections.Generic;
    using OblaLio.Api.V23;
    
    /// <summary>
    /// Occurrence-side wrapper for a curve point. Most members cast the base result to the curve
    /// point types, and geometry is read through the master.
    /// </summary>
    internal class CurvePointGeneral : DocObjectGeneral, ICurvePoint {
        
        internal CurvePointGeneral(OblaLio.ISegmentPointOcc subject) : 
                base(subject) {
        }
        
        /// <summary>
        /// Hides the base RawSubject so that callers get the occurrence type without casting. The
        /// cast throws if the base holds another kind of object.
        /// </summary>
        internal new OblaLio.ISegmentPointOcc RawSubject {
            get {
                return ((OblaLio.ISegmentPointOcc)(base.RawSubject));
            }
        }
        
        private OblaLio.ISegmentPointOcc Subject {
            get {
                // Goes through Unwrap, not RawSubject, so the checks in the base Unwrap run on
                // every access.
                return ((OblaLio.ISegmentPointOcc)(Unwrap("this", this)));
            }
        }
        
        /// <summary>
        /// Delegates to the shared wrapper lookup. The result is cast, so a subject whose
        /// registered creator builds another type throws an InvalidCastException here.
        /// </summary>
        internal static new OblaLio.Api.V23.ICurvePoint Wrap(OblaLio.ISegmentPoint subject) {
            return ((OblaLio.Api.V23.ICurvePoint)(DocObjectGeneral.Wrap(subject)));
        }
        
        /// <summary>
        /// The collection overloads copy into a new array. Later changes to the source collection
        /// do not show in the result.
        /// </summary>
        internal static new System.Collections.Generic.ICollection<OblaLio.Api.V23.ICurvePoint> Wrap(System.Collections.Generic.ICollection<OblaLio.ISegmentPoint> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, ((System.Converter<OblaLio.ISegmentPoint, OblaLio.Api.V23.ICurvePoint>)(Wrap)));
        }
        
        internal static new System.Collections.Generic.IList<OblaLio.Api.V23.ICurvePoint> Wrap(System.Collections.Generic.IList<OblaLio.ISegmentPoint> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, ((System.Converter<OblaLio.ISegmentPoint, OblaLio.Api.V23.ICurvePoint>)(Wrap)));
        }
        
        /// <summary>
        /// argName is passed through so that a failing check can name the caller's argument.
        /// </summary>
        internal static new OblaLio.ISegmentPoint Unwrap(string argName, OblaLio.Api.V23.ICurvePoint wrapper) {
            return ((OblaLio.ISegmentPoint)(DocObjectGeneral.Unwrap(argName, wrapper)));
        }
        
        internal static new System.Collections.Generic.ICollection<OblaLio.ISegmentPoint> Unwrap(string argName, System.Collections.Generic.ICollection<OblaLio.Api.V23.ICurvePoint> wrappers) {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((System.Converter<OblaLio.Api.V23.ICurvePoint, OblaLio.ISegmentPoint>)((OblaLio.Api.V23.ICurvePoint wrapper) => Unwrap(argName, wrapper))));
        }
        
        internal static new System.Collections.Generic.IList<OblaLio.ISegmentPoint> Unwrap(string argName, System.Collections.Generic.IList<OblaLio.Api.V23.ICurvePoint> wrappers) {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((System.Converter<OblaLio.Api.V23.ICurvePoint, OblaLio.ISegmentPoint>)((OblaLio.Api.V23.ICurvePoint wrapper) => Unwrap(argName, wrapper))));
        }
        
        public OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ICurvePoint> Moniker {
            get {
                return Moniker<OblaLio.Api.V23.ICurvePoint>.GetMoniker(Subject);
            }
        }
        
        public new OblaLio.Api.V23.ICurvePoint Original {
            get {
                return ((OblaLio.Api.V23.ICurvePoint)(base.Original));
            }
        }
        
        public new OblaLio.Api.V23.CurvePoint Master {
            get {
                return ((OblaLio.Api.V23.CurvePoint)(base.Master));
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
        /// The master stores the position in its own space. Applying the inverse of
        /// TransformToMaster maps it into this occurrence's space, so the result depends on the
        /// occurrence's placement.
        /// </summary>
        public Geometry.Point Position {
            get {
                return (this.TransformToMaster.Inverse * this.Master.Position);
            }
        }
        
        /// <summary>
        /// Registers this creator for ISegmentPointOcc subjects, so that DocObjectGeneral.Wrap
        /// builds a CurvePointGeneral for them.
        /// </summary>
        [ExtensionAttribute(typeof(OblaLio.ISegmentPointOcc))]
        new internal class Creator : WrapperCreator<OblaLio.IEvaluation, OblaLio.Api.V23.IDocObject> {
            
            public override OblaLio.Api.V23.IDocObject CreateWrapper(OblaLio.IEvaluation subject) {
                return new CurvePointGeneral(((OblaLio.ISegmentPointOcc)(subject)));
            }
        }
    }
}
