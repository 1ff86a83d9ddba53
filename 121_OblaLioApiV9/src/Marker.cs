using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A sheet-metal marker: a mark placed on a face of a sheet-metal part at a parameter
    /// position.
    /// </summary>
    public class Marker : DocObject, IMarker
    {
        internal Marker(OblaLio.SheetMetal.ISheetMetalMarker subject) : base(subject) { }

        OblaLio.SheetMetal.ISheetMetalMarker Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static Marker Wrap(OblaLio.SheetMetal.ISheetMetalMarker subject)
        {
            return (Marker)DocObject.Wrap(subject);
        }

        internal static ICollection<Marker> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalMarker> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<Marker> Wrap(IList<OblaLio.SheetMetal.ISheetMetalMarker> subjects)
        {
            return CollectionHelper.ToArray((ICollection<OblaLio.SheetMetal.ISheetMetalMarker>)subjects, Wrap);
        }

        internal static OblaLio.SheetMetal.ISheetMetalMarker Unwrap(string argName, Marker wrapper)
        {
            return (OblaLio.SheetMetal.ISheetMetalMarker)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        #region IMarker Members

        public new Moniker<Marker> Moniker { get { return Moniker<Marker>.GetMoniker(Subject); } }

        Moniker<IMarker> IMarker.Moniker { get { return Moniker<IMarker>.GetMoniker(Subject); } }

        /// <summary>
        /// A design marker is its own master.
        /// </summary>
        Marker IMarker.Master { get { return this; } }

        /// <summary>
        /// A design marker is no occurrence, so it has no original.
        /// </summary>
        IMarker IMarker.Original { get { return null; } }

        public new IMarker GetOccurrence(IList<Instance> instancePath) { return (IMarker)base.GetOccurrence(instancePath); }

        public new IMarker GetOccurrence(Instance instance) { return (IMarker)base.GetOccurrence(instance); }

        public new IMarker GetOccurrence(IDocObject companionOcc) { return (IMarker)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The face the marker lies on.
        /// </summary>
        public IDesignFace Face
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return (IDesignFace)DesignFace.Wrap(Subject.Face); }); }
        }

        /// <summary>
        /// The parameter position of the marker on its face.
        /// </summary>
        public PointUV Location
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return PointUV.Wrap(Subject.UV); }); }
        }

        #endregion

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalMarker))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Marker((OblaLio.SheetMetal.ISheetMetalMarker)subject);
            }
        }
    }
}
