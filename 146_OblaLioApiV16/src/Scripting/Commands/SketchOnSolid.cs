/*
 * Sketches a curve across a body from picked points. Each PointDesignObjectPair ties a point to
 * the design object it lies on. SketchOnSolid.Create fits a cubic spline through the points in
 * list order and hands the spline, the pairs and the target body to a
 * SketchOnSolidCommandInitializer on the active window.
 */
namespace OblaLio.Api.V16.Scripting.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Api.V16.Scripting.Selection;
    using OblaLio.Commands;

    public class PointDesignObjectPair
    {
        public Geometry.Point Point { get; set; }
        public IDocObject Object { get; set; }

        public PointDesignObjectPair(Geometry.Point point, IDocObject @object)
        {
            Point = point;
            Object = @object;
        }

        /// <summary>
        /// Takes the first item of the selection as the object and throws when the selection is
        /// null or empty. Any further items are ignored.
        /// </summary>
        public PointDesignObjectPair(Geometry.Point point, ISelection @object)
        {
            if (@object == null)
                throw new ArgumentException("Parameter \"@object\" must contain a single design object.");
            Object = @object.Items.FirstOrDefault();
            if (Object == null)
                throw new ArgumentException("Parameter \"@object\" must contain a single design object.");
            Point = point;
        }
    }

    public class SketchOnSolid
    {
        public static Commands.CommandResults.SketchCurveResult Create(ICollection<PointDesignObjectPair> pairs, ISelection solid = null, CommandOptions.SketchOnSolidOptions options = null)
        {
            // Without a solid argument, the body is the parent of the first pair's object, so
            // pairs must not be empty. With a solid, the first evaluation of the selection is
            // used. Either way the body must be a nominal body or the call throws.
            var nominalBody =
                solid == null
                    ? pairs.First().Object.Unwrap("object").Parent as INominalBody
                    : SelectionMethods.GetEvaluations(solid).FirstOrDefault() as INominalBody;
            if (nominalBody == null)
                throw new ArgumentException("Unable to find body to sketch on, try defining the \"solid\" parameter.");

            options = options ?? new CommandOptions.SketchOnSolidOptions();

            var points = (from pair in pairs select new KeyValuePair<OblaLio.Geometry.Point3D, IEvaluation>(pair.Point.Unwrap("point"), pair.Object.Unwrap("object"))).ToList();
            var curve = OblaLio.Modeler.SplineCurve.InterpolateCubic((from pair in points select pair.Key).ToList(), isPeriodic: options.IsPeriodic);
            // A null spline returns an unsuccessful result with no curves instead of throwing.
            if (curve == null)
            {
                return new Commands.CommandResults.SketchCurveResult(false, null);
            }

            var initializer = new SketchOnSolidCommandInitializer(Window.Unwrap("Window", Window.ActiveWindow), OblaLio.Geometry.TrimmedCurve.Create(curve), points, nominalBody, options.IsPeriodic);

            initializer.Execute();

            return new Commands.CommandResults.SketchCurveResult(true, initializer.CreateCurves);
        }
    }
}
