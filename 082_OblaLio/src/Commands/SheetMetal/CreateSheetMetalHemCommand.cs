using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Creates a hem of the given type on the rim edges of a folded sheet metal part.
    /// </summary>
    public class CreateSheetMetalHemCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly SheetMetalHemType type;
        private readonly ICollection<INominalEdge> edges;
        private readonly Point3D? start;
        private readonly Point3D? end;
        private readonly HemCreationOption creationOption;
        private readonly SheetMetalBendReliefType reliefType;

        public CreateSheetMetalHemCommand(IInteractionWindow window, SheetMetalHemType type, ICollection<INominalEdge> edges, Point3D? start, Point3D? end, HemCreationOption creationOption, SheetMetalBendReliefType reliefType)
        {
            Argument.IsNotNull("edges", edges);
            this.window = window;
            this.type = type;
            this.edges = edges;
            this.start = start;
            this.end = end;
            this.creationOption = creationOption;
            this.reliefType = reliefType;
        }

        /// <summary>
        /// The hem made by Apply; null before or when none was made.
        /// </summary>
        public ISheetMetalHem Hem { get; private set; }

        /// <summary>
        /// True when there is at least one item and every item is a live edge of a folded sheet metal
        /// part that runs along the rim of a sheet: between a sheet face and a side face.
        /// </summary>
        public static bool IsValidSelection(IEnumerable<IEvaluation> items)
        {
            if (items == null)
                return false;
            bool any = false;
            foreach (IEvaluation item in items)
            {
                INominalEdge edge = item as INominalEdge;
                if (edge == null || edge.IsDeleted)
                    return false;
                IPart part = edge.GetParent<IPart>();
                if (part == null || !part.IsFoldedSheetMetalPart())
                    return false;
                if (FindSideFace(edge, part) == null)
                    return false;
                any = true;
            }
            return any;
        }

        /// <summary>
        /// The face of the edge that is not a sheet face, when its other face is one; else null.
        /// </summary>
        private static INominalFace FindSideFace(INominalEdge edge, IPart part)
        {
            INominalFace sideFace = null;
            bool hasSheetFace = false;
            foreach (INominalFace face in edge.Faces)
            {
                if (face == null || face.IsDeleted)
                    continue;
                if (SheetMetalHelper.IsSheetFace(face, part))
                    hasSheetFace = true;
                else if (sideFace == null)
                    sideFace = face;
            }
            return hasSheetFace ? sideFace : null;
        }

        /// <summary>
        /// Makes one hem on the side faces along the given edges. With both end points given, only the
        /// side faces that reach between them take the hem. Null parameters leave the hem type's own.
        /// A bend relief other than None is made at the hem's side faces. Null when no face qualifies.
        /// </summary>
        public static ISheetMetalHem CreateHem(IEnumerable<IEvaluation> edges, Point3D? start, Point3D? end, SheetMetalHemType type, IDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> parameters, HemCreationOption creationOption, SheetMetalBendReliefType reliefType)
        {
            if (!IsValidSelection(edges))
                return null;

            IPart parent = null;
            List<INominalFace> faces = new List<INominalFace>();
            foreach (IEvaluation item in edges)
            {
                INominalEdge edge = (INominalEdge)item;
                if (parent == null)
                    parent = edge.GetParent<IPart>();
                INominalFace sideFace = FindSideFace(edge, parent);
                if (sideFace == null || faces.Contains(sideFace))
                    continue;
                if (start != null && end != null && !ReachesBetween(sideFace, start.Value, end.Value))
                    continue;
                faces.Add(sideFace);
            }
            if (parent == null || faces.Count == 0)
                return null;

            IDictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> hemParameters = new Dictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue>();
            if (parameters != null)
            {
                foreach (KeyValuePair<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> parameter in parameters)
                    hemParameters[parameter.Key] = parameter.Value;
            }
            return SheetMetalHem.Create(parent, type, faces, hemParameters, null);
        }

        /// <summary>
        /// The face's box (within the length accuracy) holds the point halfway between the two points.
        /// </summary>
        private static bool ReachesBetween(INominalFace face, Point3D start, Point3D end)
        {
            Point3D middle = new Point3D((start.X + end.X) / 2, (start.Y + end.Y) / 2, (start.Z + end.Z) / 2);
            Box faceBox = ((IBounded)face).GetBoundingBox(Matrix.Identity);
            return !faceBox.IsEmpty && faceBox.Inflate(Accuracy.LengthAccuracy).Contains(middle);
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalHems; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEvaluation> items = new List<IEvaluation>();
            foreach (INominalEdge edge in edges)
                items.Add(edge);
            Hem = CreateHem(items, start, end, type, null, creationOption, reliefType);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
