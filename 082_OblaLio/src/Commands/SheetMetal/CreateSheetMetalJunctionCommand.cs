using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Creates sheet metal junctions (bends) on a sheet metal part.
    /// </summary>
    public class CreateSheetMetalJunctionCommand : ICommand
    {
        private readonly IInteractionContext context;
        private readonly GeometryCommandOptions options;
        private readonly IEnumerable<IEvaluation> evals;
        private readonly SheetMetalJunctionType junctionType;
        private readonly SheetMetalBendReliefType reliefType;
        private readonly PullResults results;
        private readonly bool create2DCorners;
        private readonly bool fixBendFace;

        /// <summary>
        /// Makes junctions of the given type of the faces and sharp edges among evals (with
        /// fixBendFace, of the faces only): faces on a bend of the sheet become bend junctions;
        /// sharp edges become cylindrical bends of the sheet's inner radius for a bend type
        /// (Bend, BendRadius), else a junction of the type on the edge and its faces.
        /// </summary>
        public CreateSheetMetalJunctionCommand(IInteractionContext context, GeometryCommandOptions options, IEnumerable<IEvaluation> evals, SheetMetalJunctionType junctionType,
            SheetMetalBendReliefType reliefType, PullResults results, bool create2DCorners, bool fixBendFace)
        {
            Argument.IsNotNull("evals", evals);
            this.context = context;
            this.options = options;
            this.evals = evals;
            this.junctionType = junctionType;
            this.reliefType = reliefType;
            this.results = results;
            this.create2DCorners = create2DCorners;
            this.fixBendFace = fixBendFace;
        }

        public string Name
        {
            get { return Properties.Resources.AssignJunctions; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            bool isBend = junctionType == SheetMetalJunctionType.Bend || junctionType == SheetMetalJunctionType.BendRadius;
            Dictionary<ISheetMetalBehavior, List<INominalFace>> facesByBehavior = new Dictionary<ISheetMetalBehavior, List<INominalFace>>();
            Dictionary<ISheetMetalBehavior, List<INominalEdge>> edgesByBehavior = new Dictionary<ISheetMetalBehavior, List<INominalEdge>>();
            foreach (IEvaluation eval in evals)
            {
                if (eval == null || eval.IsDeleted)
                    continue;
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(eval);
                if (behavior == null)
                    continue;
                INominalFace face = eval as INominalFace;
                if (face != null)
                {
                    List<INominalFace> faces;
                    if (!facesByBehavior.TryGetValue(behavior, out faces))
                        facesByBehavior[behavior] = faces = new List<INominalFace>();
                    faces.Add(face);
                    continue;
                }
                INominalEdge edge = eval as INominalEdge;
                if (edge != null && !fixBendFace && edge.IsSharpEdge(false, null))
                {
                    List<INominalEdge> edges;
                    if (!edgesByBehavior.TryGetValue(behavior, out edges))
                        edgesByBehavior[behavior] = edges = new List<INominalEdge>();
                    edges.Add(edge);
                }
            }

            foreach (KeyValuePair<ISheetMetalBehavior, List<INominalFace>> pair in facesByBehavior)
            {
                foreach (ISheetMetalJunction junction in RepairBends(pair.Key, pair.Value))
                {
                    if (!isBend && junction.Type != junctionType)
                        junction.Type = junctionType;
                }
            }

            foreach (KeyValuePair<ISheetMetalBehavior, List<INominalEdge>> pair in edgesByBehavior)
            {
                if (isBend)
                {
                    CreateCylindricalBends(pair.Key, pair.Value, reliefType, pair.Key.InnerRadius);
                    continue;
                }
                IPart parent = pair.Key.Parent as IPart;
                if (parent == null)
                    continue;
                foreach (INominalEdge edge in pair.Value)
                {
                    if (!edge.IsDeleted)
                        SheetMetalJunction.Create(parent, edge, edge, new List<INominalFace>(edge.Faces), junctionType, null, null);
                }
            }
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

        /// <summary>
        /// Makes a bend junction of each given face that lies on a bend of the sheet and is not yet
        /// one: its bend geometry is repaired (inner radius from the faces, else the part's) and a
        /// junction made of it. Returns the new bends; faces that give none are left out.
        /// </summary>
        public static ICollection<ISheetMetalJunction> RepairBends(ISheetMetalBehavior behavior, ICollection<INominalFace> faces)
        {
            List<ISheetMetalJunction> bends = new List<ISheetMetalJunction>();
            IPart parent = behavior == null ? null : behavior.Parent as IPart;
            if (parent == null || faces == null)
                return bends;
            foreach (INominalFace face in faces)
            {
                ISheetMetalJunction junction;
                if (face == null || face.IsDeleted || SheetMetalHelper.TryGetBendJunction(face, out junction))
                    continue;
                SheetMetalBendGeometry bendGeometry = SheetMetalBendGeometry.Find(face, behavior);
                double? innerRadius;
                if (bendGeometry == null || !bendGeometry.Repair(behavior.InnerRadius, out innerRadius))
                    continue;
                junction = SheetMetalJunction.Create(parent, bendGeometry);
                if (junction != null && !bends.Contains(junction))
                    bends.Add(junction);
            }
            return bends;
        }

        /// <summary>
        /// Makes a cylindrical bend of each given crease (a sharp edge between two walls): the
        /// concave edges are rounded by the inner radius (none when it is zero) and the convex ones by
        /// the inner radius plus the thickness, and a bend junction is made of the round faces
        /// (RepairBends). The callers ask for no relief or for rips only, which the rounds' ends are,
        /// so no relief shape is cut. Returns the new bends.
        /// </summary>
        public static ICollection<ISheetMetalJunction> CreateCylindricalBends(ISheetMetalBehavior behavior, ICollection<INominalEdge> edges, SheetMetalBendReliefType reliefType, double innerRadius)
        {
            if (behavior == null || edges == null)
                return new List<ISheetMetalJunction>();
            Dictionary<INominalBody, List<INominalEdge>> concaveEdges = new Dictionary<INominalBody, List<INominalEdge>>();
            Dictionary<INominalBody, List<INominalEdge>> convexEdges = new Dictionary<INominalBody, List<INominalEdge>>();
            foreach (INominalEdge edge in edges)
            {
                if (edge == null || edge.IsDeleted || edge.ModelerEdge.IsSmooth)
                    continue;
                Dictionary<INominalBody, List<INominalEdge>> byBody = edge.ModelerEdge.IsConcave ? concaveEdges : convexEdges;
                List<INominalEdge> bodyEdges;
                if (!byBody.TryGetValue(edge.Parent, out bodyEdges))
                    byBody[edge.Parent] = bodyEdges = new List<INominalEdge>();
                bodyEdges.Add(edge);
            }

            List<INominalFace> roundFaces = new List<INominalFace>();
            if (Accuracy.LengthIsPositive(innerRadius))
            {
                foreach (KeyValuePair<INominalBody, List<INominalEdge>> pair in concaveEdges)
                    Round(pair.Key, pair.Value, innerRadius, roundFaces);
            }
            foreach (KeyValuePair<INominalBody, List<INominalEdge>> pair in convexEdges)
                Round(pair.Key, pair.Value, innerRadius + behavior.Thickness, roundFaces);
            return RepairBends(behavior, roundFaces);
        }

        /// <summary>
        /// Makes junctions of the given type at the crease edges: a bend (or an unknown type) is a
        /// cylindrical bend (CreateCylindricalBends, with the relief and inner radius); any other
        /// type (a rip, a sharp or overlap junction) is made as a junction of that type between the
        /// two faces of the crease, the edge on both sides and the faces of the crease as its faces,
        /// with no gap. Returns the new junctions.
        /// </summary>
        public static ICollection<ISheetMetalJunction> CreateSheetMetalJunctions(ISheetMetalBehavior behavior, ICollection<INominalEdge> edges, SheetMetalJunctionType junctionType, SheetMetalBendReliefType reliefType, double innerRadius)
        {
            if (junctionType == SheetMetalJunctionType.Bend || junctionType == SheetMetalJunctionType.Unknown)
                return CreateCylindricalBends(behavior, edges, reliefType, innerRadius);

            List<ISheetMetalJunction> junctions = new List<ISheetMetalJunction>();
            IPart parent = behavior == null ? null : behavior.Parent as IPart;
            if (parent == null || edges == null)
                return junctions;
            foreach (INominalEdge edge in edges)
            {
                if (edge == null || edge.IsDeleted || edge.Faces.Count != 2)
                    continue;
                ISheetMetalJunction junction = SheetMetalJunction.Create(parent, edge, edge, edge.Faces, junctionType, 0.0, null);
                if (junction != null)
                    junctions.Add(junction);
            }
            return junctions;
        }

        /// <summary>
        /// Rounds the edges of the body by the radius; the round faces made are added to
        /// <paramref name="roundFaces"/>. Nothing changes when the round fails.
        /// </summary>
        private static void Round(INominalBody body, ICollection<INominalEdge> edges, double radius, ICollection<INominalFace> roundFaces)
        {
            if (body == null || body.IsDeleted)
                return;
            using (Transaction transaction = new Transaction())
            {
                NominalFilletChain chain = new NominalFilletChain(edges, radius);
                if (!chain.Apply(body.Form, new ReusableLabelTracker(body)))
                    return;
                foreach (INominalFace face in chain.AllFaces)
                {
                    if (!face.IsDeleted && !roundFaces.Contains(face))
                        roundFaces.Add(face);
                }
                transaction.Commit();
            }
        }
    }
}
