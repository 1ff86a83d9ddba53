/*
 * Pulls selected sketch curve points, as a script command. Execute moves them by a distance, using
 * the linear and reversed options. UpTo extends them to a single target taken from a second
 * selection. Both read their validation attributes through reflection, validate, cast every
 * evaluation to ICurvePoint and run a PullCurvePointCommandInitializer on the active window's root
 * context. The results are wrapped with the command info, which is a temporary one when the caller
 * passes none.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Commands = OblaLio.Commands;
using ICurvePoint = OblaLio.Sketch.ICurvePoint;
using DirectionFactory = OblaLio.Api.V18.Geometry.Direction;
using Line = OblaLio.Api.V18.Geometry.Line;

namespace OblaLio.Api.V18.Scripting.Commands {
    using Session = OblaLio.UserInterface.Session;
    public class PullCurvePoint {
        /// <summary>
        /// The private constructor keeps the class from being instantiated, so only its static
        /// methods are used.
        /// </summary>
        PullCurvePoint() {
        }

        [SelectionValidationAttribute("PullCurvePoint", "selectObject", "Select CurvePoints to extrude", SelectionType.CurvePoint, 0, default(ValidationComparer), "The PullCurvePoint command must include a CurvePoint selection")]
        public static PullCurvePointCommandResult Execute(ISelection selectObject, double distance, PullCurvePointOptions options, ICommandInfo info = null)
        {
            var filters = ((MethodBase)MethodInfo.GetCurrentMethod()).GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            ICollection<IEvaluation> selectObjections = SelectionValidation.SelectionValid(filters, selectObject);
            // As in the other commands, the as cast applies only to the temporary info, and a
            // caller-supplied info is kept.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            List<ICurvePoint> curvePoints =new List<ICurvePoint>();

            // Each validated evaluation is cast and added in order, so the list matches the
            // validated selection one to one.
            foreach (var curvepoint in selectObjections)
            {
                ICurvePoint x = curvepoint as ICurvePoint;
                curvePoints.Add(x);
            }

            bool? isLinear = false;


            
                // isLinear is true only when the distance is positive and Linear is set. For
                // example, 2.0 with Linear gives true, while 0 or -2.0 with Linear gives false.
                isLinear = false;
                if (distance > 0 && options.Linear)
                    isLinear = true;
            

            // The initializer receives both the raw options.Linear flag and the derived isLinear
            // value.
            PullCurvePointCommandInitializer initializer = new PullCurvePointCommandInitializer(
                curvePoints,
                distance,
                options.Linear,
                options.Reversed,
                InteractionWindow.ActiveWindow,
                InteractionWindow.ActiveWindow.RootContext,info, true, isLinear);

            var curvePointResults = initializer.Execute();
            
            return new PullCurvePointCommandResult(curvePointResults, info);
        }

        [SelectionValidationAttribute("PullCurvePoint", "selectObject", "Select CurvePoints to extrude", SelectionType.CurvePoint, 0, default(ValidationComparer), "The PullCurvePoint command must include a CurvePoint selection")]
        [SelectionValidationAttribute("PullCurvePoint", "pullUpTo", "Select a single Datum, Face, Edge, Curve or Point at which to terminate the extrusion", SelectionType.Datum|SelectionType.Face|SelectionType.Edge|SelectionType.Curve|SelectionType.Point, 0, default(ValidationComparer), "The PullCurvePoint command must include a face, edge, curve or point pullUpTo selection")]
        public static PullCurvePointCommandResult UpTo(ISelection selectObject, ISelection pullUpTo, ICommandInfo info = null)
        {
            var filters = ((MethodBase)MethodInfo.GetCurrentMethod()).GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            // The parameter name passed to SelectionValid selects which of the two attributes
            // applies, so each selection is checked against its own type filter.
            ICollection<IEvaluation> selectObjections = SelectionValidation.SelectionValid(filters, selectObject, nameof(selectObject));
            ICollection<IEvaluation> uptoValidation = SelectionValidation.SelectionValid(filters, pullUpTo, nameof(pullUpTo));
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            List<ICurvePoint> curvePoints = new List<ICurvePoint>();

            foreach (var curvepoint in selectObjections)
            {
                ICurvePoint x = curvepoint as ICurvePoint;
                curvePoints.Add(x);
            }

            // Only the first validated evaluation of pullUpTo is used as the target, and null
            // fills the slot that Execute fills with isLinear.
            PullCurvePointCommandInitializer initializer = new PullCurvePointCommandInitializer(
                curvePoints,
                uptoValidation.First(),
                InteractionWindow.ActiveWindow,
                InteractionWindow.ActiveWindow.RootContext, info, true, null);
                
            var curvePointResults = initializer.Execute();
            return new PullCurvePointCommandResult(curvePointResults, info);
        }
    }
}
