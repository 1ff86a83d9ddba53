/*
 * Provides extension helpers that read a face's loops, vertices and normals, and turn trimmed
 * curves into UV parameter boxes. GetTightUVBox samples curves, projects them onto the face and
 * wraps periodic parameters into the face's box, and Align then reorients the result to match the
 * face. GetInflatedBoxUV starts from that aligned box and widens it along ruled directions by a
 * model-space distance. The coincident-edge and imprint queries hand their work to LineMethods and
 * to the owning body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
    using OblaLio.Api.V19.Modeler;

    internal static class FaceMethods
    {
        public static ICollection<ITrimmedCurve> GetImprintedCurves(this Face face, ICollection<ITrimmedCurve> segments)
        {
            // Restricts the body-level imprint to this single face.
            return face.Body.GetImprintedCurves(segments, new[] { face });
        }

        public static ICollection<ITrimmedCurve> GetImprintedCurves(this Face face, params ITrimmedCurve[] segments)
        {
            // The cast binds the call to the ICollection overload instead of this params overload
            // calling itself.
            return face.GetImprintedCurves((ICollection<ITrimmedCurve>)segments);
        }

        /// <summary>
        /// Keeps the face's straight edges whose start, middle and end lie on line within the
        /// larger of fitTol and the edge and vertex precisions.
        /// </summary>
        public static ICollection<Edge> GetCoincidentEdges(this Face face, Line line, double fitTol)
        {
            var edges = new List<Edge>();
            foreach (var edge in face.Edges)
            {
                if (line.ContainsEdge(edge, fitTol))
                {
                    edges.Add(edge);
                }
            }
            return edges;
        }

        /// <summary>
        /// Marches over the face from origin toward toExtreme, following tangent, to the face's
        /// extremity (the flow methods' MarchToExtremity in extension form).
        /// </summary>
        public static bool MarchToExtremity(this Face face, Point origin, Direction toExtreme, Direction tangent, out Point extremePoint)
        {
            return Internal.FlowMethods.MarchToExtremity(face, origin, toExtreme, tangent, out extremePoint);
        }

        public static IEnumerable<Fin> OuterFins(this Face face)
        {
            // Only loops flagged as outer are read, so the fins of holes are left out. A face with
            // several outer loops yields the fins of all of them.
            return face.Loops.Where(loop => loop.IsOuter).SelectMany(loop => loop.Fins);
        }

        public static IEnumerable<Edge> OuterEdges(this Face face)
        {
            return face.Loops.Where(loop => loop.IsOuter).SelectMany(loop => loop.Edges);
        }

        public static IEnumerable<Vertex> OuterVertices(this Face face)
        {
            return face.Loops.Where(loop => loop.IsOuter).SelectMany(loop => loop.Vertices);
        }

        public static bool IsPeriodic(this Face face)
        {
            // A face counts as periodic when it has more than one outer loop.
            return face.Loops.Count(loop => loop.IsOuter) > 1;
        }

        public static Point GetMidPoint(this Face face)
        {
            // The point lies on the surface but need not fall inside the face's trimmed boundary.
            return face.Geometry.Evaluate(face.BoxUV.Center).Point;
        }

        /// <summary>
        /// Each curve contributes its start, its end and points about every 1/30 of its proportion
        /// range, so the box covers the curve shapes and not just their ends. When edges is null,
        /// the face's outer edges are used.
        /// </summary>
        public static BoxUV GetTightUVBox(this Face face, IEnumerable<ITrimmedCurve> edges = null, bool align = true)
        {
            var surface = face.Geometry;
            edges = edges ?? face.OuterEdges();
            var  points = edges
                .SelectMany(e =>
                {
                    var list = new List<Point>();
                      var step = 1.0 / 30;
                    list.Add(e.StartPoint);
                      for (var t = step; t < 1; t += step)
                      {
                          list.Add(e.EvalProportion(t).Point);
                      }
                      list.Add(e.EndPoint);
                    return list;
                }).ToArray();

            var box = face.BoxUV;
            bool periodicU = surface.Parameterization.U.Form == ParamForm.Periodic;
            bool periodicV = surface.Parameterization.V.Form == ParamForm.Periodic;
            var result = BoxUV.Create(points.Select(p =>
            {
                var param = face.ProjectPoint(p).Param;

                // We have to make sure we're inside the domain for periodic surfaces
                if ((periodicU || periodicV) && !box.ContainsParam(param))
                {
                    // A projected parameter can come back one period away from the face's range,
                    // so a single shift either way is tried. For example, with a 2π period and a U
                    // range of [0, π], U = 2π + 0.5 becomes 0.5. If neither shift lands in range,
                    // the value is kept as projected.
                    if (periodicU)
                    {
                        if (!box.RangeU.Contains(param.U))
                        {
                            var period = surface.Parameterization.U.GetPeriod();
                            if (box.RangeU.Contains(param.U - period))
                            {
                                param = PointUV.Create(param.U - period, param.V);
                            }
                            else if (box.RangeU.Contains(param.U + period))
                            {
                                param = PointUV.Create(param.U + period, param.V);
                            }
                        }
                    }

                    if (periodicV)
                    {
                        if (!box.RangeV.Contains(param.V))
                        {
                            var period = surface.Parameterization.V.GetPeriod();
                            if (box.RangeV.Contains(param.V - period))
                            {
                                param = PointUV.Create(param.U, param.V - period);
                            }
                            else if (box.RangeV.Contains(param.V + period))
                            {
                                param = PointUV.Create(param.U, param.V + period);
                            }
                        }
                    }
                }
                return param;
            }).ToArray());
            // Align puts each range in the face's own direction and replaces non-ruled ranges with
            // the face's ranges.
            if (align) result = result.Align(face);
            return result;
        }

        public static Direction GetNormal(this Face face, Point point)
        {
            // The normal is flipped for reversed faces so it follows the face's orientation rather
            // than the raw surface's.
            var normal = face.Geometry.ProjectPoint(point).Normal;
            if (face.IsReversed)
            {
                normal = -normal;
            }
            return normal;
        }

        public static ICollection<Vertex> AllVertices(this Face face)
        {
            return face.Edges.SelectMany(e => new[] { e.StartVertex, e.EndVertex }).Distinct().ToList();
        }

        public static ICollection<Face> ConnectedFaces(this Face face)
        {
            var vertices = face.AllVertices();
            // Sharing a single vertex is enough, so faces touching only at a corner are included.
            return face.Body.Faces.Where(f => f != face && vertices.Intersect(f.AllVertices()).Any()).ToList();
        }

        public static BoxUV Align(this BoxUV box, Face face, bool forcePeriodic = false)
        {
            // These flags are true when the box's range runs upward. Each range is kept if its
            // direction matches the face's own range, and is swapped end for start otherwise.
            bool reversedU = box.RangeU.End > box.RangeU.Start;
            bool reversedV = box.RangeV.End > box.RangeV.Start;
            Interval rangeU = (face.BoxUV.RangeU.End > face.BoxUV.RangeU.Start) == reversedU ? box.RangeU : Interval.Create(box.RangeU.End, box.RangeU.Start);
            Interval rangeV = (face.BoxUV.RangeV.End > face.BoxUV.RangeV.Start) == reversedV ? box.RangeV : Interval.Create(box.RangeV.End, box.RangeV.Start);

            if (forcePeriodic && ((face.Geometry is Cone) || (face.Geometry is Cylinder)))
            {
                // Fully-periodic classes will have the rulings in reverse UV order.
                if (!face.Geometry.IsRuled.V) rangeV = Interval.Create(face.BoxUV.RangeV.Start, face.BoxUV.RangeV.Start + (2.0 * Math.PI) * (reversedV ? 1 : -1));
                // For cones and cylinders with forcePeriodic set, each direction whose IsRuled
                // flag is false spans a full 2π from the face's start, running upward when the box
                // range ran upward. For example, a face starting at 1.0 with an upward box gets
                // [1.0, 1.0 + 2π].
                if (!face.Geometry.IsRuled.U) rangeU = Interval.Create(face.BoxUV.RangeU.Start, face.BoxUV.RangeU.Start + (2.0 * Math.PI) * (reversedU ? 1 : -1));
            }
            else
            {
                // Otherwise, inherit ranges of the original face in any ruled direction
                if (!face.Geometry.IsRuled.V) rangeV = face.BoxUV.RangeV;
                // These lines act on directions whose IsRuled flag is false, while a ruled
                // direction keeps the box's reoriented range.
                if (!face.Geometry.IsRuled.U) rangeU = face.BoxUV.RangeU;
            }

            return BoxUV.Create(rangeU, rangeV);
        }

        /// <summary>
        /// Stretches the tight box by size in model units at both ends, in each requested ruled
        /// direction. Directions that are not ruled or not requested keep the tight range.
        /// </summary>
        public static BoxUV GetInflatedBoxUV(this Face face, double size, bool u = true, bool v = true)
        {
            var geom = face.Geometry;

            var tightBox = face.GetTightUVBox(align: true);

            double startU = tightBox.RangeU.Start;
            double endU = tightBox.RangeU.End;
            double startV = tightBox.RangeV.Start;
            double endV = tightBox.RangeV.End;

            //Align U to the ruling direction.
            if (u && geom.IsRuled.U)
            {
                // The ruling is sampled along the box's V-end edge. Moving size beyond each end
                // along the chord and projecting back gives the new U limits, so ends 10 apart
                // with size 2 yield a ruling about 14 long.
                Point a = geom.Evaluate(PointUV.Create(tightBox.RangeU.Start, tightBox.RangeV.End)).Point;
                Point b = geom.Evaluate(PointUV.Create(tightBox.RangeU.End, tightBox.RangeV.End)).Point;

                Vector v1 = size * (b - a).Direction.UnitVector;
                Point p1 = a - v1;
                Point p2 = b + v1;

                startU = geom.ProjectPoint(p1).Param.U;
                endU = geom.ProjectPoint(p2).Param.U;
            }

            //Align V to the ruled direction
            if (v && geom.IsRuled.V)
            {
                // The same stretch is applied to V, sampled along the box's U-end edge.
                Point a = geom.Evaluate(PointUV.Create(tightBox.RangeU.End, tightBox.RangeV.Start)).Point;
                Point b = geom.Evaluate(PointUV.Create(tightBox.RangeU.End, tightBox.RangeV.End)).Point;

                Vector v1 = size * (b - a).Direction.UnitVector;
                Point p1 = a - v1;
                Point p2 = b + v1;

                startV = geom.ProjectPoint(p1).Param.V;
                endV = geom.ProjectPoint(p2).Param.V;
            }

            var uBox = Interval.Create(startU, endU);
            var vBox = Interval.Create(startV, endV);

            return BoxUV.Create(uBox, vBox);
        }
    }
}
