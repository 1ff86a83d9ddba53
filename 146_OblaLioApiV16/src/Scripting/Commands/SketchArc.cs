using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AutoCodeDeleteTags;
using OblaLio.Api.V16.Extensibility;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.ScriptGeneration;
using OblaLio.Geometry;
using Point = OblaLio.Api.V16.Geometry.Point;
using Plane = OblaLio.Api.V16.Geometry.Plane;
using Circle = OblaLio.Api.V16.Geometry.Circle;
using Interval = OblaLio.Api.V16.Geometry.Interval;
using Direction = OblaLio.Api.V16.Geometry.Direction;
using Arc = OblaLio.Geometry.Arc;
using ModifiedCurveTable = OblaLio.Sketch.ModifiedCurveTable;
using InteractionWindow = OblaLio.UserInterface.InteractionWindow;
using SketchCurveModificationCommandInitializer = OblaLio.Commands.SketchCurveModificationCommandInitializer;
using SketchCommandType = OblaLio.Commands.SketchCommandType;

namespace OblaLio.Api.V16.Scripting.Commands
{
	/// <summary>
	/// Class for creating sketch arcs
	/// </summary>
    public class SketchArc
	{
		/// <summary>
		/// Generates the script for the arc command
		/// </summary>
		/// <param name="generator">the ISketchCurveCreateScript.</param>
		/// <returns>The string that represents the script for this arc. </returns>
		[AutoAnnotationGenerateScript]
		[AutoAnnotationName("OblaLio.SketchInterface.Arc3Point")]
		internal static string GenerateScriptArc(IGenerateCurveScript generator)
		{
			// Only a three-point arc result is scripted; anything else yields no script.
			var arc = generator.Table.Values.First() as Arc;
			if (arc == null)
			{
				return null;
			}

			var plane = InteractionWindow.ActiveWindow.SectionPlane;

			StringBuilder sb = new StringBuilder();

			Point3D start = arc.StartPoint;
			Point3D end = arc.EndPoint;

			// Points are stored as UV parameters of the section plane so the script replays in 2D.
			ParamUV startParam = plane.ProjectPoint(start).Param;
			ParamUV endParam = plane.ProjectPoint(end).Param;
			ParamUV centerParam = plane.ProjectPoint(arc.Origin).Param;

			Plane sketchPlane = ViewHelper.GetSketchPlane();
			if (sketchPlane != null)
			{
				// If the arc normal is opposite to the sketch plane normal, swapping start and end
				// keeps the replayed arc on the same side.
				if (Direction.Unwrap("dir", sketchPlane.Frame.DirZ) != arc.DirZ)
				{
					var temp = endParam;
					endParam = startParam;
					startParam = temp;
				}
			}
			sb.AppendLine(string.Format("origin = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(centerParam.U, centerParam.V))));
			sb.AppendLine(string.Format("start = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(startParam.U, startParam.V))));
			sb.AppendLine(string.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(endParam.U, endParam.V))));
			sb.AppendLine("result = SketchArc.Create(origin, start, end)");

			return sb.ToString();
		}


        /// <summary>
        /// Creates a circular arc in the active sketch plane.
        /// </summary>
        /// <param name="center">the center of the circle</param>
        /// <param name="start">the start point of the arc</param>
        /// <param name="end">the end point of the arc</param>
        /// <returns>A SketchCurveResult object that contains the result of this command.</returns>
        [AutoAnnotationMethod(ApiMethodType.Create)]
		[AutoAnnotationGenerateScript("GenerateScriptArc")]
		[AutoAnnotationName("OblaLio.SketchInterface.Arc3Point")]
		public static SketchCurveResult Create(Point center, Point start, Point end)
        {
            var centerPoint = Point.Unwrap("point", center);
            var startPoint = Point.Unwrap("point", start);
            var endPoint = Point.Unwrap("point", end);

			// The plane is fitted through all three points, so collinear points give no plane.
			Plane plane = ScriptSketchHelper.SketchPlaneFromPoints(
				new List<Point>
				{
					center, start, end
				}
			);

			if (plane == null)
			{
				throw new ArgumentException(@"Points cannot be collinear.");
			}
			if (!plane.ContainsPoint(center))
			{
				throw new ArgumentException(@"Parameter ""sketchPlane"" must contain point ""center""");
			}

			// The arc normal follows the fitted plane, which fixes its sweep direction from start
			// to end.
			var arc = new Arc(centerPoint, startPoint, endPoint, Direction.Unwrap("dir", plane.Frame.DirZ));

            // Switching the view to this plane makes it the active sketch plane for the new arc.
            ViewHelper.SetViewMode(InteractionMode.Solid, plane);
            var table = new ModifiedCurveTable();
            table.Add(null, arc);

			var initializer = new SketchCurveModificationCommandInitializer(
				InteractionWindow.ActiveWindow.RootContext,
				SketchCommandType.Sketch3PointArc,
				false,
                table
				);
			var result = initializer.Execute();
			return new SketchCurveResult(result, initializer.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Creates a circular arc in the active sketch plane.
        /// </summary>
        /// <param name="center">the center of the circle</param>
        /// <param name="start">the start point of the arc</param>
        /// <param name="end">a point along the arc</param>
        /// <returns>A SketchCurveResult object that contains the result of this command.</returns>
        [AutoAnnotationMethod(ApiMethodType.Create)]
		[AutoAnnotationGenerateScript("GenerateScriptArc")]
		[AutoAnnotationName("OblaLio.SketchInterface.Arc3Point")]
		public static SketchCurveResult Create(Point2D center, Point2D start, Point2D end)
        {
			var plane = InteractionWindow.ActiveWindow.SectionPlane;
			if (plane == null)
			{
				throw new ArgumentException(@"Must have an active sketch plane");
			}

			// UV coordinates are mapped onto the active section plane, so every point lies on it.
			Point3D centerPoint = plane.Evaluate(new ParamUV(center.X, center.Y)).Point;
            Point3D startPoint = plane.Evaluate(new ParamUV(start.X, start.Y)).Point;
			Point3D endPoint = plane.Evaluate(new ParamUV(end.X, end.Y)).Point;

			if (!plane.ContainsPoint(centerPoint))
			{
				throw new ArgumentException(@"Parameter ""sketchPlane"" must contain point ""center""");
			}

			// The section plane normal sets the sweep direction, matching the swap made when
			// scripting.
			var arc = new Arc(centerPoint, startPoint, endPoint, plane.Frame.DirZ);

            var table = new ModifiedCurveTable();
            table.Add(null, arc);

			var initializer = new SketchCurveModificationCommandInitializer(
				InteractionWindow.ActiveWindow.RootContext,
				SketchCommandType.Sketch3PointArc,
				false, 
                table
				);
			var result = initializer.Execute();
			return new SketchCurveResult(result, initializer.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Creates a circular arc in the active sketch plane.
        /// </summary>
        /// <param name="circle">the circle</param>
        /// <param name="interval">the interval</param>
        /// <returns>A SketchCurveResult object that contains the result of this command.</returns>
        [AutoAnnotationMethod(ApiMethodType.Create)]
		[AutoAnnotationGenerateScript("GenerateScriptArc")]
		[AutoAnnotationName("OblaLio.SketchInterface.Arc3Point")]
		public static SketchCurveResult Create(Circle circle, Interval interval)
        {
            // Converts the interval to 3D points; the plane is fitted with an extra point on the
            // arc, and the circle normal sets the sweep direction.
            var centerPoint = Point.Unwrap("point", circle.Frame.Origin);
            var startPoint = Point.Unwrap("point", circle.Evaluate(interval.Start).Point);
            var endPoint = Point.Unwrap("point", circle.Evaluate(interval.End).Point);

			Plane plane = ScriptSketchHelper.SketchPlaneFromPoints(
				new List<Point>
				{
					circle.Frame.Origin,
					circle.Evaluate(interval.Start).Point,
					circle.Evaluate((interval.Start + interval.End) / 2).Point,
					circle.Evaluate(interval.End).Point
				}
			);

			if (plane == null)
			{
				throw new ArgumentException(@"Points cannot be collinear.");
			}

			var arc = new Arc(centerPoint, startPoint, endPoint, Direction.Unwrap("dir", circle.Frame.DirZ));

            ViewHelper.SetViewMode(InteractionMode.Solid, plane);
            var table = new ModifiedCurveTable();
            table.Add(null, arc);

			var initializer = new SketchCurveModificationCommandInitializer(
				InteractionWindow.ActiveWindow.RootContext,
				SketchCommandType.Sketch3PointArc,
				false,
                table
				);
			var result = initializer.Execute();
			return new SketchCurveResult(result, initializer.CreatedOrModifiedCurves);
        }
    }
}
