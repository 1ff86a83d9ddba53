/*
 * Extension methods on IPattern that derive one axis from the axes of the members' cylindrical,
 * conical and toroidal faces, and that list the non-deleted faces of non-deleted members.
 * TryGetPatternAxis checks whether the collected axes are parallel and combines that with the
 * pattern's circular or linear generator to pick the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Xml.Serialization;

using OblaLio.Geometry;

namespace OblaLio
{
    public static class PatternExtensions
    {
        public static bool TryGetPatternAxis(this IPattern pattern, out ILine axis)
        {
            axis = null;

            int memberCount = 0;
            List<ILine> lines = new List<ILine>();

            foreach (var member in pattern.Members)
            {
                // Null members are skipped, but deleted members still count toward memberCount.
                if (member is null)
                    continue;

                memberCount++;

                foreach (var face in member.Faces.GetAliveNomFaces())
                {
                    if (face.IsGeometry<ICylinder>())
                    {
                        var cyl = face.GetGeometry<ICylinder>();
                        lines.Add(cyl.Axis);
                    }
                    else if (face.IsGeometry<ICone>())
                    {
                        var cyl = face.GetGeometry<ICone>();
                        lines.Add(cyl.Axis);
                    }
                    else if (face.IsGeometry<ITorus>())
                    {
                        var torus = face.GetGeometry<ITorus>();
                        lines.Add(torus.Axis);
                    }
                    else if (face.IsGeometry<ISphere>())
                    {
                        // Don't handle spherical faces
                        face.GetGeometry<ISphere>();
                    }
                }
            }

            // The two checks are independent: two faces of a single member pass the line check,
            // yet two non-null members are still required.
            if (memberCount < 2)
                return false;

            if (lines.Count < 2)
                return false;

            // Do they all have the same direction?
            Direction? direction = null;
            // direction ends as the first line's direction if every later line is parallel to it,
            // or null at the first non-parallel one.
            foreach (ILine l in lines)
            {
                if (!direction.HasValue)
                {
                    direction = l.Direction;
                }
                else
                {
                    if (!direction.Value.IsParallelTo(l.Direction))
                    {
                        direction = null;
                        break;
                    }
                }
            }

            var circularGenerator = pattern.GetGenerator<CircularPatternGenerator>();
            if (circularGenerator is object)
                axis = circularGenerator.Axis;

            // With a circular generator and non-parallel lines, the axis keeps the generator's
            // direction but moves to pass through the generator origin's projection onto the first
            // line; with parallel lines the generator axis is kept as is.
            if (axis is object && !direction.HasValue)
            {
                axis = new Line(lines[0].ProjectPoint(axis.Origin).Point, axis.Direction);
            }
            else if (axis is null && direction.HasValue && pattern.GetGenerator<LinearPatternGenerator>() is object)
            {
                // Center of the origins of all axes
                Box box = Box.Empty;
                // Example: parallel axes with origins (0,0,0) and (10,0,0) give a box centred at
                // (5,0,0), so the axis runs through that point along the shared direction.
                foreach (ILine l in lines)
                {
                    box = box.Include(l.Origin);
                }

                axis = new Line(box.Center, direction.Value);
            }

            // False when there is no circular generator and the lines are either not parallel or
            // there is no linear generator.
            return axis is object;
        }

        /// <summary>
        /// Enumeration is deferred; unlike TryGetPatternAxis, faces come from Faces rather than
        /// GetAliveNomFaces.
        /// </summary>
        public static IEnumerable<INominalFace> GetPatternFaces(this IPattern pattern)
        {
            foreach (var pMember in pattern.Members)
            {
                if (pMember is null || pMember.IsDeleted) continue;

                foreach (var face in pMember.Faces)
                {
                    if (face is null || face.IsDeleted) continue;

                    yield return face;
                }
            }
        }

        public static bool TryGetFirstPatternFace(this IPattern pattern, out INominalFace face)
        {
            foreach (var pMember in pattern.Members)
            {
                if (pMember is null || pMember.IsDeleted) continue;

                foreach (var memberFace in pMember.Faces)
                {
                    if (memberFace is null || memberFace.IsDeleted)
                        continue;

                    face = memberFace;
                    return true;
                }
            }

            // Reached when every member or face is null or deleted, or the pattern has no members.
            face = null;
            return false;
        }
    }
}
