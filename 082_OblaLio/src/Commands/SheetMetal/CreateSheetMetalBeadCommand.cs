using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Creates circular beads along curves on sheet faces: a partial bead runs along its path inside
    /// the face; a full bead crosses the face through the path's position in its direction.
    /// </summary>
    public class CreateSheetMetalBeadCommand : WindowCommand, ICommand
    {
        private readonly IMultiValueDictionary<INominalFace, BeadCurve> faceToCurves;
        private readonly double height;
        private readonly double radius;
        private readonly double roundRadius;

        /// <summary>
        /// Beads of the style along the curves of each face, of the given height, radius and round
        /// (edge) radius, made when the command runs.
        /// </summary>
        public CreateSheetMetalBeadCommand(IInteractionWindow window, IMultiValueDictionary<INominalFace, BeadCurve> faceToCurves, BeadStyle style, double height, double radius, double roundRadius)
            : base(window)
        {
            Argument.IsNotNull("faceToCurves", faceToCurves);
            this.faceToCurves = faceToCurves;
            Style = style;
            this.height = height;
            this.radius = radius;
            this.roundRadius = roundRadius;
        }

        public BeadStyle Style { get; private set; }

        /// <summary>
        /// The beads the command made; empty until it has run.
        /// </summary>
        public ICollection<ISheetMetalBead> CreatedBeads { get; private set; } = new List<ISheetMetalBead>();

        public string Name
        {
            get { return Properties.NameResources.SheetMetalBead; }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// The partial beads of each part's faces. The model holds circular beads only
        /// (SheetMetalBeadType.Circular), so every style is made as one.
        /// </summary>
        public void Apply()
        {
            Dictionary<IPart, MultiValueDictionary<INominalFace, BeadCurve>> byPart = new Dictionary<IPart, MultiValueDictionary<INominalFace, BeadCurve>>();
            foreach (KeyValuePair<INominalFace, ICollection<BeadCurve>> pair in faceToCurves)
            {
                IPart part = pair.Key == null || pair.Key.IsDeleted ? null : pair.Key.GetParent<IPart>();
                if (part == null)
                    continue;
                MultiValueDictionary<INominalFace, BeadCurve> partCurves;
                if (!byPart.TryGetValue(part, out partCurves))
                    byPart[part] = partCurves = new MultiValueDictionary<INominalFace, BeadCurve>();
                foreach (BeadCurve curve in pair.Value)
                    partCurves.Add(pair.Key, curve);
            }
            List<ISheetMetalBead> beads = new List<ISheetMetalBead>();
            foreach (KeyValuePair<IPart, MultiValueDictionary<INominalFace, BeadCurve>> pair in byPart)
                beads.AddRange(CreatePartialBeads(pair.Key, pair.Value, height, radius, roundRadius));
            CreatedBeads = beads;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// One circular bead for each curve of each face, of the given height, radius and round
        /// (edge) radius. Faces that are gone are skipped.
        /// </summary>
        public static ICollection<ISheetMetalBead> CreatePartialBeads(IPart parent, IMultiValueDictionary<INominalFace, BeadCurve> faceToCurves, double height, double radius, double roundRadius)
        {
            List<ISheetMetalBead> beads = new List<ISheetMetalBead>();
            if (parent == null || faceToCurves == null)
                return beads;
            foreach (KeyValuePair<INominalFace, ICollection<BeadCurve>> pair in faceToCurves)
            {
                if (pair.Key == null || pair.Key.IsDeleted)
                    continue;
                foreach (BeadCurve curve in pair.Value)
                {
                    if (curve == null || curve.Path == null)
                        continue;
                    ISheetMetalBead bead = SheetMetalBead.CreateCircular(parent, new List<ITrimmedCurve> { curve.Path }, new List<INominalFace> { pair.Key }, radius, height, roundRadius);
                    if (bead != null)
                        beads.Add(bead);
                }
            }
            return beads;
        }

        /// <summary>
        /// One circular bead for each curve of each face, whose path is the curve's line carried
        /// across the whole face (the face's box in the line's direction, both ways).
        /// </summary>
        public static ICollection<ISheetMetalBead> CreateFullBeads(IPart parent, IMultiValueDictionary<INominalFace, BeadCurve> faceToCurves, double height, double radius, double roundRadius)
        {
            MultiValueDictionary<INominalFace, BeadCurve> fullCurves = new MultiValueDictionary<INominalFace, BeadCurve>();
            if (faceToCurves != null)
            {
                foreach (KeyValuePair<INominalFace, ICollection<BeadCurve>> pair in faceToCurves)
                {
                    if (pair.Key == null || pair.Key.IsDeleted)
                        continue;
                    Box faceBox = ((IBounded)pair.Key).GetBoundingBox(Matrix.Identity);
                    double reach = faceBox.IsEmpty ? 0 : faceBox.Size.Magnitude;
                    foreach (BeadCurve curve in pair.Value)
                    {
                        if (curve == null || curve.Path == null)
                            continue;
                        Point3D startPoint = curve.Path.StartPoint;
                        Vector along = curve.Path.EndPoint - startPoint;
                        if (reach <= 0 || along.Magnitude < Accuracy.LengthAccuracy)
                        {
                            fullCurves.Add(pair.Key, curve);
                            continue;
                        }
                        Vector span = reach / along.Magnitude * along;
                        fullCurves.Add(pair.Key, new BeadCurve
                        {
                            Direction = curve.Direction,
                            Path = new LineSegment(startPoint + (-1 * span), curve.Path.EndPoint + span)
                        });
                    }
                }
            }
            return CreatePartialBeads(parent, fullCurves, height, radius, roundRadius);
        }

        /// <summary>
        /// The edges a partial bead can run along: edges imprinted on the sheet, that is smooth
        /// edges between two sheet faces.
        /// </summary>
        public static ICollection<INominalEdge> GetImprintedEdgesForCreatingPatialBead(ICollection<INominalEdge> edges)
        {
            List<INominalEdge> imprinted = new List<INominalEdge>();
            foreach (INominalEdge edge in edges)
            {
                if (edge == null || edge.IsDeleted || edge.ModelerEdge == null || !edge.ModelerEdge.IsSmooth || edge.Faces.Count != 2)
                    continue;
                bool onSheet = true;
                foreach (INominalFace face in edge.Faces)
                {
                    if (!SheetMetalHelper.IsSheetFace(face))
                        onSheet = false;
                }
                if (onSheet)
                    imprinted.Add(edge);
            }
            return imprinted;
        }
    }
}
