using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A sheet-metal marker seen through an occurrence: its face is the occurrence of the
    /// master's face, its position the master's.
    /// </summary>
    internal class MarkerGeneral : DocObjectGeneral, IMarker
    {
        internal MarkerGeneral(OblaLio.SheetMetal.ISheetMetalMarkerOcc subject) : base(subject) { }

        internal new OblaLio.SheetMetal.ISheetMetalMarkerOcc RawSubject { get { return (OblaLio.SheetMetal.ISheetMetalMarkerOcc)base.RawSubject; } }

        OblaLio.SheetMetal.ISheetMetalMarkerOcc Subject { get { return (OblaLio.SheetMetal.ISheetMetalMarkerOcc)Unwrap("this", this); } }

        #region Static Members

        internal static IMarker Wrap(OblaLio.SheetMetal.ISheetMetalMarker subject)
        {
            return (IMarker)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<IMarker> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalMarker> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.SheetMetal.ISheetMetalMarker Unwrap(string argName, IMarker wrapper)
        {
            return (OblaLio.SheetMetal.ISheetMetalMarker)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IMarker Members

        public Moniker<IMarker> Moniker { get { return Moniker<IMarker>.GetMoniker(Subject); } }

        public new IMarker Original { get { return (IMarker)base.Original; } }

        public new Marker Master { get { return (Marker)base.Master; } }

        public new IMarker GetOccurrence(IList<Instance> instancePath) { return (IMarker)base.GetOccurrence(instancePath); }

        public new IMarker GetOccurrence(Instance instance) { return (IMarker)base.GetOccurrence(instance); }

        public new IMarker GetOccurrence(IDocObject companionOcc) { return (IMarker)base.GetOccurrence(companionOcc); }

        public IDesignFace Face
        {
            get { return Master.Face.GetOccurrence(this); }
        }

        public PointUV Location
        {
            get { return Master.Location; }
        }

        #endregion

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
