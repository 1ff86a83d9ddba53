/*
 * Trims two sketch curves so they meet at a corner, taking either two curves with a parameter on
 * each or two point selections. The selection overload checks that each input is a SelectionPoint
 * carrying exactly one parameter, reads the curve and parameter from it, wraps the curve and
 * passes it to the curve overload. That overload pairs each curve with a parameter point on its
 * trimmed curve and runs a trim-corner command in the active window, returning the curves it
 * created or modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Point=OblaLio.Api.V23.Geometry.Point;
using SelectionPoint = OblaLio.Api.V23.Scripting.Selection.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class SketchCorner
    {
        private SketchCorner()
        {
        }

        /// <summary>
        /// Unwraps both design curves into sketch curves, builds the command from the active
        /// window's root context and its active interaction context, and runs it once.
        /// </summary>
        [ValueParameter("paramOne", ScriptValueType.Real, double.MinValue, double.MaxValue, true, "ScriptParamOne")]
        [ValueParameter("paramTwo", ScriptValueType.Real, double.MinValue, double.MaxValue, true, "ScriptParamTwo")]
        [LocalizedParameter("curveTwo", "ScriptCurveTwo")]
        [LocalizedParameter("curveOne", "ScriptCurveOne")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static SketchCurveResult Create(IDesignCurve curveOne, double paramOne, IDesignCurve curveTwo,
                                               double paramTwo, SketchCornerOptions options = null)
        {
            bool result = false;
            ISketchCurve curve1 = DesignCurveGeneral.Unwrap("curve1", curveOne);
            ISketchCurve curve2 = DesignCurveGeneral.Unwrap("curve2", curveTwo);
            // Each pair joins the curve, acting as the evaluation, with the point at the given
            // parameter on its trimmed curve; the command receives the two pairs in curveOne,
            // curveTwo order.
            Pair<IEvaluation, ParamPoint> pair1 = new Pair<IEvaluation, ParamPoint>(curve1,
                                                                                                  new ParamPoint(curve1.TrimmedCurve, paramOne));
            Pair<IEvaluation, ParamPoint> pair2 = new Pair<IEvaluation, ParamPoint>(curve2,
                                                                                                  new ParamPoint(curve2.TrimmedCurve, paramTwo));
            // A null options argument falls back to a new SketchCornerOptions, so TrimOneSide
            // below takes that type's default value.
            if(options == null)
            {
                options = new SketchCornerOptions();
            }

            TrimCornerCommandInitializer tci = new TrimCornerCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                                                InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), pair1,
                                                                                pair2, 
                                                                                options.TrimOneSide);
            result = tci.Execute();
            ICollection<ISketchCurve> createdCurves = tci.CreatedOrModifiedCurves;
            // Success needs both a true result from Execute and a non-null curve collection; a
            // command that reports success but yields no collection is still returned as a
            // failure.
            return new SketchCurveResult(result && createdCurves != null, createdCurves); 
        }

        /// <summary>
        /// Accepts two selections instead of curve and parameter values and forwards them to the
        /// overload above once both have been validated.
        /// </summary>
        [SelectionValidationAttribute2("TrimCorner", "curveOne", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null,
                              "ScriptSelectionError")]
        [SelectionValidationAttribute2("TrimCorner", "curveTwo", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSecondarySelection",
                      null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static SketchCurveResult Create(OblaLio.Api.V23.Scripting.Selection.ISelection curveOne, OblaLio.Api.V23.Scripting.Selection.ISelection curveTwo,
                                               SketchCornerOptions options = null)
        {
            SelectionPoint point1 = curveOne as SelectionPoint;
            if (point1 == null)
            {
                throw new ArgumentException("Input selection is not a valid one");
            }
            ISketchCurve curve1 = ScriptSketchHelper.GetSketchCurveFromSelection(point1);
            double?[] parameters1 = point1.GetParams();
            // Exactly one parameter is required; a null array or any other count raises
            // ArgumentException before the second selection is examined.
            if (parameters1 == null || parameters1.Length != 1)
            {
                throw new ArgumentException("Input parameter is not a valid one");
            }
            SelectionPoint point2 = curveTwo as SelectionPoint;
            if (point2 == null)
            {
                throw new ArgumentException("Input selection is not a valid one");
            }
            ISketchCurve curve2 = ScriptSketchHelper.GetSketchCurveFromSelection(point2);
            double?[] parameters2 = point2.GetParams();
            if (parameters2 == null || parameters2.Length != 1)
            {
                throw new ArgumentException("Input parameter is not a valid one");
            }
            // GetValueOrDefault turns a null single entry into 0, so a selection whose only
            // parameter is null trims at parameter 0.
            return Create(DesignCurveGeneral.Wrap(curve1), parameters1.GetFirstMember().GetValueOrDefault(), DesignCurveGeneral.Wrap(curve2),
                          parameters2.GetFirstMember().GetValueOrDefault(), options);
        }
    }
}
