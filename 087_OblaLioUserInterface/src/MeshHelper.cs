/*
 * Finds where a ray hits a mesh's display within a radius and returns that point together with
 * point geometry. The public overloads move the ray and radius into master space by inverting the
 * transforms that apply. They then look the display up in GraphicsSceneContext and hand over to
 * the private overload. That overload asks the display for the intersection and maps the hit back
 * with the combined transform, so the point comes out in the caller's space.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class MeshHelper
    {
        /// <summary>
        /// For a whole mesh only its occurrence transform is undone; without one, transform stays
        /// null and the ray is used as given.
        /// </summary>
        public static bool TryGetPoint(IMesh mesh, ILine ray, double radius, bool snap, out Point3D point, out IHasGeometry thisGeometry)
        {
            while (true)
            {
                MeshDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
                Matrix transform = null;
                ITransformOcc transformOcc = mesh as ITransformOcc;
                if (transformOcc != null)
                {
                    transform = transformOcc.TransformFromMaster;
                    Matrix inverse = transform.Inverse;
                    ray = ray.CreateTransformedCopy(inverse);
                    // The radius is scaled by the same inverse so the hit tolerance stays in step
                    // with the transformed ray.
                    radius = inverse * radius;
                }
                return MeshHelper.TryGetPoint(meshDisplay, ray, radius, snap, transform, out point, out thisGeometry);
            }
        }

        /// <summary>
        /// For a mesh point, the display comes from the master point's parent. Both the occurrence
        /// transform and the parent's master transform are undone.
        /// </summary>
        public static bool TryGetPoint(IMeshPoint meshPoint, ILine ray, double radius, bool snap, out Point3D point, out IHasGeometry thisGeometry)
        {
            while (true)
            {
                IMesh dBody = Occurrence.GetMaster<IMeshPoint>(meshPoint).Parent;
                MeshDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay(dBody);
                Matrix transform = null;
                ITransformOcc transformOcc = meshPoint as ITransformOcc;
                if (transformOcc != null)
                {
                    transform = transformOcc.TransformFromMaster;
                    Matrix inverse = transform.Inverse;
                    ray = ray.CreateTransformedCopy(inverse);
                    radius = inverse * radius;
                }
                Matrix masterTransform = meshPoint.Parent.MasterTransform;
                // Skipping an identity master transform avoids an inversion and leaves transform
                // null when no occurrence transform applied either.
                if (!(masterTransform.IsIdentity))
                {
                    if (transform == null)
                    {
                        transform = masterTransform;
                    }
                    else
                    {
                        // The ray is undone by the occurrence inverse first and the master inverse
                        // second. Combining as occurrence times master therefore maps the hit back
                        // by master first and occurrence second.
                        transform *= masterTransform;
                    }
                    Matrix inverse = masterTransform.Inverse;
                    ray = ray.CreateTransformedCopy(inverse);
                    radius = inverse * radius;
                }

                return MeshHelper.TryGetPoint(meshDisplay, ray, radius, snap, transform, out point, out thisGeometry);
            }
        }

        /// <summary>
        /// On a hit, the point is mapped by trans when one is given and wrapped as a trimmed curve
        /// over point geometry. On a miss, the geometry is null and the point is Origin.
        /// </summary>
        private static bool TryGetPoint(IBodyDisplay bodyDisplay, ILine masterRay, double radius, bool snap, Matrix trans, out Point3D point, out IHasGeometry thisGeometry)
        {
            while (true)
            {
                MeshHitInfoInternal meshCollision;
                if (bodyDisplay.TryGetMeshIntersection(masterRay, radius, null, null, snap, true, out meshCollision))
                {
                    point = meshCollision.HitPoint;
                    if (trans != null)
	                {
                        point = trans * point;
	                }
                    thisGeometry = TrimmedCurve.Create(new PointGeometryCurve(point));
                    return true;
                }
                thisGeometry = null;
                point = Point3D.Origin;
                return false;
            }
        }
    }
}
