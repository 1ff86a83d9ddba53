using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds the items of one kind (block volumes, faces, edges or vertices) of the blockings given, or of the
    /// window's document, that lie in the box spanned by two points (every corner inside), and gives them in the
    /// lists the caller passes. Nothing changes.
    /// </summary>
    public class GetBlockingItemsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlocking> blockings;
        private readonly BlockingType type;
        private readonly Point3D start;
        private readonly Point3D end;
        private readonly ICollection<IBlockVolume> blocks;
        private readonly ICollection<IBlockFace> faces;
        private readonly ICollection<IBlockEdge> edges;
        private readonly ICollection<IBlockVertex> vertices;

        public GetBlockingItemsCommand(IInteractionWindow window, ICollection<IBlocking> blockings, BlockingType type, Point3D start, Point3D end, ICollection<IBlockVolume> blocks, ICollection<IBlockFace> faces, ICollection<IBlockEdge> edges, ICollection<IBlockVertex> vertices)
            : base(window)
        {
            this.blockings = blockings != null ? blockings.ToList() : new List<IBlocking>();
            this.type = type;
            this.start = start;
            this.end = end;
            this.blocks = blocks ?? new List<IBlockVolume>();
            this.faces = faces ?? new List<IBlockFace>();
            this.edges = edges ?? new List<IBlockEdge>();
            this.vertices = vertices ?? new List<IBlockVertex>();
        }

        public string Name
        {
            get { return "Get Blocking Items"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlocking> live = blockings.Where(b => b != null && !b.IsDeleted).ToList();
            if (live.Count == 0)
                live = BlockingHelper.GetBlockings(AmiMeshHelper.GetDocument(Window)).ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            foreach (IBlocking blocking in live)
            {
                switch (type)
                {
                    case BlockingType.BlockVolume:
                        AddInside(blocks, blocking.BlockVolumes, v => v.CornerLocs);
                        break;
                    case BlockingType.BlockFace:
                        AddInside(faces, blocking.BlockFaces, f => f.CornerLocs);
                        break;
                    case BlockingType.BlockEdge:
                        AddInside(edges, blocking.BlockEdges, e => new[] { e.StartVertex.Position, e.EndVertex.Position });
                        break;
                    case BlockingType.BlockVertex:
                        AddInside(vertices, blocking.BlockVertices, v => new[] { v.Position });
                        break;
                }
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private void AddInside<T>(ICollection<T> found, IEnumerable<T> items, Func<T, Point3D[]> getPoints) where T : IEvaluation
        {
            foreach (T item in items)
            {
                Point3D[] points = item == null || item.IsDeleted ? null : getPoints(item);
                if (points != null && points.Length > 0 && points.All(IsInside) && !found.Contains(item))
                    found.Add(item);
            }
        }

        private bool IsInside(Point3D point)
        {
            return Between(point.X, start.X, end.X) && Between(point.Y, start.Y, end.Y) && Between(point.Z, start.Z, end.Z);
        }

        private static bool Between(double value, double a, double b)
        {
            return value >= Math.Min(a, b) - Accuracy.LinearResolution && value <= Math.Max(a, b) + Accuracy.LinearResolution;
        }
    }
}
