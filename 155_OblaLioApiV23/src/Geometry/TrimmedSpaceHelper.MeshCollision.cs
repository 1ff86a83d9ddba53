using OblaLio.Modeler;

namespace OblaLio.Api.V23.Geometry
{
    internal static partial class TrimmedSpaceHelper
    {
        /// <summary>
        /// Two design meshes clashed by the mesh modeler within tolerance: its touch class counts as
        /// touching, volume and containment (with or without touch) as intersecting.
        /// </summary>
        public static Collision GetCollision(IDesignMesh meshA, IDesignMesh meshB, double tolerance)
        {
            switch (OblaLio.Commands.MeshBodyHelper.ClashMeshes(DesignMeshGeneral.Unwrap("meshA", meshA), DesignMeshGeneral.Unwrap("meshB", meshB), tolerance))
            {
                case CollisionType.Touch:
                    return Collision.Touch;
                case CollisionType.Volume:
                case CollisionType.Contained:
                case CollisionType.ContainedTouch:
                    return Collision.Intersect;
                default:
                    return Collision.None;
            }
        }
    }
}
