using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Helpers;
using OblaLio.Api.V17.Scripting.Internal.ScriptGeneration;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using ITrimmedCurve = OblaLio.Api.V17.Geometry.ITrimmedCurve;
using TrimmedCurve = OblaLio.Api.V17.Geometry.TrimmedCurve;
using Matrix = OblaLio.Api.V17.Geometry.Matrix;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Creates sketch Curves. A sketch curve is a curve defined on an arbitrary sketching plane. Use
    /// OneSketchOperation to create sketching and model objects in a single operation.
    /// </summary>
    public class SketchCurve
    {
        #region Private methods

        #endregion

        #region Public methods
        /// <summary>
        /// Creates a trimmed curve on the target sketch plane <para>This member
        /// was added in version 17.0.</para>
        /// </summary>
        /// <param name="curve">A trimmed curve object describing a sketch curve. Place it relative to the global
        /// frame.
        /// </param>
        public static SketchCurveResult Create(ITrimmedCurve curve) 
        {
            // Picks or fits a sketch plane through the curve's bounding box corners and switches
            // the view to sketch mode. The returned plane is not used here.
            ScriptSketchHelper.SketchPlaneFromPoints(curve.GetBoundingBox(Matrix.Identity).Corners);
            ModifiedCurveTable curveTable = new ModifiedCurveTable();
            // Added under a null key, so the command treats it as a new curve rather than a change
            // to an existing one.
            curveTable.Add(null, TrimmedCurve.Unwrap("curve", curve));
            SketchCurveModificationCommandInitializer creator = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, SketchCommandType.AutomaticFillet, false, curveTable);
            return new SketchCurveResult(creator.Execute(), creator.CreatedOrModifiedCurves);

        }

        /// <summary>
        /// Creates trimmed curves on the target sketch plane <para>This member
        /// was added in version 17.0.</para>
        /// </summary>
        /// <param name="curves">Specify a collection of one or more trimmed curve objects describing sketch curves. Place them relative to
        /// the global frame.
        /// </param>
        public static SketchCurveResult Create(ICollection<ITrimmedCurve> curves) 
        {
            // A null or empty collection is rejected before any view change takes place.
            if (curves == null || curves.Count == 0)
            {
                throw new System.ArgumentException("Parameter \"curves\" must contain at least on curve.");
            }
            // Only the first curve's bounding box chooses the sketch plane. The other curves are
            // not checked against it.
            ScriptSketchHelper.SketchPlaneFromPoints(curves.First().GetBoundingBox(Matrix.Identity).Corners);

            ModifiedCurveTable curveTable = new ModifiedCurveTable();
            curveTable.AddRange(null, TrimmedCurve.Unwrap("curve", curves));
            SketchCurveModificationCommandInitializer creator = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, SketchCommandType.AutomaticFillet, false, curveTable);
            return new SketchCurveResult(creator.Execute(), creator.CreatedOrModifiedCurves);
        }
        #endregion
    }
}
