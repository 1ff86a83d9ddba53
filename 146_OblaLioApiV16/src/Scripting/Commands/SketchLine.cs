/*
 * Turns point pairs or point lists into sketch line curves. Each path fills a ModifiedCurveTable
 * with the new segment and runs SketchCurveModificationCommandInitializer against the active
 * window's root context, then wraps the execute flag and resulting curves in a SketchCurveResult.
 * The two point-pair Create overloads look at the last curve of the active part; if it is a line
 * that shares an endpoint with the new segment and touches the plane, it goes into StartCurves so
 * the new line joins it. CreateChain runs one command per segment, giving each the previously
 * created curve. GenerateScriptLine works in reverse, emitting script text that recreates an
 * existing line through the Point2D overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text; 
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.ScriptGeneration;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.UserInterface;
using Geometry = OblaLio.Api.V16.Geometry;

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class SketchLine
    {

        /// <summary>
        /// Only the first value in the generator's table is examined; anything other than a
        /// LineSegment yields null instead of script text.
        /// </summary>
        internal static string GenerateScriptLine(IGenerateCurveScript generator)
        {
            var line = generator.Table.Values.First() as OblaLio.Geometry.LineSegment;
            if (line == null)
            {
                return null;
            }

            var plane = InteractionWindow.ActiveWindow.SectionPlane;

            var sb = new StringBuilder();

            // Both endpoints are projected onto the active section plane and only their UV
            // parameters are kept, so any offset from the plane is lost and the script rebuilds
            // the line in plane coordinates.
            var startparam = plane.ProjectPoint(line.StartPoint).Param;
            var endparam = plane.ProjectPoint(line.EndPoint).Param;
            sb.AppendLine(string.Format("start = {0}", Internal.ScriptingHelper.GenerateCodeForParameter(Point2D.Create(startparam.U, startparam.V)))); 
            sb.AppendLine(string.Format("end = {0}", Internal.ScriptingHelper.GenerateCodeForParameter(Point2D.Create(endparam.U, endparam.V))));
            sb.AppendLine("result = SketchLine.Create(start, end)");
            
            return sb.ToString();
        }


        public static OblaLio.Api.V16.Scripting.Commands.CommandResults.SketchCurveResult Create(OblaLio.Api.V16.Geometry.Point start, OblaLio.Api.V16.Geometry.Point end, OblaLio.Api.V16.Geometry.Plane sketchPlane = null)
        {
            // Both unwrap calls pass "point" as the parameter name.
            var translatedStart = Geometry.Point.Unwrap("point", start);
            var translatedEnd = Geometry.Point.Unwrap("point", end);
            
            // The active section plane is the first fallback; a plane fitted from the two points
            // is used only when wrapping that section plane gives null.
            if (sketchPlane == null)
            {
                sketchPlane = Geometry.Plane.Wrap(InteractionWindow.ActiveWindow.SectionPlane);
            }
            
            if (sketchPlane == null)
            {
                sketchPlane = ScriptSketchHelper.SketchPlaneFromPoints(new List<Geometry.Point> {start, end}, false);
            }

            
            var table = new OblaLio.Sketch.ModifiedCurveTable();

            table.Add(null, new OblaLio.Geometry.LineSegment(translatedStart, translatedEnd));

            // Connect to Last curve if necessary 

            var lastCurve = ((IDesignCurveParent)Window.ActiveWindow.ActiveContext.ActivePart).Curves.LastOrDefault();

            if (lastCurve != null )
            {
                if (lastCurve.Shape.Geometry is Geometry.Line)
                {
                    // Endpoints are compared as wrapped API points with ==, so joining happens
                    // only when an endpoint of the last curve equals start or end under that
                    // operator.
                    if ((Extensions.DesignCurveExtensions.StartPoint(lastCurve).Point == start || Extensions.DesignCurveExtensions.StartPoint(lastCurve).Point == end || Extensions.DesignCurveExtensions.EndPoint(lastCurve).Point == start || Extensions.DesignCurveExtensions.EndPoint(lastCurve).Point == end))
                    {
                        // Only one endpoint of the last curve needs to lie in the sketch plane for
                        // the connection to be added.
                        if (sketchPlane.ContainsPoint(Extensions.DesignCurveExtensions.StartPoint(lastCurve).Point) || sketchPlane.ContainsPoint(Extensions.DesignCurveExtensions.EndPoint(lastCurve).Point))
                        {
                            //connect
                            table.StartCurves.Add(null, DesignCurveGeneral.Unwrap("curve", lastCurve));
                        }
                    }
                }
            }

            

            //create
            Helpers.ViewHelper.SetViewMode(InteractionMode.Sketch, sketchPlane, null);
            // The command is built after the view has been switched to sketch mode on sketchPlane;
            // its table holds the new segment and, possibly, the curve to start from.
            var command = new OblaLio.Commands.SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, OblaLio.Commands.SketchCommandType.Line, false, table, null);
            // C# evaluates arguments left to right, so Execute runs before CreatedOrModifiedCurves
            // is read.
            return new OblaLio.Api.V16.Scripting.Commands.CommandResults.SketchCurveResult (command.Execute(), command.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// X and Y are taken as the U and V parameters of the active section plane; without one an
        /// ArgumentException is thrown.
        /// </summary>
        public static OblaLio.Api.V16.Scripting.Commands.CommandResults.SketchCurveResult Create(Point2D start, Point2D end)
        {
            var plane = InteractionWindow.ActiveWindow.SectionPlane;
            if (plane == null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }

            var translatedStart = plane.Evaluate(new OblaLio.Geometry.ParamUV(start.X, start.Y)).Point;
            var translatedEnd = plane.Evaluate(new OblaLio.Geometry.ParamUV(end.X, end.Y)).Point;
            
            var table = new OblaLio.Sketch.ModifiedCurveTable();

            table.Add(null, new OblaLio.Geometry.LineSegment(translatedStart, translatedEnd));

            // Connect to Last curve if necessary 

            var lastCurve = ((IDesignCurveParent)Window.ActiveWindow.ActiveContext.ActivePart).Curves.LastOrDefault();

            if (lastCurve != null )
            {
                if (lastCurve.Shape.Geometry is Geometry.Line)
                {
                    // Unlike the 3D overload, the last curve's endpoints are unwrapped and
                    // compared with the already evaluated points.
                    if ((Geometry.Point.Unwrap("", Extensions.DesignCurveExtensions.StartPoint(lastCurve).Point) == translatedStart || Geometry.Point.Unwrap("", Extensions.DesignCurveExtensions.StartPoint(lastCurve).Point) == translatedEnd || Geometry.Point.Unwrap("", Extensions.DesignCurveExtensions.EndPoint(lastCurve).Point) == translatedStart || Geometry.Point.Unwrap("", Extensions.DesignCurveExtensions.EndPoint(lastCurve).Point) == translatedEnd))
                    {
                        if (plane.ContainsPoint(Geometry.Point.Unwrap("", Extensions.DesignCurveExtensions.StartPoint(lastCurve).Point)) || plane.ContainsPoint(Geometry.Point.Unwrap("", Extensions.DesignCurveExtensions.EndPoint(lastCurve).Point)))
                        {
                            //connect
                            table.StartCurves.Add(null, DesignCurveGeneral.Unwrap("curve", lastCurve));
                        }
                    }
                }
            }

            
            
            //create
            var command = new OblaLio.Commands.SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, OblaLio.Commands.SketchCommandType.Line, false, table, null);
            // This overload does not call SetViewMode before executing, unlike the 3D overload.
            return new OblaLio.Api.V16.Scripting.Commands.CommandResults.SketchCurveResult (command.Execute(), command.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Delegates with no plane argument, so the 3D overload falls back to the active section
        /// plane.
        /// </summary>
        public static OblaLio.Api.V16.Scripting.Commands.CommandResults.SketchCurveResult Create(Geometry.LineSegment lineSegment)
        {
            return Create(lineSegment.Start, lineSegment.End);
        }


        public static OblaLio.Api.V16.Scripting.Commands.CommandResults.SketchCurveResult CreateChain(ICollection<Geometry.Point> points, bool close = false)
        {
            // Null or fewer than two points is rejected before anything is sketched.
            if (points == null || points.Count < 2)
            {
                throw new ArgumentException("Parameter \"points\" must contain at least two points.");
            }

            var pts = Geometry.Point.Unwrap("points", points);

            // Zip pairs each point with its successor, so points A, B, C give segments A-B and
            // B-C; ToList forces the lambda, so a repeated consecutive point throws before any
            // command runs.
            var lines = pts.Take(pts.Count - 1).Zip(pts.Skip(1), (p1, p2) =>
                                                        {
                                                            if (p1 == p2)
                                                            {
                                                                throw new ArgumentException("Consecutive points must be unique.");
                                                            }
                                                            return new OblaLio.Geometry.LineSegment(p1, p2);
                                                        }).ToList();

            // The returned plane is not used below.
            ScriptSketchHelper.SketchPlaneFromPoints(points, true);

            // The closing segment is added only when the ends differ: A, B, C with close gives an
            // extra C-A, while A, B, A gets nothing extra.
            if (close && pts.Last() != pts.First())
            {
                lines.Add(new OblaLio.Geometry.LineSegment(pts.Last(), pts.First()));
            }

            var curves = new List<OblaLio.Sketch.ISketchCurve>();

            bool success = true;
            
            foreach (var line in lines)
            {
                var table = new OblaLio.Sketch.ModifiedCurveTable();
                table.Add(null, line);
                // Each segment after the first starts from the last curve created so far, which
                // chains the segments end to end.
                var lastCurve = curves.LastOrDefault();
                if (lastCurve != null)
                {
                    table.StartCurves.Add(null, lastCurve);
                }

                var command = new OblaLio.Commands.SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, OblaLio.Commands.SketchCommandType.Line, false, table, null);
                // The first failed command stops the loop; curves from earlier segments stay in
                // the list and are returned with success false.
                if (!command.Execute())
                {
                    success = false;
                    break;
                }

                // All created or modified curves are collected, and the last of them becomes the
                // start curve of the next segment.
                curves.AddRange(command.CreatedOrModifiedCurves);
            }
            
            return new OblaLio.Api.V16.Scripting.Commands.CommandResults.SketchCurveResult(success, curves);
        }

    }

}
