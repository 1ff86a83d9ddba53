using System.Collections.Generic;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a master part (as V17's Part). DocObjectHelper makes it for every part that is
    /// no occurrence.
    /// </summary>
    public class Part : DocObject, IPart, IDesignCurveParent
    {
        internal Part(OblaLio.IPart subject)
            : base(subject)
        {
        }

        /// <summary>
        /// A master part is its own master.
        /// </summary>
        public Part Master
        {
            get { return this; }
        }

        /// <summary>
        /// Makes a new part of the given name in the document's design (as V19's Part.Create).
        /// </summary>
        public static Part Create(Document doc, string name)
        {
            if (doc == null)
                throw new System.ArgumentNullException("doc");
            if (string.IsNullOrEmpty(name) || name.Trim() != name)
                throw new System.ArgumentException("The name must be non-empty and have no leading or trailing spaces.", "name");
            return (Part)DocObjectHelper.CreateWrapper(OblaLio.Part.Create(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc))), name));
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

        /// <summary>
        /// The name of the part as the user sees it (the document's name for the main part).
        /// </summary>
        public string DisplayName
        {
            get { return OblaLio.Part.GetPartName(Unwrap("this", this), true); }
        }

        /// <summary>
        /// The part's own name in the design.
        /// </summary>
        public string Name
        {
            get { return NominalHelper.GetName(Unwrap("this", this)); }
            set
            {
                OblaLio.IPart subject = Unwrap("this", this);
                NominalHelper.SetName(subject, NominalHelper.GetName(subject), value);
            }
        }

        /// <summary>
        /// The program's part of a wrapper (master or occurrence); null gives null, a deleted
        /// part throws under argName.
        /// </summary>
        internal static OblaLio.IPart Unwrap(string argName, IPart wrapper)
        {
            return PartGeneral.Unwrap(argName, wrapper);
        }
    }
}
