/*
 * Rebuilds a curve without self-intersections by splitting it, sampling each piece as a polyline
 * and refitting one curve through the deduplicated points. It also resolves missing assemblies
 * from the folder two levels above the base directory, and the entry point registers that resolver
 * before running the command-line work.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using OblaLio.Collections;
using OblaLio.Geometry;

internal partial class Module1
{
    /// <summary>
    /// Returns the input unchanged when no intersections are found, null when splitting yields
    /// nothing, and otherwise a line or spline through the sampled points.
    /// </summary>
    internal static ITrimmedCurve RemoveSelfIntersections(ITrimmedCurve trimmedCurve)
    {
        ICollection<ITrimmedCurve> segments = null;
        ICollection<ITrimmedCurve> intersections = null;
        bool split = TrimmedCurve.SplitSelfIntersections(trimmedCurve, out segments, out intersections);
        if (intersections.Count == 0)
        {
            return trimmedCurve;
        }
        if (!split || segments == null || segments.Count == 0)
        {
            return null;
        }

        List<Point3D> samplePoints = new List<Point3D>();
        foreach (ITrimmedCurve segment in segments)
        {
            Point3D[] polyline = segment.GetPolyline(default(PolylineAccuracy));
            samplePoints.AddRange(polyline);
            // Each segment's last point repeats the next segment's first, so it is dropped here
            // and the curve's true end point is appended once after the loop.
            samplePoints.RemoveAt(samplePoints.Count - 1);
        }
        samplePoints.Add(trimmedCurve.EndPoint);

        List<Point3D> cleanedPoints = new List<Point3D>();
        Point3D previous = ListHelper.GetHead<Point3D>(samplePoints);
        cleanedPoints.Add(previous);
        // The first pass compares the head with itself and is skipped; any point closer than
        // LengthAccuracy to the last kept point is also skipped.
        foreach (Point3D point in samplePoints)
        {
            Vector step = point - previous;
            if (step.Magnitude < Accuracy.LengthAccuracy)
            {
                continue;
            }
            cleanedPoints.Add(point);
            previous = point;
        }

        // A differing tail means the end point was skipped as too close, so the nearby kept point
        // is swapped for the exact end point.
        if (ListHelper.GetTail<Point3D>(cleanedPoints) != trimmedCurve.EndPoint)
        {
            cleanedPoints.RemoveAt(cleanedPoints.Count - 1);
            cleanedPoints.Add(trimmedCurve.EndPoint);
        }

        ITrimmedCurve result;
        // Two points means only the endpoints survived, so a straight segment is enough.
        if (cleanedPoints.Count == 2)
        {
            result = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);
        }
        else
        {
            // Equal endpoints make the fit closed; zero tangents are passed as the end conditions.
            bool closed = trimmedCurve.StartPoint == trimmedCurve.EndPoint;
            double tolerance = Accuracy.LengthAccuracy;
            Vector startTangent = new Vector(0d, 0d, 0d);
            Vector endTangent = new Vector(0d, 0d, 0d);
            double fitError;
            result = ((OblaLio.Modeler.ISketchModeler)Rhino.Modeler()).CreateSplineByFittingPts(cleanedPoints, startTangent, endTangent, tolerance, closed, out fitError);
            // When fitting returns null, cubic interpolation through the same points is used
            // instead.
            if ((object)result == null)
            {
                result = TrimmedCurve.Create((ICurve)OblaLio.Modeler.SplineCurve.InterpolateCubic(cleanedPoints, (Vector?)null, (Vector?)null, closed));
            }
        }
        return result;
    }

    internal static Assembly ResolveOblaLioAssembly(object sender, ResolveEventArgs args)
    {
        try
        {
            // Keeps the simple name before the first comma; a name without a comma makes Substring
            // throw, which the catch turns into a null return.
            string assemblyName = args.Name.Substring(0, args.Name.IndexOf(','));
            string installFolder = Path.GetFullPath(string.Concat(AppDomain.CurrentDomain.BaseDirectory, "..\\..\\"));
            string exePath = Path.Combine(installFolder, "OblaLio.exe");
            // A missing executable is only traced; loading the DLL is still attempted.
            if (!File.Exists(exePath))
            {
                Trace.WriteLine(string.Format("Could not locate OblaLio at: {0}", (object)exePath));
            }
            string assemblyPath = Path.Combine(installFolder, string.Concat(assemblyName, ".dll"));
            Trace.WriteLine(string.Concat("Loading: ", assemblyPath));
            return Assembly.LoadFrom(assemblyPath);
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex.Message);
        }
        return null;
    }

    [HandleProcessCorruptedStateExceptions]
    internal static int wmain()
    {
        // The handler must be registered before any method that references OblaLio types is
        // JIT-compiled, which is why that work lives in a separate method.
        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveOblaLioAssembly);
        return ProcessRhinoTranslatorCommandLine();
    }
}
