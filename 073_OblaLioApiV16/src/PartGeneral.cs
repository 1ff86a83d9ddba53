using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of an occurrence of a part (as V17's): Wrap gives the one wrapper of the subject (a
    /// master part's is its Part), Unwrap the program's part (a deleted one throws under the
    /// argument name).
    /// </summary>
    internal class PartGeneral : DocObjectGeneral, IPart, IDesignCurveParent
    {
        internal PartGeneral(OblaLio.IPart subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The wrapper of the master part at the end of the occurrence's chain of originals.
        /// </summary>
        public Part Master
        {
            get { return (Part)DocObjectHelper.CreateWrapper(Occurrence.GetMaster(Unwrap("this", this))); }
        }

        public ICollection<IDesignBody> Bodies
        {
            get { return DesignBodyGeneral.Wrap(Unwrap("this", this).Bodies); }
        }

        public ICollection<IComponent> Components
        {
            get { return ComponentGeneral.Wrap(Unwrap("this", this).Components); }
        }

        public ICollection<ICoordinateSystem> CoordinateSystems
        {
            get { return CoordinateSystemGeneral.Wrap(Unwrap("this", this).GetChildren<OblaLio.ICoordinateSystem>()); }
        }

        public ICollection<IDatumFeature> DatumFeatures
        {
            get { return DatumFeatureGeneral.Wrap(Unwrap("this", this).GetChildren<OblaLio.IDatumFeature>()); }
        }

        public ICollection<IBeam> Beams
        {
            get { return BeamGeneral.Wrap(Unwrap("this", this).GetChildren<OblaLio.IBeam>()); }
        }

        public ICollection<IDatumLine> DatumLines
        {
            get { return DatumLineGeneral.Wrap(Unwrap("this", this).GetChildren<OblaLio.IDatumLine>()); }
        }

        public ICollection<IDatumPlane> DatumPlanes
        {
            get { return DatumPlaneGeneral.Wrap(Unwrap("this", this).Datums); }
        }

        public ICollection<IDatumPoint> DatumPoints
        {
            get { return DatumPointGeneral.Wrap(Unwrap("this", this).GetChildren<OblaLio.IDatumPoint>()); }
        }

        public ICollection<IDesignMesh> Meshes
        {
            get { return DesignMeshGeneral.Wrap(Unwrap("this", this).GetChildren<IMesh>()); }
        }

        /// <summary>
        /// The part's own sketch curves.
        /// </summary>
        public ICollection<IDesignCurve> Curves
        {
            get { return DesignCurveGeneral.Wrap(Unwrap("this", this).GetChildren<OblaLio.Sketch.ISketchCurve>()); }
        }

        internal static IPart Wrap(OblaLio.IPart subject)
        {
            return (IPart)DocObjectGeneral.Wrap(subject);
        }

        internal static IList<IPart> Wrap(IList<OblaLio.IPart> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static OblaLio.IPart Unwrap(string argName, IPart wrapper)
        {
            return (OblaLio.IPart)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static IList<OblaLio.IPart> Unwrap(string argName, IList<IPart> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
