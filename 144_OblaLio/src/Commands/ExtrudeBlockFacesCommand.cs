using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Extrudes block faces (the faces owned by one block) along a direction through the block modeler
    /// (IHexaBlocking.ExtrudeBlockFaces, per blocking of the faces): by a distance, or up to a target; up to a design
    /// face the new faces are projected onto it when asked, up to another target the distance is the offset of the
    /// target along the direction. The blockings then refresh their block entities and block mesh.
    /// </summary>
    public class ExtrudeBlockFacesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockFace> faces;
        private readonly double distance;
        private readonly Direction direction;
        private readonly IEvaluation upTo;
        private readonly bool doProjection;

        public ExtrudeBlockFacesCommand(IInteractionWindow window, ICollection<IBlockFace> faces, double distance, Direction direction, IEvaluation upTo, bool doProjection)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces.ToList();
            this.distance = distance;
            this.direction = direction;
            this.upTo = upTo;
            this.doProjection = doProjection;
        }

        public string Name
        {
            get { return "Extrude Block Faces"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockFace> live = faces.Where(f => f != null && !f.IsDeleted && f.Parent != null && !f.Parent.IsDeleted).ToList();
            if (live.Count == 0 || direction.IsZero)
                throw CommandException.Create(Name);
            INominalFace upToFace = upTo != null && !upTo.IsDeleted ? upTo as INominalFace : null;
            foreach (IGrouping<IBlocking, IBlockFace> group in live.GroupBy(f => f.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name);
                List<IBlockFace> groupFaces = group.ToList();
                Point3D center = GetCenter(groupFaces);
                double length = distance;
                Point3D? target = upToFace == null && upTo != null && !upTo.IsDeleted ? GetTargetPoint(upTo) : null;
                if (target != null)
                    length = Vector.Dot(target.Value - center, new Vector(direction));
                if (upToFace == null && Accuracy.EqualLengths(length, 0))
                    throw CommandException.Create(Name);
                if (hexaBlocking.ExtrudeBlockFaces(groupFaces, length, direction, center + new Vector(direction) * length, center, Point3D.Origin, new Direction(0, 0, 0),
                        null, doProjection && upToFace != null, upToFace) != 0)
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
        /// The command for the puller, or null when none of the faces can be extruded (no live face, or no
        /// direction).
        /// </summary>
        public static ExtrudeBlockFacesCommand TryCreate(IInteractionWindow window, ICollection<IBlockFace> faces, double distance, Direction direction, IEvaluation upTo, bool doProjection)
        {
            if (window == null || faces == null || direction.IsZero || !faces.Any(f => f != null && !f.IsDeleted && f.Parent != null))
                return null;
            return new ExtrudeBlockFacesCommand(window, faces, distance, direction, upTo, doProjection);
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
