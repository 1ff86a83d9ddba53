/*
 * Delegate that computes a mesh's mass properties under a transform, giving an array and
 * positions, with a bool result.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    public delegate bool MeshMassPropertiesDelegate(IMesh mesh, Matrix meshMasterTransform, bool surfaceAreaOnly, out double[] mp, out IEnumerable<Point3D> meshPositions);
}
