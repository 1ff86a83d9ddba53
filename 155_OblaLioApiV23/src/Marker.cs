using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23.Geometry;
using Point = OblaLio.Api.V23.Geometry.Point;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Public wrapper for a sheet-metal marker in its own part, and the master that occurrence
    /// wrappers defer to.
    /// </summary>
    public class Marker : DocObject, IMarker, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        internal Marker(OblaLio.SheetMetal.ISheetMetalMarker subject)
            : base(subject)
        {
        }

        OblaLio.SheetMetal.ISheetMetalMarker Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }

        internal static new OblaLio.SheetMetal.ISheetMetalMarker Unwrap(string argName, Marker wrapper)
        {
            return (OblaLio.SheetMetal.ISheetMetalMarker)DocObject.Unwrap(argName, wrapper);
        }

        public Moniker<Marker> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<Marker>.GetMoniker(Subject); }
        }

        Moniker<IMarker> IMarker.Moniker
        {
            get { return OblaLio.Api.V23.Moniker<IMarker>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A master is its own master, which ends the chain that occurrence wrappers follow.
        /// </summary>
        Marker IMarker.Master
        {
            get { return this; }
        }

        IMarker IMarker.Original
        {
            // A master is not a copy of anything, so the original is always null here.
            get { return null; }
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
            // Reads run through RemoteObject.Result with read access on any thread; the underlying
            // object is only touched inside the lambda.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignFace.Wrap(Subject.Face)); }
        }

        public PointUV Location
        {
            // UV is a parameter position on Face, not a point in model space.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => PointUV.Wrap(Subject.UV)); }
        }

        /// <summary>
        /// Registers this creator for master marker subjects; the occurrence type has its own
        /// creator.
        /// </summary>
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
