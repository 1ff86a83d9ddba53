/*
 * Turns interactive spline sketching into replayable script text, and creates sketch spline curves
 * from a selection, a NURBS curve or 2D section-plane coordinates. GenerateScriptSpline emits a
 * SketchNurbs.Create call from the active tool's recorded points and guides, or otherwise a
 * CreateFrom2DPoints call built by projecting an existing spline onto the active section plane.
 * Both Create overloads get a trimmed curve (fitted from points or wrapped from the NURBS curve),
 * put it in a ModifiedCurveTable and execute a SketchCurveModificationCommandInitializer against
 * the active window's root context. Both CreateFrom2DPoints overloads map UV values through the
 * active section plane, convert them to 3D points and delegate to Create(NurbsCurve).
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Api.V17.Scripting.Internal;
using OblaLio.Api.V17.Scripting.Internal.ScriptGeneration;

namespace OblaLio.Api.V17.Scripting.Commands;

using DatumPoint = OblaLio.DatumPoint;

public class SketchNurbs
{
    internal static string GenerateScriptSpline(IGenerateCurveScript generator)
    {
        // When the active tool exposes initializer data, the script comes from that data; only
        // tools without it fall through to the generator's curve table.
        var currentTool = InteractionWindow.ActiveWindow.ActiveTool as IHasCommandInitializerData;
        if (currentTool is not null)
        {
            // Points and Guides are read by dynamic binding, so the data object must expose
            // members with exactly these names.
            dynamic points = ((dynamic)currentTool.GetData()).Points;
            if (points != null)
            {
                var sb = new System.Text.StringBuilder();
                sb.AppendFormat("points = {0}\n", ScriptingHelper.GenerateSelection(points));

                // If Guides is not an IList<IGeometric>, the cast gives null and the one-argument
                // Create call is emitted.
                var guides = ((dynamic)currentTool.GetData()).Guides as IList<OblaLio.IGeometric>;
                if (guides != null && guides.Any())
                {
                    sb.AppendFormat("tangents = {0}\n",
                        ScriptingHelper.GenerateSelection(guides));
                    sb.AppendFormat("result = SketchNurbs.Create(points, tangents)\n");
                }
                else
                {
                    sb.AppendFormat("result = SketchNurbs.Create(points)\n");
                }

                return sb.ToString();
            }

            // A tool with initializer data but no points yields null instead of falling back to
            // the generator table.
            return null;
        }


        // Only the first table entry is used; First throws on an empty table, and a non-spline
        // curve gives null.
        var splineCurve = generator.Table.Values.First().Curve as OblaLio.Modeler.SplineCurve;
        if (splineCurve is null)
        {
            return null;
        }
        var plane = InteractionWindow.ActiveWindow.SectionPlane;
        var s2 = new System.Text.StringBuilder();
        s2.AppendLine("points = List[Point2D]()");
        foreach (var point in splineCurve.GetPoints())
        {
            // Each spline point becomes its UV parameter on the section plane, so replaying
            // CreateFrom2DPoints on the same plane rebuilds points at the same spots.
            var proj = plane.ProjectPoint(point);
            var paramUv = proj.Param;
            s2.AppendLine(
                $"points.Add({ScriptingHelper.GenerateCodeForParameter(Point2D.Create(paramUv.U, paramUv.V), (string)null)})");
        }
        // The periodic flag is copied from the spline's own options so the replayed curve keeps
        // it.
        s2.AppendLine($"result = SketchNurbs.CreateFrom2DPoints({ScriptingHelper.GenerateCodeForParameter(splineCurve.GetSplineOptions().Periodic, (string)null)}, points)");
        return s2.ToString();
    }
    public static Commands.CommandResults.SketchCurveResult Create(Selection.ISelection selection, Selection.ISelection? guideSelection = null)
    {
        var points = new List<OblaLio.Geometry.Point3D>();
        foreach (var item in Selection.SelectionMethods.GetEvaluations(selection))
        {
            // The checks are independent, so an item matching several types adds several points;
            // items matching none are skipped.
            if (item is EdgePoint edgePoint)
            {
                points.Add(edgePoint.Point);
            }

            if (item is DatumPoint datumPoint)
            {
                points.Add(datumPoint.Point);
            }

            if (item is OblaLio.Sketch.ICurvePoint curvePoint)
            {
                points.Add(curvePoint.Point);
            }

            if (item is OblaLio.Sketch.ISketchCurve sketchCurve)
            {
                // A sketch curve counts only when its trimmed interval is exactly (0, 0), and then
                // only its start point is used.
                if (sketchCurve.TrimmedCurve.Interval == new OblaLio.Geometry.Interval(0, 0))
                {
                    points.Add(sketchCurve.StartPoint);
                }
            }
        }

        // Without a guide selection, both end derivatives stay zero when passed to the fitter.
        var startDer = OblaLio.Geometry.Vector.Zero;
        var endDer = OblaLio.Geometry.Vector.Zero;
        if (guideSelection is not null)
        {
            var list = new List<IGeometric>();
            foreach (var item in Selection.SelectionMethods.GetEvaluations(guideSelection))
            {
                if (item is IGeometric y)
                {
                    list.Add(y);
                }
            }
            // GetGuides derives the start and end derivatives from the guide geometry and the
            // collected points.
            OblaLio.Commands.NewLoftCommand.GetGuides(list, points.ToArray(), out startDer, out endDer);
        }        
        
        // The spline is fitted through the points within length accuracy as a non-periodic curve;
        // the last out value is discarded.
        var trimmedCurve = OblaLio.Modeler.DefaultModeler.Modeler.CreateSplineByFittingPts(points, startDer, endDer, OblaLio.Geometry.Accuracy.LengthAccuracy, periodic: false, out var _);
        var modifiedTable = new OblaLio.Sketch.ModifiedCurveTable();
        modifiedTable.Add(null, trimmedCurve);
        var commandInitializer = new OblaLio.Commands.SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, OblaLio.Commands.SketchCommandType.CreateCurve, false, modifiedTable, null);
        // The result pairs the command's execution outcome with the curves the initializer created
        // or modified.
        return new Commands.CommandResults.SketchCurveResult(commandInitializer.Execute(), commandInitializer.CreatedOrModifiedCurves);
    }    
    
    public static CommandResults.SketchCurveResult Create(Geometry.NurbsCurve curve)
    {
        var segment = Geometry.CurveSegment.Create(curve);
        var trimmedCurve = Geometry.TrimmedCurve.Unwrap("curve", segment);
        // The sketch plane and view are set from the control point positions before the create
        // command runs.
        ScriptSketchHelper.SketchPlaneFromPoints(curve.ControlPoints.Select((Geometry.ControlPoint cp) => cp.Position), setView: true);
        var modifiedTable = new OblaLio.Sketch.ModifiedCurveTable();
        modifiedTable.Add(null, trimmedCurve);
        var commandInitializer = new OblaLio.Commands.SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, OblaLio.Commands.SketchCommandType.CreateCurve, false, modifiedTable, null);
        return new Commands.CommandResults.SketchCurveResult(commandInitializer.Execute(), commandInitializer.CreatedOrModifiedCurves);
    }

    public static CommandResults.SketchCurveResult CreateFrom2DPoints(bool periodic, IList<Point2D> points)
    {
        var sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
        if (sketchPlane is null)
        {
            // The plane is checked before any UV value is evaluated, so no point conversion
            // happens without it.
            throw new ArgumentException("Must have an active sketch plane");
        }

        var apiPoints = new List<Geometry.Point>();

        foreach (var point2D in points)
        {
            // Each 2D point is read as plane parameters, for example (2, 3) evaluates the plane at
            // u = 2, v = 3.
            var x = sketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(point2D.X, point2D.Y)).Point;
            apiPoints.Add(Geometry.Point.Wrap(x));
        }

        return Create(Geometry.NurbsCurve.CreateFromKnotPoints(periodic, apiPoints));
    }

    public static CommandResults.SketchCurveResult CreateFrom2DPoints(bool periodic, IList<Point2D> points,
        Geometry.VectorUV startVector, Geometry.VectorUV endVector)
    {
        var sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
        if (sketchPlane is null)
        {
            throw new ArgumentException("Must have an active sketch plane");
        }

        var apiPoints = new List<Geometry.Point>();

        foreach (var point2D in points)
        {
            var x = sketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(point2D.X, point2D.Y)).Point;
            apiPoints.Add(Geometry.Point.Wrap(x));
        }
        // Tangents given in UV are turned into 3D vectors by evaluating the plane at the vector's
        // UV and subtracting the point at (0, 0), which removes the plane's offset.
        var origin = sketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(0, 0)).Point;
        var vector3d = sketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(startVector.U, startVector.V)).Point;
        var vector2 = sketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(endVector.U, endVector.V)).Point;

        // For example, if the plane's origin evaluates to (1, 1, 0) and the start vector evaluates
        // to (4, 1, 0), the start tangent is (3, 0, 0).
        return Create(Geometry.NurbsCurve.CreateFromKnotPoints(periodic, apiPoints,
            Geometry.Vector.Create(vector3d.X - origin.X, vector3d.Y - origin.Y, vector3d.Z - origin.Z),
            Geometry.Vector.Create(vector2.X - origin.X, vector2.Y - origin.Y, vector2.Z - origin.Z)));
    }
}
