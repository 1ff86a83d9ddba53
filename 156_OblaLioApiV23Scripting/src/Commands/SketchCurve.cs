/*
 * Creates sketch curves from one trimmed curve or from a collection of them. Each overload first
 * derives a sketch plane from a bounding box. It then puts the unwrapped curves into a
 * modified-curve table under a null key and runs a create-type sketch modification command in the
 * active window's root context. The result reports whether Execute succeeded, together with the
 * curves it created or modified.
 */
using System.Collections.Generic;
using NotNull = JetBrains.Annotations.NotNullAttribute;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.Api.V23.Scripting.Helpers;
using System.Linq;
using System;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Api.V23.Geometry;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class SketchCurve
    {
        #region Public Methods
        /// <summary>Creates a sketch curve from a <see cref="Geometry.ITrimmedCurve"/> curve.</summary>
        /// <param name="curve">The curve to create.</param>        
        [LocalizedParameter("curve", "ScriptCurve")]
        public static SketchCurveResult Create([NotNull]Geometry.ITrimmedCurve curve)
        {
            // The plane is derived from the corners of the curve's bounding box taken in world
            // coordinates through the identity matrix.
            ScriptSketchHelper.SketchPlaneFromPoints(curve.GetBoundingBox(Matrix.Identity).Corners, true);
            var modifiedCurves = new ModifiedCurveTable();
            // The null key is the same one the circle commands name selectAll.
            modifiedCurves.Add(
                null,
                curve.Unwrap("curve"));

            // The false argument is the carryOverConstraints flag, which the circle commands also
            // pass as false.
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

        /// <summary>Creates one or more sketch curves from a collection of <see cref="Geometry.ITrimmedCurve"/> curves.</summary>
        /// <param name="curves">The curves to create.</param>        
        [LocalizedParameter("curve", "ScriptCurve")]
        public static SketchCurveResult Create(
            [NotNull]ICollection<Geometry.ITrimmedCurve> curves)
        {
            // [NotNull] is only an annotation, so this check still rejects null or empty input
            // before any plane or sketch state changes.
            if (curves == null || curves.Count == 0)
                throw new ArgumentException("Parameter \"curves\" must contain at least on curve.");

            // Only the first curve's bounding box decides the plane; later curves in the
            // collection do not affect it.
            ScriptSketchHelper.SketchPlaneFromPoints(curves.First().GetBoundingBox(Matrix.Identity).Corners, true);
            var modifiedCurves = new ModifiedCurveTable();
            modifiedCurves.AddRange(
                null,
                curves.Unwrap("curve"));

            var commandInitializer = new SketchCurveModificationCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext,
                SketchCommandType.Create,
                false,
                modifiedCurves,
                null);

            // C# evaluates arguments left to right, so Execute runs before CreatedOrModifiedCurves
            // is read, and that list then reflects the executed command.
            return new SketchCurveResult(
                commandInitializer.Execute(),
                commandInitializer.CreatedOrModifiedCurves);
        }
        #endregion
    }
}
