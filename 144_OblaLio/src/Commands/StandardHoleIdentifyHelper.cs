using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using IdentifiedHole = OblaLio.Commands.IdentifyStandardHolesCommand.IdentifiedHole;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Finds the holes of bodies that are not hole objects yet. A hole is an inner cylinder face
    /// with the faces joined to it on the same axis: a wider cylinder entering it is a counterbore,
    /// a cone entering it a countersink, a cone or flat face closing it a blind bottom. Holes are
    /// matched to the sizes of a hole series when asked.
    /// </summary>
    public static class StandardHoleIdentifyHelper
    {
        /// <summary>
        /// The holes of the bodies (faces as masters), filtered by kind: through and blind pick
        /// those kinds (neither picks both); holes with a counterbore or countersink are found only
        /// with that option. With matchSeries, only holes whose diameter is a size of the series
        /// (within tolerance) are found, with that size's fastener and fit.
        /// </summary>
        public static ICollection<IdentifiedHole> IdentifyHoles(IEnumerable<INominalBody> bodies, bool matchSeries, string series, double tolerance,
            bool through, bool blind, bool counterbore, bool countersink)
        {
            var result = new List<IdentifiedHole>();
            HoleParameterTable table = null;
            if (matchSeries && !HoleParameterTable.TryGetTable(series, out table))
                return result;

            var seen = new HashSet<INominalBody>();
            foreach (INominalBody occurrence in bodies)
            {
                INominalBody body = occurrence.GetMaster();
                if (body == null || body.IsDeleted || !seen.Add(body))
                    continue;

                // Faces already in hole objects are not found again.
                var taken = new HashSet<INominalFace>();
                if (body.Parent is IPart part)
                {
                    foreach (INominalHole hole in part.GetChildren<INominalHole>())
                        taken.UnionWith(hole.Faces);
                }

                var cylinders = new List<Pair<INominalFace, Cylinder>>();
                foreach (INominalFace face in body.Faces)
                {
                    var cylinder = face.ModelerFace.Surface as Cylinder;
                    if (cylinder != null && !taken.Contains(face) && IsInner(face, cylinder.Axis))
                        cylinders.Add(new Pair<INominalFace, Cylinder>(face, cylinder));
                }

                // The narrowest cylinder of a hole is its main bore; wider coaxial ones joined to
                // it are taken by it.
                foreach (var main in cylinders.OrderBy(c => c.Second.Radius))
                {
                    if (taken.Contains(main.First))
                        continue;
                    IdentifiedHole hole = TryIdentify(main.First, main.Second, taken, table, tolerance, through, blind, counterbore, countersink);
                    if (hole != null)
                        result.Add(hole);
                }
            }
            return result;
        }

        private static bool IsInner(INominalFace face, ILine axis)
        {
            INominalEdge edge = face.Edges.FirstOrDefault();
            if (edge == null)
                return false;
            ISurfaceEvaluation eval = ((IHasSurface)face.ModelerFace).ProjectPoint(edge.TrimmedCurve.StartPoint);
            Direction normal = face.ModelerFace.IsReversed ? -eval.Normal : eval.Normal;
            Point3D onAxis = Line.ProjectPoint(axis.Origin, axis.Direction, eval.Point);
            return Vector.Dot(onAxis - eval.Point, normal) > 0;
        }

        private static bool IsOnAxis(ILine axis, ILine other)
        {
            return Accuracy.AngleIsZero(Math.Abs(Vector.Dot(axis.Direction, other.Direction)) - 1) &&
                   Accuracy.LengthIsZero((Line.ProjectPoint(axis.Origin, axis.Direction, other.Origin) - other.Origin).Magnitude);
        }

        private static IdentifiedHole TryIdentify(INominalFace mainFace, Cylinder bore, HashSet<INominalFace> taken, HoleParameterTable table, double tolerance,
            bool through, bool blind, bool counterbore, bool countersink)
        {
            ILine axis = bore.Axis;
            Direction dir = axis.Direction;
            Point3D origin = axis.Origin;
            Func<Point3D, double> along = p => Vector.Dot(p - origin, dir);

            // The faces on the bore's axis joined to it, one edge at a time.
            var faces = new List<INominalFace> { mainFace };
            var boundary = new List<INominalFace>();
            for (int i = 0; i < faces.Count; i++)
            {
                foreach (INominalEdge edge in faces[i].Edges)
                {
                    foreach (INominalFace next in edge.Faces)
                    {
                        if (faces.Contains(next) || boundary.Contains(next) || taken.Contains(next))
                            continue;
                        var surface = next.ModelerFace.Surface;
                        if ((surface is Cylinder c && IsOnAxis(axis, c.Axis) && IsInner(next, c.Axis)) ||
                            (surface is Cone k && IsOnAxis(axis, k.Axis)))
                            faces.Add(next);
                        else
                            boundary.Add(next);
                    }
                }
            }

            // The hole runs along the axis over the span of the bore; the entry is the end where
            // a wider cylinder or a cone opens it, else the end of the axis direction.
            double boreLow = double.MaxValue, boreHigh = double.MinValue;
            foreach (INominalEdge edge in mainFace.Edges)
            {
                foreach (Point3D p in new[] { edge.TrimmedCurve.StartPoint, edge.TrimmedCurve.EndPoint })
                {
                    boreLow = Math.Min(boreLow, along(p));
                    boreHigh = Math.Max(boreHigh, along(p));
                }
            }
            if (boreLow > boreHigh)
                return null;

            Cylinder cbore = null;
            Cone csink = null;
            Cone drillPoint = null;
            INominalFace drillPointFace = null;
            foreach (INominalFace face in faces.Skip(1))
            {
                if (face.ModelerFace.Surface is Cylinder c && c.Radius > bore.Radius)
                    cbore = cbore == null || c.Radius > cbore.Radius ? c : cbore;
                else if (face.ModelerFace.Surface is Cone k)
                {
                    double apex = along(k.Apex);
                    // A cone whose apex lies past the bore closes it (a drill point); one opening
                    // outwards is a countersink.
                    if (apex < boreLow - Accuracy.LengthAccuracy || apex > boreHigh + Accuracy.LengthAccuracy)
                    {
                        if (k.Radius <= bore.Radius + Accuracy.LengthAccuracy && IsClosing(face, bore.Radius, origin, dir))
                        {
                            drillPoint = k;
                            drillPointFace = face;
                        }
                        else
                            csink = k;
                    }
                }
            }

            // A flat face across the axis within the bore's radius is a blind bottom too.
            bool flatBottom = boundary.Any(f => f.ModelerFace.Surface is Plane && IsClosing(f, bore.Radius, origin, dir));
            bool isBlind = drillPoint != null || flatBottom;

            if (through != blind && (isBlind ? !blind : !through))
                return null;
            if (cbore != null && !counterbore)
                return null;
            if (csink != null && !countersink)
                return null;

            // The entry end: the far end from a blind bottom, else the end the axis points to.
            bool entryHigh = true;
            if (isBlind)
            {
                INominalFace bottom = drillPointFace != null
                    ? drillPointFace
                    : boundary.First(f => f.ModelerFace.Surface is Plane && IsClosing(f, bore.Radius, origin, dir));
                entryHigh = along(bottom.GetBoundingBox(Matrix.Identity).Center) < (boreLow + boreHigh) / 2;
            }

            double entryAt = entryHigh ? double.MinValue : double.MaxValue;
            foreach (INominalFace face in faces)
            {
                foreach (INominalEdge edge in face.Edges)
                {
                    double t = along(edge.TrimmedCurve.StartPoint);
                    entryAt = entryHigh ? Math.Max(entryAt, t) : Math.Min(entryAt, t);
                }
            }
            Point3D entryPoint = origin + entryAt * dir;

            // The reference face is the face outside the hole met at the entry.
            INominalFace referenceFace = null;
            ParamUV location = new ParamUV();
            foreach (INominalFace face in boundary)
            {
                ISurfaceEvaluation eval = ((IHasSurface)face.ModelerFace).ProjectPoint(entryPoint);
                if (Accuracy.LengthIsZero((eval.Point - entryPoint).Magnitude))
                {
                    referenceFace = face;
                    location = eval.Param;
                    break;
                }
            }
            if (referenceFace == null)
            {
                referenceFace = mainFace;
                location = ((IHasSurface)mainFace.ModelerFace).ProjectPoint(entryPoint).Param;
            }

            var info = new NominalHoleCreationInfo
            {
                HoleRadius = bore.Radius,
                HoleDepth = isBlind ? (double?)(boreHigh - boreLow) : null,
                CounterboreRadius = cbore?.Radius,
                CountersinkRadius = csink?.Radius,
                CountersinkAngle = csink == null ? (double?)null : 2 * csink.HalfAngle,
                DrillPointAngle = drillPoint == null ? (double?)null : 2 * drillPoint.HalfAngle,
            };
            if (cbore != null)
            {
                double cboreLow = double.MaxValue, cboreHigh = double.MinValue;
                foreach (INominalFace face in faces.Where(f => f.ModelerFace.Surface is Cylinder c && c.Radius == cbore.Radius))
                {
                    foreach (INominalEdge edge in face.Edges)
                    {
                        cboreLow = Math.Min(cboreLow, along(edge.TrimmedCurve.StartPoint));
                        cboreHigh = Math.Max(cboreHigh, along(edge.TrimmedCurve.StartPoint));
                    }
                }
                info.CounterboreDepth = cboreHigh - cboreLow;
            }

            if (table != null && !TryMatchSize(table, 2 * bore.Radius, tolerance, ref info))
                return null;

            taken.UnionWith(faces);
            return new IdentifiedHole
            {
                ReferenceFace = referenceFace,
                Faces = faces,
                Location = location,
                CreationInfo = info,
            };
        }

        /// <summary>
        /// True when the face lies across the axis within the radius of it (it closes the bore).
        /// </summary>
        private static bool IsClosing(INominalFace face, double radius, Point3D origin, Direction dir)
        {
            foreach (INominalEdge edge in face.Edges)
            {
                foreach (Point3D p in new[] { edge.TrimmedCurve.StartPoint, edge.TrimmedCurve.EndPoint })
                {
                    Point3D onAxis = Line.ProjectPoint(origin, dir, p);
                    if ((p - onAxis).Magnitude > radius + Accuracy.LengthAccuracy)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Finds the size of the series whose tap drill or a fit's drill has the diameter (within
        /// tolerance) and writes its series, fastener, fit and drill into the info.
        /// </summary>
        private static bool TryMatchSize(HoleParameterTable table, double diameter, double tolerance, ref NominalHoleCreationInfo info)
        {
            double allowed = Math.Max(tolerance, Accuracy.LengthAccuracy);
            foreach (HoleParameters size in table.WalkSizes)
            {
                var fits = new[]
                {
                    Tuple.Create(size.TapDecimal, size.TapDrill, (HoleFit?)null),
                    Tuple.Create(size.CloseFitDecimal, size.CloseFitDrill, (HoleFit?)HoleFit.Close),
                    Tuple.Create(size.MediumFitDecimal, size.MediumFitDrill, (HoleFit?)HoleFit.Medium),
                    Tuple.Create(size.FreeFitDecimal, size.FreeFitDrill, (HoleFit?)HoleFit.Free),
                    Tuple.Create((double?)size.BasicDiameter, (string)null, (HoleFit?)HoleFit.Nominal),
                };
                foreach (var fit in fits)
                {
                    if (!fit.Item1.HasValue || Math.Abs(fit.Item1.Value - diameter) > allowed)
                        continue;
                    info.SeriesName = table.SeriesName;
                    info.FastenerName = size.FastenerName;
                    info.HoleFit = fit.Item3;
                    info.DrillSize = fit.Item2;
                    info.Tapped = fit.Item3 == null;
                    return true;
                }
            }
            return false;
        }
    }
}
