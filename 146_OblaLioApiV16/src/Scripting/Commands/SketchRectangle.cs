/*
 * Creates rectangular sketch circuits from three corner points and turns recorded rectangles back
 * into script. GenerateScriptRectangle collects distinct corner points from a recorded curve
 * table. It then writes a Create call with those points as 2D or 3D values, depending on whether
 * the active window is in section view. The Point2D and Point overloads of Create find the
 * right-angle corner among the three points and derive the two remaining edges by translating the
 * known ones. They submit all four edges as new curves to the sketch rectangle command in the
 * active window's root context, and the IRectangle overload forwards its first three points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Extensibility;
using OblaLio.Api.V16.ScriptGeneration;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Geometry;
using Plane = OblaLio.Api.V16.Geometry.Plane;
using Line = OblaLio.Api.V16.Geometry.Line;
using InteractionWindow = OblaLio.UserInterface.InteractionWindow;
using SectionMode = OblaLio.UserInterface.SectionMode;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// This script API represents creation of a rectangle.
    /// </summary>
    public class SketchRectangle
    {
        /// <summary>
        /// A table holding a single curve is scripted as a line, not as a rectangle.
        /// </summary>
        internal static string GenerateScriptRectangle(IGenerateCurveScript generator)
        {
            if (generator.Table.Values.Count == 1)
                return SketchLine.GenerateScriptLine(generator);

            var curves = generator.Table.Values;
            var points = new List<OblaLio.Geometry.Point3D>();
            // Endpoints are gathered in table order, skipping any already seen, until at least
            // three are held. For edges (0,0)-(2,0) then (2,0)-(2,1), collection stops with (0,0),
            // (2,0), (2,1), which are the three corners Create expects.
            foreach (var curve in curves)
            {
                if(!points.Contains(curve.StartPoint))
                    points.Add(curve.StartPoint);
                if (!points.Contains(curve.EndPoint))
                    points.Add(curve.EndPoint);
                if (points.Count >= 3)
                    break;
            }

            var orderedPoints = points.ToList();
            var builder = new StringBuilder();

            // This branch mirrors the one in Create: in section view the points are written as UV
            // on the section plane so they match the Point2D overload, otherwise they are written
            // as 3D points.
            if (InteractionWindow.ActiveWindow.SectionMode == SectionMode.SectionView)
            {
                var i = 1;
                foreach (var point in orderedPoints)
                {
                    // Each point is projected onto the section plane, and its U and V parameters
                    // are written through the length helper.
                    var uv = InteractionWindow.ActiveWindow.SectionPlane.Plane.ProjectPoint(point);

                    builder.AppendLine(string.Format("point{0} = Point2D.Create({1},{2})", i,
                        ScriptingHelper.GenerateCodeForLength(uv.Param.U),
                        ScriptingHelper.GenerateCodeForLength(uv.Param.V)));
                    i += 1;
                }
                builder.AppendLine("result = SketchRectangle.Create(point1, point2, point3)");
            }
            else
            {
                var i = 1;
                foreach (var point in orderedPoints)
                {
                    builder.AppendLine(string.Format("point{0} = {1}", i, ScriptingHelper.GenerateCodeForParameter(point)));
                    i += 1;
                }
                builder.AppendLine("result = SketchRectangle.Create(point1, point2, point3)");
            }
            return builder.ToString();
        }


        /// <summary>
        /// Creates a rectangle defined on the sketch plane from three points.
        /// </summary>
        /// <param name="corner1">The first point defined on the sketch plane.</param>
        /// <param name="corner2">The second point defined on the sketch plane.</param>
        /// <param name="corner3">The third point defined on the sketch plane.</param>
        /// <returns>A sketch curve command result.</returns>
        public static SketchCurveResult Create(Point2D corner1, Point2D corner2, Point2D corner3)
        {
            // Outside section view the Point2D corners have no plane to be mapped onto, so nothing
            // is created and a failed result with no curves is returned.
            if (InteractionWindow.ActiveWindow.SectionMode == SectionMode.SectionView)
            {
                var plane = InteractionWindow.ActiveWindow.SectionPlane.Plane;

                // UV corners are evaluated on the section plane to get model-space points.
                var point1 = plane.Evaluate(new OblaLio.Geometry.ParamUV(corner1.X, corner1.Y)).Point;
                var point2 = plane.Evaluate(new OblaLio.Geometry.ParamUV(corner2.X, corner2.Y)).Point;
                var point3 = plane.Evaluate(new OblaLio.Geometry.ParamUV(corner3.X, corner3.Y)).Point;

                var line1 = new OblaLio.Geometry.LineSegment(point1, point2);
                var line2 = new OblaLio.Geometry.LineSegment(point2, point3);

                // Finds the corner where the edges meet at a right angle, assuming point2 by
                // default. If point1 is the corner, the edges become point2→point1 and
                // point1→point3. Otherwise point3 is taken as the corner, with edges point1→point3
                // and point3→point2. In every case line1 ends where line2 starts.
                if (!line1.Direction.IsPerpendicularTo(line2.Direction))
                {
                    var line3 = new OblaLio.Geometry.LineSegment(point1, point3);
                    if (line3.Direction.IsPerpendicularTo(line1.Direction))
                    {
                        line1 = new OblaLio.Geometry.LineSegment(point2, point1);
                        line2 = line3;
                    }
                    else
                    {
                        line2 = new OblaLio.Geometry.LineSegment(point3, point2);
                        line1 = line3;
                    }
                }

                // The far edges come from translating each known edge by the other and reversing
                // it, which closes the loop. Example: line1 (0,0)→(2,0) and line2 (2,0)→(2,1);
                // line1 shifted by (0,1) and reversed is (2,1)→(0,1), and line2 shifted by (−2,0)
                // and reversed is (0,1)→(0,0).
                var line3circuit = line1.CreateTransformedCopy(OblaLio.Geometry.Matrix.CreateTranslation(line2.EndPoint - line2.StartPoint)).Reverse;
                var line4circuit = line2.CreateTransformedCopy(OblaLio.Geometry.Matrix.CreateTranslation(line1.StartPoint - line1.EndPoint)).Reverse;

                // Edges are added in loop order with null keys, which marks all four as new
                // curves.
                var circuits = new OblaLio.Sketch.ModifiedCurveTable();
                circuits.Add(null, line1);
                circuits.Add(null, line2);
                circuits.Add(null, line3circuit);
                circuits.Add(null, line4circuit);

                OblaLio.Commands.SketchCurveModificationCommandInitializer initializer =
                    new OblaLio.Commands.SketchCurveModificationCommandInitializer
                    (InteractionWindow.ActiveWindow.RootContext,
                    OblaLio.Commands.SketchCommandType.Rectangle, false, circuits, null);

                return new SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
            }
            else
                return new SketchCurveResult(false, null);
        }

        /// <summary>
        /// Creates a rectangle defined on the sketch plane from three points.
        /// </summary>
        /// <param name="corner1">The first point defined on the sketch plane.</param>
        /// <param name="corner2">The second point defined on the sketch plane.</param>
        /// <param name="corner3">The third point defined on the sketch plane.</param>
        /// <returns>A sketch curve command result.</returns>
        public static SketchCurveResult Create(Point corner1, Point corner2, Point corner3)
        {
            // Uses the same corner search and edge construction as the Point2D overload, but works
            // on model-space points and does not require section view.
            OblaLio.Geometry.Point3D point1 = Point.Unwrap("point", corner1);
            OblaLio.Geometry.Point3D point2 = Point.Unwrap("point", corner2);
            OblaLio.Geometry.Point3D point3 = Point.Unwrap("point", corner3);

            var line1 = new OblaLio.Geometry.LineSegment(point1, point2);
            var line2 = new OblaLio.Geometry.LineSegment(point2, point3);

            if (line1.Direction.IsPerpendicularTo(line2.Direction) == false)
            {
                var line3 = new OblaLio.Geometry.LineSegment(point1, point3);
                if (line3.Direction.IsPerpendicularTo(line1.Direction))
                {
                    line1 = new OblaLio.Geometry.LineSegment(point2, point1);
                    line2 = line3;
                }
                else
                {
                    line2 = new OblaLio.Geometry.LineSegment(point3, point2);
                    line1 = line3;
                }
            }

            var line3circuit = line1.CreateTransformedCopy(OblaLio.Geometry.Matrix.CreateTranslation(line2.EndPoint - line2.StartPoint)).Reverse;
            var line4circuit = line2.CreateTransformedCopy(OblaLio.Geometry.Matrix.CreateTranslation(line1.StartPoint - line1.EndPoint)).Reverse;

            // The view is put in solid mode on a plane through corner1 spanned by two edge
            // directions, which is a plane containing all three corners.
            ViewHelper.SetViewMode(InteractionMode.Solid, Plane.Create(Frame.Create(
                corner1, 
                Direction.Wrap(line1.Direction),
                Direction.Wrap(line2.Direction))));


            var circuits = new OblaLio.Sketch.ModifiedCurveTable();
            circuits.Add(null, line1);
            circuits.Add(null, line2);
            circuits.Add(null, line3circuit);
            circuits.Add(null, line4circuit);

            OblaLio.Commands.SketchCurveModificationCommandInitializer initializer =
                new OblaLio.Commands.SketchCurveModificationCommandInitializer
                (InteractionWindow.ActiveWindow.RootContext,
                OblaLio.Commands.SketchCommandType.Rectangle, false, circuits, null);

            return new SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Creates a rectangle defined on the sketch plane.
        /// </summary>
        /// <param name="rectangle">The rectangle to be created.</param>
        /// <returns>A sketch curve command result.</returns>
        public static SketchCurveResult Create(IRectangle rectangle)
        {
            // Only the first three points are read; Create rebuilds the fourth corner itself.
            return SketchRectangle.Create(rectangle.Points[0], rectangle.Points[1], rectangle.Points[2]);
        }
    }
}
