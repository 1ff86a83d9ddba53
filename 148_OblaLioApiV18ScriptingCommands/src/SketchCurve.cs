/*
 * Sketches arbitrary trimmed curves. Both overloads first call SketchPlaneFromPoints on
 * bounding-box corners with setView true, which moves the view onto the current sketch plane or a
 * fitted one. They then add the unwrapped curves under a null key to a ModifiedCurveTable and run
 * a Sketch-type SketchCurveModificationCommandInitializer. They return its Execute result and the
 * created curves.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V18.Scripting.Helpers;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Plane = OblaLio.Api.V18.Geometry.Plane;
using Point = OblaLio.Api.V18.Geometry.Point;
using Direction = OblaLio.Api.V18.Geometry.Direction;

namespace OblaLio.Api.V18.Scripting.Commands
{
	/// <summary>Sketching tools for creating and modifying general curves.</summary> 
	public class SketchCurve
	{
        /// <summary>Creates a sketch curve.</summary>
        /// <param name="curve">Trimmed curve to draw</param>
        public static SketchCurveResult Create(OblaLio.Api.V18.Geometry.ITrimmedCurve curve)
        {
            // The identity-matrix bounding box corners decide the plane, and this call is made for
            // the view change it causes, since the returned plane is not kept.
            ScriptSketchHelper.SketchPlaneFromPoints(curve.GetBoundingBox(OblaLio.Api.V18.Geometry.Matrix.Identity).Corners, true);

            ModifiedCurveTable table = new ModifiedCurveTable();
            table.Add(null, OblaLio.Api.V18.Geometry.TrimmedCurve.Unwrap("curve", curve));
            SketchCurveModificationCommandInitializer initializer = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, SketchCommandType.Sketch, false, table);
            return new SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }

        /// <summary>Creates sketch curves.</summary>
        /// <param name="curves">Collection of trimmed curves</param>
        public static SketchCurveResult Create(ICollection<OblaLio.Api.V18.Geometry.ITrimmedCurve> curves)
        {
            // A null or empty collection is rejected before First is called on it below.
            if (curves == null || curves.Count == 0)
                throw new System.ArgumentException($"Parameter \"{nameof(curves)}\" must contain at least on curve.");

            // Only the first curve's bounding box picks the plane and view, so the other curves
            // have no say in which plane is shown.
            ScriptSketchHelper.SketchPlaneFromPoints(curves.First().GetBoundingBox(OblaLio.Api.V18.Geometry.Matrix.Identity).Corners, true);

            ModifiedCurveTable table = new ModifiedCurveTable();
            // Every curve is added under the same null key, so all of them go through a single
            // sketch command.
            table.AddRange(null, OblaLio.Api.V18.Geometry.TrimmedCurve.Unwrap("curve", curves));
            SketchCurveModificationCommandInitializer initializer = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, SketchCommandType.Sketch, false, table);
            return new SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }
	}
}
