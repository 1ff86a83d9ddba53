using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Extrudes block edges into new blocks through the block modeler (the hexa command extrude_edges on the edges'
    /// vertex numbers, per blocking of the edges): along the direction, by the distance, or up to the target picked
    /// (the distance then runs from the middle of the edges to the target along the direction, as ExtrudeUpToBodyCommand
    /// measures it). Without a direction the edges go along the direction of the secondary selection (a line or an
    /// axis), else across the first edge in the plane of its block face. With doProjection the new vertices are
    /// projected onto the geometry. The blockings then refresh their block entities and block mesh.
    /// </summary>
    public class ExtrudeBlockEdgesUpToBodyCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly ICollection<IBlockEdge> edges;
        private readonly ICollection<SelectionPoint> upToPoints;
        private readonly ICollection<IEvaluation> secondarySelection;
        private readonly PullResults pullResults;
        private readonly Direction? direction;
        private readonly ExtrudeType extrudeType;
        private readonly double distance;
        private readonly bool doProjection;

        public ExtrudeBlockEdgesUpToBodyCommand(IRootContext context, ICollection<IBlockEdge> edges, ICollection<SelectionPoint> upToPoints,
            ICollection<IEvaluation> secondarySelection, PullResults pullResults, Direction? direction, ExtrudeType extrudeType, double distance, bool doProjection)
        {
            Argument.IsNotNull("edges", edges);
            this.context = context;
            this.edges = edges.ToList();
            this.upToPoints = upToPoints == null ? new List<SelectionPoint>() : upToPoints.Where(p => p != null).ToList();
            this.secondarySelection = secondarySelection == null ? new List<IEvaluation>() : secondarySelection.ToList();
            this.pullResults = pullResults ?? new PullResults();
            this.direction = direction;
            this.extrudeType = extrudeType;
            this.distance = distance;
            this.doProjection = doProjection;
        }

        /// <summary>The command for the puller, or null when none of the edges can be extruded (no live edge).</summary>
        public static ExtrudeBlockEdgesUpToBodyCommand TryCreate(IRootContext context, ICollection<IBlockEdge> edges, ICollection<SelectionPoint> upToPoints,
            ICollection<IEvaluation> secondarySelection, PullResults pullResults, Direction? direction, ExtrudeType extrudeType, double distance, bool doProjection)
        {
            if (edges == null || !edges.Any(IsLive))
                return null;
            return new ExtrudeBlockEdgesUpToBodyCommand(context, edges, upToPoints, secondarySelection, pullResults, direction, extrudeType, distance, doProjection);
        }

        /// <summary>The pull's results (the extrusion makes block entities only, which are not recorded there).</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        /// <summary>How the pull combines with bodies; block edges always make new blocks.</summary>
        public ExtrudeType ExtrudeType
        {
            get { return extrudeType; }
        }

        public string Name
        {
            get { return "Extrude Block Edges"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockEdge> live = edges.Where(IsLive).ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            Direction along = GetDirection(live[0]);
            if (along.IsZero)
                throw CommandException.Create(Name);

            IEvaluation target = upToPoints.Select(p => p.Target).FirstOrDefault(t => t != null && !t.IsDeleted);
            foreach (IGrouping<IBlocking, IBlockEdge> group in live.GroupBy(e => e.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                if (hexaBlocking == null || hexaBlocking.GetIcemHexaBlocking() == null)
                    throw CommandException.Create(Name);
                List<IBlockEdge> groupEdges = group.ToList();
                double length = distance;
                if (target != null && !ExtrudeUpToBodyCommand.TryGetDistance(GetCenter(groupEdges), along, target, out length))
                    throw CommandException.Create(Name);
                if (Accuracy.LengthIsZero(length))
                    throw CommandException.Create(Name);

                var command = new System.Text.StringBuilder("extrude_edges ");
                command.Append(groupEdges.Count.ToString(CultureInfo.InvariantCulture));
                foreach (IBlockEdge edge in groupEdges)
                    command.AppendFormat(CultureInfo.InvariantCulture, " {0} {1}", edge.StartVertex.HexaNumber, edge.EndVertex.HexaNumber);
                command.AppendFormat(CultureInfo.InvariantCulture, " translate {0} {1} {2}", length * along.X, length * along.Y, length * along.Z);
                if (doProjection)
                    command.Append(" -project");
                int status = 0;
                hexaBlocking.GetIcemHexaBlocking().ProcessHexaCommand(command.ToString(), ref status);
                if (status != 0)
                    throw CommandException.Create(Name);
                hexaBlocking.AddUndoAction();
                group.Key.UpdateBlockEntities();
                hexaBlocking.SetBlockMeshModified();
                hexaBlocking.UpdateBlockMesh();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private static bool IsLive(IBlockEdge edge)
        {
            return edge != null && !edge.IsDeleted && edge.Parent != null && !edge.Parent.IsDeleted;
        }

        /// <summary>
        /// The direction given; else that of a line or axis of the secondary selection; else across the edge, in the
        /// plane of its first block face, away from that face.
        /// </summary>
        private Direction GetDirection(IBlockEdge edge)
        {
            if (direction.HasValue)
                return direction.Value;
            foreach (IEvaluation eval in secondarySelection)
            {
                IHasDirection hasDirection = eval as IHasDirection;
                if (hasDirection != null && !hasDirection.Direction.IsZero)
                    return hasDirection.Direction;
            }
            Point3D start = edge.StartVertex.Position;
            Point3D end = edge.EndVertex.Position;
            Vector alongEdge = end - start;
            IBlockFace face = edge.BlockFaces.FirstOrDefault();
            if (face == null || face.CornerLocs == null || face.CornerLocs.Length == 0)
                return Direction.Zero;
            Point3D faceCenter = new Point3D(face.CornerLocs.Average(p => p.X), face.CornerLocs.Average(p => p.Y), face.CornerLocs.Average(p => p.Z));
            Vector toFace = faceCenter - start;
            // The part of the way to the face's middle that is across the edge, reversed.
            Vector across = toFace - alongEdge * (Vector.Dot(toFace, alongEdge) / alongEdge.MagnitudeSquared);
            return (-across).Direction;
        }

        private static Point3D GetCenter(ICollection<IBlockEdge> edges)
        {
            List<Point3D> points = edges.SelectMany(e => new[] { e.StartVertex.Position, e.EndVertex.Position }).ToList();
            return new Point3D(points.Average(p => p.X), points.Average(p => p.Y), points.Average(p => p.Z));
        }
    }
}
