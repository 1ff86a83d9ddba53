/*
 * Creates polygon sketch curves in the active window's section plane, in two ways. The first
 * Create passes a start vertex and an end vertex, given as 3D points, to a polygon command
 * together with the sketching plane's normal. The second builds the polygon geometry directly from
 * a UV origin, two UV directions, an internal radius and a side count. It optionally trims that
 * polygon and runs a generic sketch curve modification command. Both require a section plane, and
 * both start constraint sketching when no datum is active.
 */
using System;
using OblaLio.Scripting;
using OblaLio.Api.V23.Scripting.Helpers;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class SketchPolygon
    {
		/// <summary>
		/// The private constructor keeps the class from being instantiated, so it is used only
		/// through its static methods.
		/// </summary>
		private SketchPolygon()
        {
        }

        [LocalizedParameter("startVertex", "ScriptStartVertex")]
        [LocalizedParameter("endVertex", "ScriptEndVertex")]
        [LocalizedParameter("useInternalRadius", "ScriptUseInternalRadius")]
        [IntValidation("numPolygonSides", int.MinValue, int.MaxValue, true, "ScriptNumPolygonSides", null)]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.SketchCurveResult Create(OblaLio.Api.V23.Geometry.Point startVertex, OblaLio.Api.V23.Geometry.Point endVertex, bool useInternalRadius, int numPolygonSides)
        {
			if (OblaLio.UserInterface.InteractionWindow.ActiveWindow.SectionPlane == null)
                throw new ArgumentException("Must have an active sketch plane");

			if (OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
                global::OblaLio.Api.V23.Scripting.Helpers.SketchHelper.StartConstraintSketching();
            bool wasSuccessful = false;

			var interactionContext = OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IInteractionContext>();
            // The vertices are copied component by component into core points, and the active
            // context's sketching plane supplies the DirZ normal for the polygon.
            var initializer = new OblaLio.Commands.CreatePolygonCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, interactionContext, new OblaLio.Geometry.Point3D(startVertex.X, startVertex.Y, startVertex.Z), new OblaLio.Geometry.Point3D(endVertex.X, endVertex.Y, endVertex.Z), useInternalRadius, 2, numPolygonSides, interactionContext.SketchingPlane.DirZ);
            wasSuccessful = initializer.Execute();
            var createdCurves = initializer.CreatedOrModifiedCurves;
            // Success needs both a true Execute result and a non-null curve collection.
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.SketchCurveResult(wasSuccessful && createdCurves != null, createdCurves);
        }

        [LocalizedParameter("dirX", "ScriptDirX")]
        [LocalizedParameter("dirY", "ScriptDirY")]
        [LocalizedParameter("origin", "ScriptOrigin")]
        [IntValidation("numPolygonSides", int.MinValue, int.MaxValue, true, "ScriptNumPolygonSides", null)]
        [ValueParameter("internalRadius", OblaLio.ScriptValueType.Length, Double.MinValue, Double.MaxValue, true, "ScriptInternalRadius", null)]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.SketchCurveResult Create(Point2D origin, OblaLio.Api.V23.Geometry.DirectionUV dirX, OblaLio.Api.V23.Geometry.DirectionUV dirY, double internalRadius, int numPolygonSides, OblaLio.Api.V23.Scripting.Commands.CommandOptions.SketchPolygonOptions options = null)
        {
			var plane = OblaLio.UserInterface.InteractionWindow.ActiveWindow.SectionPlane;
            if (plane == null)
                throw new ArgumentException("Must have an active sketch plane");

			if (OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
                global::OblaLio.Api.V23.Scripting.Helpers.SketchHelper.StartConstraintSketching();

            // Each UV direction is evaluated as a plane point, and that point's offset from the
            // plane origin becomes the direction.
            var point = plane.Evaluate(new OblaLio.Geometry.ParamUV(origin.X, origin.Y)).Point;
            // For example, if Evaluate(0, 0) is (5, 0, 0) and Evaluate(dirX) is (6, 0, 0), the X
            // direction becomes (1, 0, 0).
            var planeOrigin = plane.Evaluate(new OblaLio.Geometry.ParamUV(0, 0)).Point;
            var dx = plane.Evaluate(new OblaLio.Geometry.ParamUV(dirX.U, dirX.V)).Point;
            var dy = plane.Evaluate(new OblaLio.Geometry.ParamUV(dirY.U, dirY.V)).Point;
            var dirXNomCore = new OblaLio.Geometry.Direction(dx.X - planeOrigin.X, dx.Y - planeOrigin.Y, dx.Z - planeOrigin.Z);
            var dirYNomCore = new OblaLio.Geometry.Direction(dy.X - planeOrigin.X, dy.Y - planeOrigin.Y, dy.Z - planeOrigin.Z);
            // This empty table is always replaced by one of the two branches below.
            OblaLio.Sketch.ModifiedCurveTable modifiedCurveTable = new OblaLio.Sketch.ModifiedCurveTable();
            // With options, the polygon is trimmed to the interval from StartParam to EndParam;
            // without them, it is created with no explicit interval.
            if (options != null)
                modifiedCurveTable = new OblaLio.Sketch.ModifiedCurveTable { { null, OblaLio.Geometry.TrimmedCurve.Create(new OblaLio.Geometry.Polygon(point, dirXNomCore, dirYNomCore, internalRadius, numPolygonSides), new OblaLio.Geometry.Interval(options.StartParam, options.EndParam))} };
            else
                modifiedCurveTable = new OblaLio.Sketch.ModifiedCurveTable { { null, OblaLio.Geometry.TrimmedCurve.Create(new OblaLio.Geometry.Polygon(point, dirXNomCore, dirYNomCore, internalRadius, numPolygonSides))} };

            // As in SketchPoint.Create, the command is built on the root context, and its Execute
            // result and created curves form the returned result.
            var initializer = new OblaLio.Commands.SketchCurveModificationCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, OblaLio.Commands.SketchCommandType.Polygon, false, modifiedCurveTable);

            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }
    }
}
