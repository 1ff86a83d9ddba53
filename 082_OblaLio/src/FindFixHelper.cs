using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds the problem areas of bodies that the repair tools fix: gaps, missing faces, small faces,
    /// short edges. Searches on the body's shape go through the modeler's finder; each can be
    /// interrupted through its interruptor.
    /// </summary>
    public static class FindFixHelper
    {
        /// <summary>
        /// The chains of open edges of the body that bound a gap, within the angle and distance.
        /// </summary>
        public static IEnumerable<ICollection<INominalEdge>> FindGaps(INominalBody nomBody, double maxAngle, double maxDistance, FindInterruptor interruptor)
        {
            foreach (ICollection<IEdge> edges in FindHelper.FindGaps(nomBody.Form.Body, maxAngle, maxDistance, interruptor))
            {
                yield return nomBody.GetNominalEdges(edges);
            }
        }

        /// <summary>
        /// The chains of open edges of the body that bound a missing face, from the angle and
        /// distance up.
        /// </summary>
        public static IEnumerable<ICollection<INominalEdge>> FindMissingFaces(INominalBody nomBody, double minAngle, double minDistance, FindInterruptor interruptor)
        {
            foreach (ICollection<IEdge> edges in FindHelper.FindMissingFaces(nomBody.Form.Body, minAngle, minDistance, interruptor))
            {
                yield return nomBody.GetNominalEdges(edges);
            }
        }

        public static IEnumerable<INominalFace> FindSmallFaces(INominalBody nomBody, double maxArea)
        {
            return FindSmallFaces(nomBody, maxArea, null);
        }

        /// <summary>
        /// The faces of the body whose area is at most the given area.
        /// </summary>
        public static IEnumerable<INominalFace> FindSmallFaces(INominalBody nomBody, double maxArea, FindInterruptor interruptor)
        {
            foreach (INominalFace face in nomBody.Faces)
            {
                if (interruptor != null && interruptor.Check())
                {
                    yield break;
                }
                if (face.Area <= maxArea)
                {
                    yield return face;
                }
            }
        }

        /// <summary>
        /// The edges of the bodies shorter than the given length, each once.
        /// </summary>
        public static IEnumerable<INominalEdge> FindShortEdges(ICollection<INominalBody> nomBodies, double maxLength)
        {
            foreach (INominalBody nomBody in nomBodies)
            {
                foreach (INominalEdge edge in nomBody.Edges)
                {
                    if (edge.ModelerEdge.Length < maxLength)
                    {
                        yield return edge;
                    }
                }
            }
        }

        /// <summary>
        /// The transform that places the body from its master into the root, through the
        /// instances above it; it is added to the given list. The identity for a body of the root.
        /// </summary>
        public static Matrix GetParentMatrices(INominalBody nomBody, List<Matrix> matrices)
        {
            Matrix transform = Matrix.Identity;
            ITransformOcc occurrence = nomBody as ITransformOcc;
            if (occurrence != null)
            {
                transform = occurrence.TransformFromMaster;
            }
            matrices.Add(transform);
            return transform;
        }

        /// <summary>
        /// True when the body carries one Icepak aspect whose geometry was recognised.
        /// </summary>
        public static bool IsValidIcepakBody(INominalBody nomBody)
        {
            IIcepakBodyAspect aspect;
            return IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out aspect) && IcepakNodeValidation(nomBody, aspect);
        }

        /// <summary>
        /// True when the body's Icepak aspect stands: the body is alive and its geometry was recognised.
        /// </summary>
        public static bool IcepakNodeValidation(INominalBody nomBody, IIcepakBodyAspect aspect)
        {
            return nomBody != null && !nomBody.IsDeleted && aspect != null && !aspect.IsDeleted
                && aspect.GeometryType != IcepakGeometryType.Invalid;
        }

        /// <summary>
        /// True when the part or any component below it holds a valid Icepak body.
        /// </summary>
        public static bool AnyIcepakBodies(IPart part)
        {
            if (part == null)
            {
                return false;
            }
            foreach (INominalBody nomBody in part.WalkAllBodies)
            {
                if (IsValidIcepakBody(nomBody))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the body's Icepak geometry is one of the faceted CAD kinds (level three), given out.
        /// </summary>
        public static bool IsLevelThreeIcepakGeometry(INominalBody nomBody, out IcepakGeometryType geometryType)
        {
            geometryType = IcepakGeometryType.Invalid;
            IIcepakBodyAspect aspect;
            if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out aspect))
            {
                return false;
            }
            geometryType = aspect.GeometryType;
            switch (geometryType)
            {
                case IcepakGeometryType.TetMesh:
                case IcepakGeometryType.TetMeshVeryCoarse:
                case IcepakGeometryType.TetMeshCoarse:
                case IcepakGeometryType.TetMeshFine:
                case IcepakGeometryType.TetMeshVeryFine:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The axis a planar face's normal lies along after the transform: 0 for X, 1 for Y, 2 for Z,
        /// either sense; -1 for a face that is not planar or not aligned within the tolerance.
        /// </summary>
        public static int GetFaceNormalDirection(IFace face, double tolerance, Matrix transform)
        {
            if (face.GetSurface<IPlane>() == null)
            {
                return -1;
            }
            Direction normal = transform * FaceGeometry.Normal(face);
            double[] components = { normal.X, normal.Y, normal.Z };
            for (int axis = 0; axis < 3; axis++)
            {
                if (System.Math.Abs(System.Math.Abs(components[axis]) - 1) < tolerance)
                {
                    return axis;
                }
            }
            return -1;
        }

        /// <summary>
        /// The signed axis a planar face's normal points along: 1, 2, 3 for +X, +Y, +Z, -1, -2, -3 for
        /// -X, -Y, -Z; 0 for a face that is not planar or not aligned within the tolerance.
        /// </summary>
        public static int GetFaceNormalDirection2(IFace face, double tolerance)
        {
            if (face.GetSurface<IPlane>() == null)
            {
                return 0;
            }
            Direction normal = FaceGeometry.Normal(face);
            double[] components = { normal.X, normal.Y, normal.Z };
            for (int axis = 0; axis < 3; axis++)
            {
                if (System.Math.Abs(System.Math.Abs(components[axis]) - 1) < tolerance)
                {
                    return components[axis] > 0 ? axis + 1 : -(axis + 1);
                }
            }
            return 0;
        }

        /// <summary>
        /// The axis a straight edge runs along: 0 for X, 1 for Y, 2 for Z; -1 for a curved or
        /// inclined edge.
        /// </summary>
        public static int GetEdgeDirection(IEdge edge)
        {
            ILine line = edge.GetCurve<ILine>();
            if (line == null)
            {
                return -1;
            }
            Direction direction = line.Direction;
            double[] components = { direction.X, direction.Y, direction.Z };
            for (int axis = 0; axis < 3; axis++)
            {
                if (System.Math.Abs(System.Math.Abs(components[axis]) - 1) < Accuracy.LengthAccuracy)
                {
                    return axis;
                }
            }
            return -1;
        }

        /// <summary>
        /// True when the face is planar and every face beside it is planar and perpendicular to it.
        /// </summary>
        public static bool AreNeighbourFacesPerpendicularToFace(IFace face, Matrix transform)
        {
            if (face.GetSurface<IPlane>() == null)
            {
                return false;
            }
            Direction normal = transform * FaceGeometry.Normal(face);
            foreach (IEdge edge in face.Edges)
            {
                foreach (IFace neighbour in edge.Faces)
                {
                    if (neighbour == face)
                    {
                        continue;
                    }
                    if (neighbour.GetSurface<IPlane>() == null || !normal.IsPerpendicularTo(transform * FaceGeometry.Normal(neighbour)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The cylinder's axis direction, taken as the principal axis (X, Y or Z, with its sense) it
        /// lies along within the angle tolerance.
        /// </summary>
        public static Direction GetTolerancedCylinderDirection(ICylinder cylinder)
        {
            Direction direction = cylinder.Direction;
            foreach (Direction axis in new[] { Direction.DirX, Direction.DirY, Direction.DirZ })
            {
                if (direction.IsParallelTo(axis, Accuracy.TangentToleranceRadians))
                {
                    return Vector.Dot(direction.UnitVector, axis.UnitVector) > 0 ? axis : -axis;
                }
            }
            return direction;
        }
    }
}
