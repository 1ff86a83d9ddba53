/*
 * Builds sketch rectangles from three corner points and writes script text that recreates one.
 * Each Create overload turns the three corners into two adjacent edges meeting at a right angle,
 * derives the other two edges by translation, and runs a rectangle sketch command on the resulting
 * four-edge table. The Point2D overload reads its corners as coordinates on the section plane and
 * does nothing unless section mode is on. The Point overload also sets a design view plane, and
 * the IRectangle overload forwards its first three points. GenerateScriptRectangle goes the other
 * way, emitting script lines that call Create with three points taken from a curve table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Point = OblaLio.Api.V23.Geometry.Point;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;
namespace OblaLio.Api.V23.Scripting.Commands
{
    public class SketchRectangle
    {
        /// <summary>
        /// Collects distinct endpoints from the generator's curve table in its iteration order and
        /// stops once at least three are known. The count is checked only after both endpoints of a
        /// curve are considered, so up to four points can be collected, while the emitted call
        /// names only point1 to point3.
        /// </summary>
        internal static string GenerateScriptRectangle(IGenerateCurveScript generator)
        {
            ICollection<ITrimmedCurve> tables = generator.Table.Values;
            List<OblaLio.Geometry.Point3D> points = new List<OblaLio.Geometry.Point3D>();
            foreach (var item in tables)
            {
                if (!points.Contains(item.StartPoint))
                {
                    points.Add(item.StartPoint);
                }

                if (!points.Contains(item.EndPoint))
                {
                    points.Add(item.EndPoint);
                }
                if (points.Count >= 3)
                {
                    break;
                }
            }
            IList<OblaLio.Geometry.Point3D> list = points.ToList();
            StringBuilder builder = new StringBuilder();
            // In section mode each point is projected onto the section plane and written as a
            // Point2D of its U and V lengths, matching the Point2D overload of Create; otherwise
            // each point is written as parameter code generated by ScriptingHelper.
            if (InteractionWindow.ActiveWindow.SectionMode == SectionMode.On)
            {
                var pointIndex = 1;
                foreach (var item in list)
                {
                    OblaLio.Geometry.ParamUV paramUV = InteractionWindow.ActiveWindow.SectionPlane.Plane.ProjectPoint(item).Param;
                    builder.AppendLine(string.Format("point{0} = Point2D.Create({1},{2})",
                                                     pointIndex,
                                                     ScriptingHelper.GenerateCodeForLength(paramUV.U),
                                                     ScriptingHelper.GenerateCodeForLength(paramUV.V)));
                    pointIndex++;
                }
                builder.AppendLine("result = SketchRectangle.Create(point1, point2, point3)");
            }
            else
            {
                var pointIndex = 1;
                foreach (var item in list)
                {
                    builder.AppendLine(string.Format("point{0} = {1}",
                                                     pointIndex,
                                                     ScriptingHelper.GenerateCodeForParameter(item, paramName: null)));
                    pointIndex++;
                }
                builder.AppendLine("result = SketchRectangle.Create(point1, point2, point3)");
            }
            return builder.ToString();
        }
        /// <summary>
        /// Works only in section mode; with section mode off it returns a failed result without
        /// creating anything. The X and Y of each corner are read as U and V on the section plane.
        /// </summary>
        [LocalizedParameter("corner1", "ScriptCorner1")]
        [LocalizedParameter("corner2", "ScriptCorner2")]
        [LocalizedParameter("corner3", "ScriptCorner3")]
        public static SketchCurveResult Create(Point2D corner1, Point2D corner2, Point2D corner3)
        { 
            if (InteractionWindow.ActiveWindow.SectionMode == SectionMode.On)
            {
                var plane = InteractionWindow.ActiveWindow.SectionPlane.Plane;
                if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
                {
                    OblaLio.Api.V23.Scripting.Helpers.SketchHelper.StartConstraintSketching();
                }
                OblaLio.Geometry.Point3D cornerPoint1 = plane.Evaluate(new OblaLio.Geometry.ParamUV(corner1.X, corner1.Y)).Point;
                OblaLio.Geometry.Point3D cornerPoint2 = plane.Evaluate(new OblaLio.Geometry.ParamUV(corner2.X, corner2.Y)).Point;
                OblaLio.Geometry.Point3D cornerPoint3 = plane.Evaluate(new OblaLio.Geometry.ParamUV(corner3.X, corner3.Y)).Point;

                OblaLio.Geometry.LineSegment line1 = new OblaLio.Geometry.LineSegment(cornerPoint1, cornerPoint2);
                OblaLio.Geometry.LineSegment line2 = new OblaLio.Geometry.LineSegment(cornerPoint2, cornerPoint3);

                // The right angle is expected at corner2. If edges 1-2 and 2-3 are not
                // perpendicular, edge 1-3 is tested against 1-2. If those two are perpendicular,
                // the corner is corner1 and the edges become 2-1 and 1-3; otherwise they become
                // 1-3 and 3-2 with the corner at corner3, which is not tested further. For (0,0),
                // (2,0), (0,1) the edges become (2,0)-(0,0) and (0,0)-(0,1).
                if (!line1.Direction.IsPerpendicularTo(line2.Direction))
                {
                    var linetrail = new OblaLio.Geometry.LineSegment(cornerPoint1, cornerPoint3);
                    if (linetrail.Direction.IsPerpendicularTo(line1.Direction))
                    {
                        line1 = new OblaLio.Geometry.LineSegment(cornerPoint2, cornerPoint1); line2 = linetrail;
                    }
                    else
                    {
                        line2 = new OblaLio.Geometry.LineSegment(cornerPoint3, cornerPoint2); line1 = linetrail;
                    }
                }

                // line3 is line1 shifted by line2's vector and reversed, and line4 is line2
                // shifted back by line1's vector and reversed, so the four edges chain end to
                // start in a closed loop: for (0,0), (2,0), (2,1) they run
                // (0,0)-(2,0)-(2,1)-(0,1)-(0,0).
                OblaLio.Geometry.LineSegment line3 = line1.CreateTransformedCopy(
                                           OblaLio.Geometry.Matrix.CreateTranslation(line2.EndPoint - line2.StartPoint)).Reverse;

                OblaLio.Geometry.LineSegment line4 = line2.CreateTransformedCopy(
                                           OblaLio.Geometry.Matrix.CreateTranslation(line1.StartPoint - line1.EndPoint)).Reverse;


                ModifiedCurveTable table = new ModifiedCurveTable { { null, line1 }, { null, line2 }, { null, line3 }, { null, line4 } };


                SketchCurveModificationCommandInitializer initializer = new SketchCurveModificationCommandInitializer(
                                InteractionWindow.ActiveWindow.RootContext, SketchCommandType.Rectangle, false, table);

                return new SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
            }
            return new SketchCurveResult(false, null);
        }
        [LocalizedParameter("corner1", "ScriptCorner1")]
        [LocalizedParameter("corner2", "ScriptCorner2")]
        [LocalizedParameter("corner3", "ScriptCorner3")]
        public static SketchCurveResult Create(OblaLio.Api.V23.Geometry.Point corner1, OblaLio.Api.V23.Geometry.Point corner2, OblaLio.Api.V23.Geometry.Point corner3)
        {  
            OblaLio.Geometry.Point3D cornerPoint1 = OblaLio.Api.V23.Geometry.Point.Unwrap("point", corner1);
            OblaLio.Geometry.Point3D cornerPoint2 = OblaLio.Api.V23.Geometry.Point.Unwrap("point", corner2);
            OblaLio.Geometry.Point3D cornerPoint3 = OblaLio.Api.V23.Geometry.Point.Unwrap("point", corner3);

            OblaLio.Geometry.LineSegment line1 = new OblaLio.Geometry.LineSegment(cornerPoint1, cornerPoint2);
            OblaLio.Geometry.LineSegment line2 = new OblaLio.Geometry.LineSegment(cornerPoint2, cornerPoint3);

            // Same choice of corner and edge order as in the Point2D overload.
            if (!line1.Direction.IsPerpendicularTo(line2.Direction))
            {
                var linetrail = new OblaLio.Geometry.LineSegment(cornerPoint1, cornerPoint3);
                if (linetrail.Direction.IsPerpendicularTo(line1.Direction))
                {
                    line1 = new OblaLio.Geometry.LineSegment(cornerPoint2, cornerPoint1); line2 = linetrail;
                }
                else
                {
                    line2 = new OblaLio.Geometry.LineSegment(cornerPoint3, cornerPoint2); line1 = linetrail;
                }
            }

            OblaLio.Geometry.LineSegment line3 = line1.CreateTransformedCopy(
                                       OblaLio.Geometry.Matrix.CreateTranslation(line2.EndPoint - line2.StartPoint)).Reverse;

            OblaLio.Geometry.LineSegment line4 = line2.CreateTransformedCopy(
                                       OblaLio.Geometry.Matrix.CreateTranslation(line1.StartPoint - line1.EndPoint)).Reverse;
            // The view plane's frame sits at corner1 and takes its axes from the two final edge
            // directions, so it lies in the rectangle's plane even when the edges were reordered.
            var plane = OblaLio.Api.V23.Geometry.Frame.Create(corner1, OblaLio.Api.V23.Geometry.Direction.Wrap(line1.Direction), OblaLio.Api.V23.Geometry.Direction.Wrap(line2.Direction));
            Helpers.ViewHelper.SetViewMode(InteractionMode.Design, OblaLio.Api.V23.Geometry.Plane.Create(plane));

            ModifiedCurveTable table = new ModifiedCurveTable { { null, line1 }, { null, line2 }, { null, line3 }, { null, line4 } };
            SketchCurveModificationCommandInitializer initializer = new SketchCurveModificationCommandInitializer(
                                InteractionWindow.ActiveWindow.RootContext, SketchCommandType.Rectangle, false, table);

            return new SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Passes Points[0] to Points[2] as the three corners; any further entry is not read.
        /// </summary>
        public static SketchCurveResult Create(IRectangle rectangle)
        {
            return Create(rectangle.Points[0], rectangle.Points[1], rectangle.Points[2]);
        }
    }
}
