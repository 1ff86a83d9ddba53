using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sweeps block faces (the faces owned by one block) along a path of design edges through the block modeler
    /// (IHexaBlocking.ExtrudeBlockFaces with the first path edge, per blocking of the faces): from the start point
    /// by the distance along the direction, or up to a target; up to a design face the new faces are projected
    /// onto it when asked, up to another target the distance is the offset of the target along the direction.
    /// The blockings then refresh their block entities and block mesh.
    /// </summary>
    public class SweepBlockFacesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockFace> faces;
        private readonly Point3D start;
        private readonly ICollection<INominalEdge> path;
        private readonly double distance;
        private readonly Direction direction;
        private readonly IEvaluation upTo;
        private readonly bool doProjection;

        public SweepBlockFacesCommand(IInteractionWindow window, ICollection<IBlockFace> faces, Point3D start, ICollection<INominalEdge> path, double distance, Direction direction, IEvaluation upTo, bool doProjection)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            Argument.IsNotNull("path", path);
            this.faces = faces.ToList();
            this.start = start;
            this.path = path.ToList();
            this.distance = distance;
            this.direction = direction;
            this.upTo = upTo;
            this.doProjection = doProjection;
        }

        public string Name
        {
            get { return "Sweep Block Faces"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockFace> live = faces.Where(f => f != null && !f.IsDeleted && f.Parent != null && !f.Parent.IsDeleted).ToList();
            INominalEdge edgePath = path.FirstOrDefault(e => e != null && !e.IsDeleted);
            if (live.Count == 0 || edgePath == null || direction.IsZero)
                throw CommandException.Create(Name);
            INominalFace upToFace = upTo != null && !upTo.IsDeleted ? upTo as INominalFace : null;
            Point3D? target = upToFace == null && upTo != null && !upTo.IsDeleted ? GetTargetPoint(upTo) : null;
            double length = target != null ? Vector.Dot(target.Value - start, new Vector(direction)) : distance;
            if (upToFace == null && Accuracy.EqualLengths(length, 0))
                throw CommandException.Create(Name);
            Point3D endPoint = start + new Vector(direction) * length;
            foreach (IGrouping<IBlocking, IBlockFace> group in live.GroupBy(f => f.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name);
                List<IBlockFace> groupFaces = group.ToList();
                if (hexaBlocking.ExtrudeBlockFaces(groupFaces, length, direction, endPoint, GetCenter(groupFaces), Point3D.Origin, new Direction(0, 0, 0),
                        null, doProjection && upToFace != null, upToFace, edgePath) != 0)
                    throw CommandException.Create(Name, groupFaces);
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

        /// <summary>
        /// A point of the target the faces go up to: a block vertex's position, else the middle of its box.
        /// </summary>
        private static Point3D? GetTargetPoint(IEvaluation target)
        {
            if (target is IBlockVertex vertex)
                return vertex.Position;
            if (target is IBounded bounded)
                return bounded.GetBoundingBox(Matrix.Identity).Center;
            return null;
        }

        private static Point3D GetCenter(ICollection<IBlockFace> faces)
        {
            List<Point3D> corners = faces.SelectMany(f => f.CornerLocs ?? new Point3D[0]).ToList();
            if (corners.Count == 0)
                return Point3D.Origin;
            return new Point3D(corners.Average(p => p.X), corners.Average(p => p.Y), corners.Average(p => p.Z));
        }
    }
}
