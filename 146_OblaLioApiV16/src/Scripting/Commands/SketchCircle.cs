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
using Point3D = OblaLio.Geometry.Point3D;
using ICircle = OblaLio.Geometry.ICircle;
using Plane = OblaLio.Api.V16.Geometry.Plane;
using Point = OblaLio.Api.V16.Geometry.Point;
using Frame = OblaLio.Api.V16.Geometry.Frame;
using TrimmedCurve = OblaLio.Geometry.TrimmedCurve;
using ParamUV = OblaLio.Geometry.ParamUV;
using Point2D = OblaLio.Api.V16.Scripting.Internal.Point2D;
using Circle = OblaLio.Api.V16.Geometry.Circle;
using ModifiedCurveTable = OblaLio.Sketch.ModifiedCurveTable;
using InteractionWindow = OblaLio.UserInterface.InteractionWindow;
using SketchCurveModificationCommandInitializer = OblaLio.Commands.SketchCurveModificationCommandInitializer;
using SketchCommandType = OblaLio.Commands.SketchCommandType;

namespace OblaLio.Api.V16.Scripting.Commands
{
	/// <summary>
	/// Class for creating sketch circles
	/// </summary>
	public class SketchCircle
	{
		/// <summary>
		/// Generates the script for the circle command
		/// </summary>
		/// <param name="generater">the ISketchCurveCreateScript.</param>
		/// <returns>The string that represents the script for this circle. </returns>
		[AutoAnnotationGenerateScript]
		[AutoAnnotationName("CircleTool")]
		internal static string GenerateScriptCircle(IGenerateCurveScript generater)
		{
			// Only a circle result is scripted; the script records its centre in plane UV and its
			// radius.
			var circle = generater.Table.Values.First().Curve as ICircle;
			if (circle == null)
			{
				return null;
			}

			// The section plane is used unchecked, so a recorded circle needs an active sketch
			// plane.
			var plane = InteractionWindow.ActiveWindow.SectionPlane;

			StringBuilder sb = new StringBuilder();

			ParamUV centerParam = plane.ProjectPoint(circle.Origin).Param;
			sb.AppendLine(string.Format("origin = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(centerParam.U, centerParam.V))));
			sb.AppendLine(string.Format("result = SketchCircle.Create(origin, {0})", ScriptingHelper.GenerateCodeForLength(circle.Radius)));

			return sb.ToString();
		}

        /// <summary>
        /// Creates a circle on the specified plane.  When no plane is provided, it uses the current active sketch plane. 
        /// </summary>
        /// <param name="center">the center of the circle</param>
        /// <param name="radius">the radius of the circle</param>
        /// <param name="sketchPlane">the sketch plane</param>
        /// <returns>A SketchCurveResult object that contains the result of this command.</returns>
        [UserInterfaceAddInMethod(InteractionMode.Solid,
            InteractionMode.Solid,
            Geometry.DescriptionText.SketchCircleDescripiton,
            SketchCommandPlugin.SketchingDescripiton,
            CommandHintDefines.AddToGroup,
            CommandHintDefines.Length,
            Btn_Index = 4)]
		[AutoAnnotationGenerateScript("GenerateScriptCircle")]
		[AutoAnnotationMethod(ApiMethodType.Create)]
		[AutoAnnotationName("CircleTool")]
		public static SketchCurveResult Create(Point center, double radius, Geometry.Plane sketchPlane = null)
        {
            // Falls back first to the active section plane, then to a plane fitted through the
            // centre alone.
            if (sketchPlane == null)
			{
				sketchPlane = Plane.Wrap(InteractionWindow.ActiveWindow.SectionPlane);
			}

			if (sketchPlane == null)
			{
				sketchPlane = ScriptSketchHelper.SketchPlaneFromPoints(
					new List<Point>{center}
				);
			}

			// The centre must lie on the chosen plane, or the circle frame would not match it.
			if (!sketchPlane.ContainsPoint(center))
			{
                throw new ArgumentException(@"Parameter ""sketchPlane"" must contain point ""center""");
			}

            // The frame normal comes from the sketch plane so the circle lies in it.
            return Create(Circle.Create(Frame.Create(center, sketchPlane.Frame.DirZ), radius), sketchPlane);
		}

        /// <summary>
        /// Creates a circle on the specified plane. 
        /// </summary>
        /// <param name="center">the center of the circle</param>
        /// <param name="radius">the radius of the circle</param>
        /// <returns>A SketchCurveResult object that contains the result of this command.</returns>
        [AutoAnnotationMethod(ApiMethodType.Create)]
		[AutoAnnotationGenerateScript("GenerateScriptCircle")]
		[AutoAnnotationName("CircleTool")]
		public static SketchCurveResult Create(Point2D center, double radius)
        {
            var plane = InteractionWindow.ActiveWindow.SectionPlane;
			if (plane == null)
			{
				throw new ArgumentException(@"Must have an active sketch plane");
			}

			// The centre is evaluated on the active plane, so no containment check is needed.
			Point3D centerPoint = plane.Evaluate(new ParamUV(center.X, center.Y)).Point;

            var circle = new OblaLio.Geometry.Circle(centerPoint, plane.DirZ, radius);

            var table = new ModifiedCurveTable();
            table.Add(null, TrimmedCurve.Create(circle));

			var initializer = new SketchCurveModificationCommandInitializer(
				InteractionWindow.ActiveWindow.RootContext,
				SketchCommandType.SketchCircle,
				false, 
                table
				);
			var result = initializer.Execute();
			return new SketchCurveResult(result, initializer.CreatedOrModifiedCurves);
		}

        /// <summary>
        /// Creates a circle on the specified plane.  When no plane is provided, it uses the current active sketch plane. 
        /// </summary>
        /// <param name="circle">the circle</param>
        /// <param name="sketchPlane">the sketch plane</param>
        /// <returns>A SketchCurveResult object that contains the result of this command.</returns>
        [AutoAnnotationMethod(ApiMethodType.Create)]
		[AutoAnnotationGenerateScript("GenerateScriptCircle")]
		[AutoAnnotationName("CircleTool")]
		public static SketchCurveResult Create(Circle circle, Plane sketchPlane = null)
		{
		    // The view is set to the given plane, or to the circle's own plane when none is given,
		    // before the curve is added.
		    ViewHelper.SetViewMode(InteractionMode.Solid, sketchPlane ?? circle.Plane);

		    var table = new ModifiedCurveTable();
			table.Add(null, TrimmedCurve.Create(Circle.Unwrap("circle", circle)));

			var initializer = new SketchCurveModificationCommandInitializer(
				InteractionWindow.ActiveWindow.RootContext,
				SketchCommandType.SketchCircle,
				false, 
                table
				);
			var result = initializer.Execute();
			return new SketchCurveResult(result, initializer.CreatedOrModifiedCurves);
		}
	}
}
