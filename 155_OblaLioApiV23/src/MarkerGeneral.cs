using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23.Geometry;
using Point = OblaLio.Api.V23.Geometry.Point;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wrapper for a marker seen through a component instance; geometry is read from the master
    /// marker, so this class adds no state of its own.
    /// </summary>
    internal class MarkerGeneral : DocObjectGeneral, IMarker, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        internal MarkerGeneral(OblaLio.SheetMetal.ISheetMetalMarkerOcc subject)
            : base(subject)
        {
        }

        OblaLio.SheetMetal.ISheetMetalMarkerOcc Subject
        {
            get
            {
                // Unwrap checks the wrapper before any member reads the underlying object, so
                // every property goes through this rather than RawSubject.
                return (OblaLio.SheetMetal.ISheetMetalMarkerOcc)Unwrap("this", this);
            }
        }

        internal static OblaLio.SheetMetal.ISheetMetalMarker Unwrap(string argName, IMarker wrapper)
        {
            return (OblaLio.SheetMetal.ISheetMetalMarker)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        public Moniker<IMarker> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<IMarker>.GetMoniker(Subject); }
        }

        public new IMarker Original
        {
            get { return (IMarker)base.Original; }
        }

        public new Marker Master
        {
            get { return (Marker)base.Master; }
        }

        public new IMarker GetOccurrence(IList<Instance> instancePath)
        {
            return (IMarker)base.GetOccurrence(instancePath);
        }

        public new IMarker GetOccurrence(Instance instance)
        {
            return (IMarker)base.GetOccurrence(instance);
        }

        public new IMarker GetOccurrence(IDocObject companionOcc)
        {
            return (IMarker)base.GetOccurrence(companionOcc);
        }

        public IDesignFace Face
        {
            // The face comes from the master and is then mapped into this occurrence, so it
            // belongs to the same instance path as this marker.
            get { return this.Master.Face.GetOccurrence(this); }
        }

        public PointUV Location
        {
            // The UV position is taken unchanged from the master, because face parameters do not
            // change when a component is placed by an instance.
            get { return Master.Location; }
        }

        /// <summary>
        /// Registers this creator for occurrence subjects, so DocObjectGeneral.Wrap builds a
        /// MarkerGeneral rather than a Marker for them.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalMarkerOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new MarkerGeneral((OblaLio.SheetMetal.ISheetMetalMarkerOcc)subject);
            }
        }
    }
}
