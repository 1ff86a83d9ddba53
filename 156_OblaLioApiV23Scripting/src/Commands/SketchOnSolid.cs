/*
 * Sketches a curve onto a solid body through a list of point-object pairs. The target body comes
 * from the solid selection, or else from the parent of the first pair's object. A cubic spline is
 * interpolated through the pair points. A sketch-on-solid command then receives the trimmed
 * spline, the pairs and the body. The result reports failure with no curves when no spline can be
 * built.
 */
using System;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using System.Collections.Generic;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Helpers;
using geo = OblaLio.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class SketchOnSolid
    {
		[SelectionValidationAttribute2("SketchOnSolid", "solid", SelectionType.All, 0, default(ValidationComparer), "ScriptVertexSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        [LocalizedParameter("pairs", "ScriptPairs")]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.SketchCurveResult Create(ICollection<PointDesignObjectPair> pairs, Selection.ISelection solid = null, OblaLio.Api.V23.Scripting.Commands.CommandOptions.SketchOnSolidOptions options = null)
        {
			INominalBody actualSolid;
			// With no solid given, pairs must be non-empty, because First throws on an empty
			// collection, and the first object's parent must be a body.
			if (solid == null)
                actualSolid = DocObjectGeneral.Unwrap("object", pairs.First().Object).Parent as INominalBody;
			else
                actualSolid = Selection.SelectionMethods.GetEvaluations(solid).FirstOrDefault() as INominalBody;

            if (actualSolid == null)
                throw new ArgumentException("Unable to find body to sketch on, try defining the \"solid\" parameter.");

            if (options == null)
                options = new CommandOptions.SketchOnSolidOptions();
            var projPairsimple = pairs.Select(pair => new KeyValuePair<geo.Point3D, IEvaluation>(OblaLio.Api.V23.Geometry.Point.Unwrap("point", pair.Point), DocObjectGeneral.Unwrap("object", pair.Object))).ToList();

            // Only the point keys feed the spline; the paired objects go to the command unchanged.
            var projCurve = OblaLio.Modeler.SplineCurve.InterpolateCubic(projPairsimple.Select(pair => pair.Key).ToList(), null, null, options.IsPeriodic);
            if (projCurve == null)
                return new CommandResults.SketchCurveResult(false, null);
			var command = new OblaLio.Commands.SketchOnSolidCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, geo.TrimmedCurve.Create(projCurve), projPairsimple, actualSolid, options.IsPeriodic);
            command.Execute();
            return new CommandResults.SketchCurveResult(true, command.CreateCurves);
        }
    }
}
