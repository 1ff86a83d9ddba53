using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using SketchHelper = OblaLio.Api.V23.Scripting.Helpers.SketchHelper;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public partial class SketchCircle
    {
        /// <summary>
        /// Create a circle using three points.
        /// </summary>
        /// <param name="point1">The first point on the circle.</param>
        /// <param name="point2">The second point on the circle.</param>
        /// <param name="point3">The third point on the circle.</param>
        /// <returns>The results of the operation.</returns>
        [LocalizedParameter("point1", "ScriptPoint1")]
        [LocalizedParameter("point2", "ScriptPoint2")]
        [LocalizedParameter("point3", "ScriptPoint3")]
        public static SketchCurveResult Create3PointCircle(ISelection point1, ISelection point2, ISelection point3)
        {           
            // Each selection is wrapped in its own one-item list so that each point is resolved on
            // its own. The order of the three points is kept.
            Point pnt1 = GeometryHelper.GetPointFromSelection(new List<ISelection>() { point1 });
            Point pnt2 = GeometryHelper.GetPointFromSelection(new List<ISelection>() { point2 });
            Point pnt3 = GeometryHelper.GetPointFromSelection(new List<ISelection>() { point3 });
                       
            // The three 3D points go to the initializer in the order point1, point2, point3.
            // Unlike the 2D overload, this path does not start sketching mode itself.
            IList<Point3D> pointsList = new List<Point3D>();
            pointsList.Add(pnt1.RemoveWrapper());
            pointsList.Add(pnt2.RemoveWrapper());
            pointsList.Add(pnt3.RemoveWrapper());

            IInteractionContext context = InteractionWindow.ActiveWindow.RootContext;
            // The root context is passed both as the root and as the working context.
            ThreePointCircleCommandInitializer commandInitializer = new ThreePointCircleCommandInitializer(InteractionWindow.ActiveWindow.RootContext, context, pointsList);

            // The result pairs the success flag from Execute with the curves the command created
            // or changed.
            return new SketchCurveResult(commandInitializer.Execute(), commandInitializer.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Create a circle using three points.
        /// </summary>
        /// <param name="point1">The first point on the circle.</param>
        /// <param name="point2">The second point on the circle.</param>
        /// <param name="point3">The third point on the circle.</param>
        /// <returns>The results of the operation.</returns>
        [LocalizedParameter("point1", "ScriptPoint1")]
        [LocalizedParameter("point2", "ScriptPoint2")]
        [LocalizedParameter("point3", "ScriptPoint3")]
        public static SketchCurveResult Create3PointCircle(Point point1, Point point2, Point point3)
        {
            // These points are used as given. No sketch plane check is made here, and sketching
            // mode is not started.
            IList<Point3D> pointsList = new List<Point3D>();
            pointsList.Add(point1.RemoveWrapper());
            pointsList.Add(point2.RemoveWrapper());
            pointsList.Add(point3.RemoveWrapper());

            IInteractionContext context = InteractionWindow.ActiveWindow.RootContext;
            ThreePointCircleCommandInitializer commandInitializer = new ThreePointCircleCommandInitializer(InteractionWindow.ActiveWindow.RootContext, context, pointsList);

            return new SketchCurveResult(commandInitializer.Execute(), commandInitializer.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Create a circle using three points.
        /// </summary>
        /// <param name="point1">The first point on the circle.</param>
        /// <param name="point2">The second point on the circle.</param>
        /// <param name="point3">The third point on the circle.</param>
        /// <returns>The results of the operation.</returns>
        [LocalizedParameter("point1", "ScriptPoint1")]
        [LocalizedParameter("point2", "ScriptPoint2")]
        [LocalizedParameter("point3", "ScriptPoint3")]
        public static SketchCurveResult Create3PointCircle(Point2D point1, Point2D point2, Point2D point3)
        {
            // Without a plane the 2D coordinates cannot be turned into 3D points, so the method
            // throws before any sketch state changes.
            IPlane sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (sketchPlane == null)
                throw new ArgumentException("Must have an active sketch plane");

            //Check that an active sketch is open, if not create a new one (start sketch mode without this will turn into selection mode
            if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
                SketchHelper.StartConstraintSketching();

            // Each UV pair is evaluated on the active section plane. The three 3D points therefore
            // all lie on that plane.
            Point3D pnt1 = sketchPlane.Evaluate(new ParamUV(point1.X, point1.Y)).Point;
            Point3D pnt2 = sketchPlane.Evaluate(new ParamUV(point2.X, point2.Y)).Point;     
            Point3D pnt3 = sketchPlane.Evaluate(new ParamUV(point3.X, point3.Y)).Point;

            IList<Point3D> pointsList = new List<Point3D>();
            pointsList.Add(pnt1);
            pointsList.Add(pnt2);
            pointsList.Add(pnt3);

            IInteractionContext context = InteractionWindow.ActiveWindow.RootContext;
            ThreePointCircleCommandInitializer commandInitializer = new ThreePointCircleCommandInitializer(InteractionWindow.ActiveWindow.RootContext, context, pointsList);

            return new SketchCurveResult(commandInitializer.Execute(), commandInitializer.CreatedOrModifiedCurves);
        }
    }
}
