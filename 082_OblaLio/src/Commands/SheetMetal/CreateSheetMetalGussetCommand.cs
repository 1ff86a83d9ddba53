using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Creates a gusset on a bend: a gusset of the given kind and sizes on the faces of the bend
    /// junction, framed at the picked point with the bend's axis as the frame's Z direction.
    /// </summary>
    public class CreateSheetMetalGussetCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ISheetMetalJunction junction;
        private readonly Point3D point;
        private readonly SheetMetalGussetInfo info;
        private ISheetMetalGusset createdGusset;

        public CreateSheetMetalGussetCommand(IInteractionWindow window, ISheetMetalJunction junction, Point3D point, SheetMetalGussetInfo info)
        {
            Argument.IsNotNull("junction", junction);
            Argument.IsNotNull("info", info);
            this.window = window;
            this.junction = junction;
            this.point = point;
            this.info = info;
        }

        /// <summary>
        /// The gusset the command made.
        /// </summary>
        public ISheetMetalGusset CreatedGusset
        {
            get { return createdGusset; }
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalGussets; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            createdGusset = null;
            IPart parent = junction.IsDeleted ? null : junction.Parent;
            Direction axis;
            if (parent == null || !TryGetBendAxis(junction, point, out axis))
                throw CommandException.Create(Name);
            createdGusset = SheetMetalGusset.Create(parent, new Frame(point, axis), junction.Faces, info);
            if (createdGusset == null)
                throw CommandException.Create(Name);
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
        /// The outline a flat gusset of the width would leave on the face at the point: a
        /// rectangle as wide as the gusset along the bend axis and reaching the depth to each side
        /// of the point across the bend. The angle is the gusset's own and does not change the
        /// outline on the face.
        /// </summary>
        public static ICollection<ITrimmedCurve> CreateFlatGussetPreviewOutline(INominalFace face, ISheetMetalJunction junction, Point3D point, double width, double angle, double depth)
        {
            return CreatePreviewOutline(face, junction, point, width / 2, depth);
        }

        /// <summary>
        /// The outline a cylindrical gusset of the radius would leave on the face at the point: as
        /// the flat one, its width along the bend axis twice the radius.
        /// </summary>
        public static ICollection<ITrimmedCurve> CreateCylindricalGussetPreviewOutline(INominalFace face, ISheetMetalJunction junction, Point3D point, double radius, double angle, double depth)
        {
            return CreatePreviewOutline(face, junction, point, radius, depth);
        }

        private static ICollection<ITrimmedCurve> CreatePreviewOutline(INominalFace face, ISheetMetalJunction junction, Point3D point, double halfWidth, double depth)
        {
            List<ITrimmedCurve> outline = new List<ITrimmedCurve>();
            if (face == null || face.IsDeleted || junction == null || junction.IsDeleted || halfWidth <= 0 || depth <= 0)
                return outline;
            Direction axis;
            if (!TryGetBendAxis(junction, point, out axis))
                return outline;
            Direction normal = FaceGeometry.Normal(face.GetMaster().ModelerFace, point);
            Vector across = Vector.Cross(normal, axis);
            if (across.Magnitude < Accuracy.LengthAccuracy)
                return outline;
            Vector along = halfWidth * (Vector)axis;
            Vector side = depth * (Vector)across.Direction;
            Point3D p1 = point + (-1 * along) + (-1 * side);
            Point3D p2 = point + along + (-1 * side);
            Point3D p3 = point + along + side;
            Point3D p4 = point + (-1 * along) + side;
            outline.Add(new LineSegment(p1, p2));
            outline.Add(new LineSegment(p2, p3));
            outline.Add(new LineSegment(p3, p4));
            outline.Add(new LineSegment(p4, p1));
            return outline;
        }

        /// <summary>
        /// The bend's axis direction at the point: the tangent of the junction's first edge where
        /// the point projects onto it.
        /// </summary>
        private static bool TryGetBendAxis(ISheetMetalJunction junction, Point3D point, out Direction axis)
        {
            axis = default(Direction);
            INominalEdge edge = junction.FirstEdge == null ? null : junction.FirstEdge.GetOneNominalEdge();
            if (edge == null || edge.IsDeleted)
                return false;
            axis = edge.TrimmedCurve.ProjectPointToCurve(point).Tangent;
            return true;
        }
    }
}
