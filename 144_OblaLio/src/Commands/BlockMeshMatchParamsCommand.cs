using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Matches the block mesh of high block faces to low block faces (IHexaBlocking.SetFaceMatchParams, per
    /// blocking of the high faces): a rotation by the inputs' angle about the axis picked, or else a translation
    /// from the high side to the low side. The blockings then refresh their block entities and block mesh.
    /// </summary>
    public class BlockMeshMatchParamsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockFace> highFaces;
        private readonly ICollection<IBlockFace> lowFaces;
        private readonly MatchControlInputs inputs;
        private readonly IEvaluation axis;

        public BlockMeshMatchParamsCommand(IInteractionWindow window, ICollection<IBlockFace> highFaces, ICollection<IBlockFace> lowFaces, MatchControlInputs inputs, IEvaluation axis)
            : base(window)
        {
            Argument.IsNotNull("highFaces", highFaces);
            Argument.IsNotNull("lowFaces", lowFaces);
            this.highFaces = highFaces.ToList();
            this.lowFaces = lowFaces.ToList();
            this.inputs = inputs;
            this.axis = axis;
        }

        public string Name
        {
            get { return "Match Block Faces"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockFace> high = highFaces.Where(IsLive).ToList();
            List<IBlockFace> low = lowFaces.Where(IsLive).ToList();
            if (high.Count == 0 || low.Count == 0)
                throw CommandException.Create(Name);

            // A rotation needs an axis and an angle; anything else matches by translation.
            double angle = 0;
            Point3D basePoint = Point3D.Origin;
            Vector axisVector = Vector.Zero;
            bool rotate = inputs.MatchTransformation == MatchTransformationOptions.RigidBodyWithRotation && inputs.RotationAngle > 0
                && AmiMeshControlHelper.TryGetAxis(axis, out basePoint, out axisVector);
            if (rotate)
            {
                angle = inputs.RotationAngle;
            }
            else
            {
                basePoint = GetCenter(high);
                axisVector = inputs.HighPoint.HasValue && inputs.LowPoint.HasValue
                    ? inputs.LowPoint.Value - inputs.HighPoint.Value
                    : GetCenter(low) - basePoint;
                if (axisVector.IsZero)
                    throw CommandException.Create(Name, high.Cast<IEvaluation>().ToList());
            }

            foreach (IGrouping<IBlocking, IBlockFace> group in high.GroupBy(f => f.Parent))
            {
                IBlocking blocking = group.Key;
                IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                List<IBlockFace> blockingLow = low.Where(f => f.Parent == blocking).ToList();
                if (hexaBlocking == null || blockingLow.Count == 0)
                    throw CommandException.Create(Name, group.Cast<IEvaluation>().ToList());
                hexaBlocking.SetFaceMatchParams(group.ToList(), blockingLow, angle, basePoint, axisVector);
                hexaBlocking.AddUndoAction();
                blocking.UpdateBlockEntities();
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

        static bool IsLive(IBlockFace face)
        {
            return face != null && !face.IsDeleted && face.Parent != null && !face.Parent.IsDeleted;
        }

        /// <summary>The average position of the faces' block vertices.</summary>
        static Point3D GetCenter(IEnumerable<IBlockFace> faces)
        {
            List<Point3D> points = faces.SelectMany(f => f.BlockVertices).Distinct().Select(v => v.Position).ToList();
            if (points.Count == 0)
                return Point3D.Origin;
            Vector sum = Vector.Zero;
            foreach (Point3D point in points)
                sum += point - Point3D.Origin;
            return Point3D.Origin + sum / points.Count;
        }
    }
}
