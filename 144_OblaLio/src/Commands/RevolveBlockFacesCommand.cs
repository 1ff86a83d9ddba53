using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Revolves block faces about an axis through the block modeler (IHexaBlocking.RevolveBlockFaces, per blocking of
    /// the faces): by an angle in radians, or, when the angle is zero, up to a target (the angle about the axis from
    /// the center of the faces to the target); the new faces are projected when asked. The blockings then refresh
    /// their block entities and block mesh.
    /// </summary>
    public class RevolveBlockFacesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockFace> faces;
        private readonly double spinAngle;
        private readonly ILine axis;
        private readonly bool doProjection;
        private readonly IEvaluation upTo;

        public RevolveBlockFacesCommand(IInteractionWindow window, ICollection<IBlockFace> faces, double spinAngle, ILine axis, bool doProjection, IEvaluation upTo)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces.ToList();
            this.spinAngle = spinAngle;
            this.axis = axis;
            this.doProjection = doProjection;
            this.upTo = upTo;
        }

        public string Name
        {
            get { return "Revolve Block Faces"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockFace> live = faces.Where(f => f != null && !f.IsDeleted && f.Parent != null && !f.Parent.IsDeleted).ToList();
            if (live.Count == 0 || axis == null)
                throw CommandException.Create(Name);
            foreach (IGrouping<IBlocking, IBlockFace> group in live.GroupBy(f => f.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name);
                List<IBlockFace> groupFaces = group.ToList();
                double angle = spinAngle;
                Point3D? target = Accuracy.AngleIsZero(angle) && upTo != null && !upTo.IsDeleted ? GetTargetPoint(upTo) : null;
                if (target != null)
                {
                    Vector from = OffAxis(GetCenter(groupFaces));
                    Vector to = OffAxis(target.Value);
                    if (!Vector.TryGetAngleClockwiseViewedInDir(to, from, axis.Direction, out angle))
                        throw CommandException.Create(Name, groupFaces);
                }
                if (Accuracy.AngleIsZero(angle))
                    throw CommandException.Create(Name, groupFaces);
                if (hexaBlocking.RevolveBlockFaces(groupFaces, angle, axis, doProjection) != 0)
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
        /// The offset of a point from the axis, square to it.
        /// </summary>
        private Vector OffAxis(Point3D point)
        {
            Vector offset = point - axis.Origin;
            Vector along = new Vector(axis.Direction);
            return offset - along * Vector.Dot(offset, along);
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
