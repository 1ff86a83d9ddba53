using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;
using System;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Commands.Script;
using Accuracy = OblaLio.Geometry.Accuracy;
using SketchHelper = OblaLio.Api.V23.Scripting.Helpers.SketchHelper;
using Plane = OblaLio.Api.V23.Geometry.Plane;
using Frame = OblaLio.Api.V23.Geometry.Frame;
using Circle = OblaLio.Api.V23.Geometry.Circle;
using TrimmedCurve = OblaLio.Geometry.TrimmedCurve;
using Interval = OblaLio.Geometry.Interval;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Contains methods for creating circles.
    /// </summary>
    public partial class SketchCircle
    {
        #region Public Methods
        /// <summary>
        /// Creates a circle based on a center point and a radius.
        /// </summary>
        /// <param name="center">The point for the center of the circle.</param>
        /// <param name="radius">The radius of the circle.</param>
        /// <param name="sketchPlane">
        /// The plane in which the circle is created.
        /// <para>When this parameter is null, the active sketch plane is used, or a plane is derived from <paramref name="center"/>.</para>
        /// </param>
        /// <returns>The results of the operation.</returns>
        /// <exception cref="T:System.ArgumentException">
        /// <paramref name="sketchPlane"/> does not contain <paramref name="center"/>.
        /// </exception>
        [LocalizedParameter("center", "ScriptCenter")]
        [LocalizedParameter("sketchPlane", "ScriptSketchPlane")]
        [ValueParameter("radius", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptRadius")]
        public static SketchCurveResult Create(
            Point center,
            double radius,
            Plane sketchPlane = null)
        {
            // A radius within tolerance of zero gives a failed result and no curve. A negative
            // radius is not rejected here.
            if (Accuracy.EqualDoubles(radius, 0))
                return new SketchCurveResult(false);

            // The plane is chosen in a fixed order: the argument first, then the active section
            // plane, and only if both are null, a plane derived from the center.
            if (sketchPlane == null)
                sketchPlane = Plane.Wrap(InteractionWindow.ActiveWindow.SectionPlane);

            //Calculate the Plane to be sketched on if not on a sketch plane
            if (sketchPlane == null)
                sketchPlane = ScriptSketchHelper.SketchPlaneFromPoints(new List<Point> { center }, false);

            //Check that an active sketch is open, if not create a new one (start sketch mode without this will turn into selection mode
            if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
                SketchHelper.StartConstraintSketching();

            // This check runs after sketching may already have started, so a failed check can
            // leave sketch mode on.
            if (!sketchPlane.ContainsPoint(center))
                throw new ArgumentException("Parameter \"sketchPlane\" must contain point \"center\"");

            // A null key in the table means the circle is a new curve rather than a change to an
            // existing one.
            const ISketchCurve selectAll = null;
            const bool carryOverConstraints = false;
            var modifiedCurves = new ModifiedCurveTable();
            modifiedCurves.Add(
                selectAll,
                TrimmedCurve.Create(Circle.Create(Frame.Create(center, sketchPlane.Frame.DirZ), radius).RemoveWrapper()));

            var commandInitializer = new SketchCurveModificationCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext,
                SketchCommandType.Create,
                carryOverConstraints,
                modifiedCurves,
                null);

            return new SketchCurveResult(
                commandInitializer.Execute(),
                commandInitializer.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Creates a circle based on a 2D center point and a radius.
        /// </summary>
        /// <param name="center">The 2D point for the center of the circle.</param>
        /// <param name="radius">The radius of the circle.</param>
        /// <returns>The results of the operation.</returns>
        [LocalizedParameter("center", "ScriptCenter")]
        [ValueParameter("radius", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptRadius")]
        public static SketchCurveResult Create(
            Point2D center,
            double radius)
        {
            if (Accuracy.EqualDoubles(radius, 0))
                return new SketchCurveResult(false);

            // Unlike the 3D overload, no plane is derived here. A 2D center requires an active
            // section plane.
            if (InteractionWindow.ActiveWindow.SectionPlane == null)
                throw new ArgumentException("Must have an active sketch plane");

            //Check that an active sketch is open, if not create a new one (start sketch mode without this will turn into selection mode
            if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
                SketchHelper.StartConstraintSketching();

            var sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            // This is the circle's center, found by evaluating the UV pair on the plane, even
            // though the variable is named as a radius point.
            var radiusPoint = sketchPlane.Evaluate(new ParamUV(center.X, center.Y)).Point;

            var modifiedCurves = new ModifiedCurveTable();
            modifiedCurves.Add(null, TrimmedCurve.Create(new OblaLio.Geometry.Circle(radiusPoint, sketchPlane.DirZ, radius)));

            var commandInitializer = new SketchCurveModificationCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext,
                SketchCommandType.Create,
                false,
                modifiedCurves,
                null);

            return new SketchCurveResult(
                commandInitializer.Execute(),
                commandInitializer.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Creates a circle based on a center point, a radius, and creation options
        /// </summary>
        /// <param name="center">The point for the center of the circle.</param>
        /// <param name="options">The options to use when creating the circle.</param>
        /// <param name="radius">The radius of the circle.</param>
        /// <param name="sketchPlane">The plane to use when creating the circle.</param>
        /// <returns>The results of the operation.</returns>
        [LocalizedParameter("center", "ScriptCenter")]
        [LocalizedParameter("options", "ScriptOptions")]
        [LocalizedParameter("sketchPlane", "ScriptSketchPlane")]
        [ValueParameter("radius", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptRadius")]
        public static SketchCurveResult Create(
            Point center,
            SketchCircleOptions options,
            double radius,
            Plane sketchPlane = null)
        {
            if (Accuracy.EqualDoubles(radius, 0))
                return new SketchCurveResult(false);

            //Getting the plane from the active window if none is given
            if (sketchPlane == null)
                sketchPlane = Plane.Wrap(InteractionWindow.ActiveWindow.SectionPlane);

            // This overload does not derive a plane from the center. It throws when neither an
            // argument nor a section plane is given.
            if (sketchPlane == null)
                throw new ArgumentException("Must have an active sketch plane");

            //Check that an active sketch is open, if not create a new one (start sketch mode without this will turn into selection mode
            if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
                SketchHelper.StartConstraintSketching();

            // When options are null, default options are used, so their start and end parameters
            // set the arc bounds.
            if (options == null)
                options = new SketchCircleOptions();

            const ISketchCurve selectAll = null;
            const bool carryOverConstraints = false;
            var modifiedCurves = new ModifiedCurveTable();
            modifiedCurves.Add(
                selectAll,
                TrimmedCurve.Create(
                    new OblaLio.Geometry.Circle(
                        center.RemoveWrapper(),
                        sketchPlane.RemoveWrapper().DirX,
                        sketchPlane.RemoveWrapper().DirY,
                        radius),
                    new Interval(options.StartParam, options.EndParam)));

            var commandInitializer = new SketchCurveModificationCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext,
                SketchCommandType.Create,
                carryOverConstraints,
                modifiedCurves,
                null);

            return new SketchCurveResult(
                commandInitializer.Execute(),
                commandInitializer.CreatedOrModifiedCurves);
        }


        /// <summary>
        /// Adds a circle to the sketch based on an existing <see cref= "Circle" /> object.
        /// </summary>
        /// <param name="circle">The <see cref="Circle" /> to add.</param>
        /// <param name="sketchPlane">The 3D plane used for sketching. 
        /// <para>
        /// When this parameter is null, the plane of <paramref name="circle"/> is used.
        /// </para>
        /// </param>
        /// <returns>The results of the operation.</returns>
        [LocalizedParameter("circle", "ScriptCircle")]
        [LocalizedParameter("sketchPlane", "ScriptSketchPlane")]
        public static SketchCurveResult Create(Circle circle, Plane sketchPlane = null)
        {
            //Change to sketching mode so geometry will go into the sketch.
            ViewHelper.SetViewMode(InteractionMode.Sketch, sketchPlane ?? circle.Plane);

            const ISketchCurve selectAll = null;
            const bool carryOverConstraints = false;

            var modifiedCurves = new ModifiedCurveTable();
            modifiedCurves.Add(selectAll, TrimmedCurve.Create(circle.Unwrap("circle")));

            var commandInitializer = new SketchCurveModificationCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext,
                SketchCommandType.Create,
                carryOverConstraints,
                modifiedCurves,
                null);

            return new SketchCurveResult(
                commandInitializer.Execute(),
                commandInitializer.CreatedOrModifiedCurves);
        }

        #endregion

    }
}
