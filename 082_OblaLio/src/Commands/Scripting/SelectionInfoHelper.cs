using OblaLio.UserInterface;

namespace OblaLio.Commands.Scripting
{
    /// <summary>
    /// The pick context of a selected object, for script writers that record picks of several
    /// objects with one ray, pixel size and hit radius.
    /// </summary>
    public static class SelectionInfoHelper
    {
        /// <summary>
        /// The selection info the object was picked with in the active window; when it is not among
        /// the picked points, a single click along the active view's cursor ray.
        /// </summary>
        public static ISelectionInfo GetSelectionInfo(IEvaluation eval)
        {
            var selection = (IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext;
            foreach (SelectionPoint point in selection.SelectionPoints)
            {
                if (point.Target == eval && point.SelectionInfo != null)
                    return point.SelectionInfo;
            }
            ICursorRay cursorRay = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.CursorRay;
            return new SelectionInfo(ClickType.Single, cursorRay.Ray, cursorRay.PixelSize, cursorRay.HitRadius);
        }

        /// <summary>
        /// A pick of the mesh point through the connected mesh: a ray through the point's position
        /// (the facet's corner for a vertex code, the middle of its side for an edge code, else the
        /// facet's centroid, in world space). With info, the ray keeps info's direction, pixel size
        /// and hit radius and is moved onto the point; without it, the ray looks at the facet
        /// against its normal with the active view's pixel size and hit radius.
        /// </summary>
        public static ISelectionInfo TransformOrCreateMeshPointSelectionInfo(ConnectedMesh mesh, IMeshPoint point, ISelectionInfo info)
        {
            ConnectedMesh.VerticesPositions positions = mesh.GetVerticesPositions();
            ConnectedMeshFace face = mesh.Faces[point.FacetIndex];
            Geometry.Matrix toWorld = point.Parent.MasterTransform;
            Geometry.Point3D p0 = toWorld * positions[face.V0];
            Geometry.Point3D p1 = toWorld * positions[face.V1];
            Geometry.Point3D p2 = toWorld * positions[face.V2];

            Geometry.Point3D position;
            switch (point.Code)
            {
                case MeshPointCode.Vertex0:
                    position = p0;
                    break;
                case MeshPointCode.Vertex1:
                    position = p1;
                    break;
                case MeshPointCode.Vertex2:
                    position = p2;
                    break;
                case MeshPointCode.Edge0:
                    position = p0 + 0.5 * (p1 - p0);
                    break;
                case MeshPointCode.Edge1:
                    position = p1 + 0.5 * (p2 - p1);
                    break;
                case MeshPointCode.Edge2:
                    position = p2 + 0.5 * (p0 - p2);
                    break;
                default:
                    position = p0 + ((p1 - p0) + (p2 - p0)) * (1.0 / 3.0);
                    break;
            }

            if (info != null && info.Ray != null)
                return new SelectionInfo(info.ClickType, new Geometry.Line(position, info.Ray.Direction), info.PixelSize, info.HitRadius);

            Geometry.Direction normal = Geometry.Vector.Cross(p1 - p0, p2 - p0).Direction;
            ICursorRay cursorRay = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.CursorRay;
            return new SelectionInfo(ClickType.Single, new Geometry.Line(position, -normal), cursorRay.PixelSize, cursorRay.HitRadius);
        }
    }
}
