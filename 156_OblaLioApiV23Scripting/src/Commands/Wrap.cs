/*
 * Runs a wrap as a script command: the target body and the faces, curves or edges to wrap are
 * checked against the method's own selection attributes, a WrapCommand is built on the active
 * window, Extrude and Imprint are copied from the options when given, and the command is executed
 * through the current session. A ScriptObjectTracker made on the window's document before
 * execution supplies the added, modified and deleted objects afterwards, which go into the
 * caller's command info or a new TempCommandInfo. The second overload also passes points,
 * directions and a base plane from WrapDirections.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Commands.ScriptObject.V1;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class Wrap
    {
        [SelectionValidationAttribute2("Wrap", "selectObject", SelectionType.Body, 1, ValidationComparer.Equal, "ScriptSelection", null, "ScriptBodySelectionError")]
        [SelectionValidationAttribute2("Wrap", "secondarySelection", SelectionType.Face | SelectionType.Curve | SelectionType.Edge, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSecondarySelection", null, "ScriptFaceCurveEdgeSelectionError")]
        [LocalizedParameter("opts", "ScriptOptions", null)]
        public static WrapResult Create(ISelection selectObject, ISelection secondarySelection, WrapOptions opts = null, ICommandInfo info = null)
        {
            // GetCurrentMethod returns the running overload, so each Create validates against the
            // attributes placed on itself: exactly one body for selectObject, zero or more faces,
            // curves or edges for secondarySelection.
            var isvList = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            var targetBody = SelectionValidation.SelectionValid(isvList, selectObject, "selectObject");
            var secondaryBody = SelectionValidation.SelectionValid(isvList, secondarySelection, "secondarySelection");

            bool result = true;
            // Only the first evaluation is tested, and First() throws if the selection yields
            // none.
            if ((selectObject.GetEvaluations().ToList().First() as INominalBody) == null)
            {
                result = false;
                // On this path nothing is executed and info is returned as supplied, which may be
                // null.
                OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Target is not a body");
            }

            if (result)
            {
                // The tracker is made before ExecuteCommand so that GetChanges afterwards can
                // report what the wrap changed in this document.
                ScriptObjectTracker<IEvaluation> tracker = new ScriptObjectTracker<IEvaluation>(((IHostWindow)InteractionWindow.ActiveWindow).Document);
                // No trimmed curves are passed, only an empty collection, together with false.
                var wrap = new OblaLio.Commands.WrapCommand(InteractionWindow.ActiveWindow,
                    targetBody, secondaryBody, new System.Collections.ObjectModel.Collection<ITrimmedCurve>(), false);
                if (opts != null)
                {
                    wrap.Extrude = opts.Extrude;
                    wrap.Imprint = opts.Imprint;
                }
                // The success flag now comes from the command itself, but changes are still
                // collected whatever it returns.
                result = OblaLio.UserInterface.Session.Current.ExecuteCommand(wrap);

                var added = new List<IEvaluation>();
                var modified = new List<IEvaluation>();
                var deleted = new List<IEvaluation>();
                // Reuse the caller's info when one is given, as the overload that takes directions
                // does. A new TempCommandInfo is made only when none is supplied.
                if (info == null)
                {
                    info = new TempCommandInfo();
                }
                tracker.GetChanges(added, modified, deleted, false);
                // Update takes added, deleted, modified, which is a different order from
                // GetChanges, so the lists are swapped on purpose here.
                info.Update(added, deleted, modified, null);
            }

            return new WrapResult(result, info);
        }

        [SelectionValidationAttribute2("Wrap", "selectObject", SelectionType.Body, 1, ValidationComparer.Equal, "ScriptSelection", null, "ScriptBodySelectionError")]
        [SelectionValidationAttribute2("Wrap", "secondarySelection", SelectionType.Face | SelectionType.Curve | SelectionType.Edge, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSecondarySelection", null, "ScriptFaceCurveEdgeSelectionError")]
        [LocalizedParameter("opts", "ScriptOptions", null)]
        [LocalizedParameter("directions", "ScriptDirections", null)]
        public static WrapResult Create(ISelection selectObject, ISelection secondarySelection, WrapDirections directions, WrapOptions opts = null, ICommandInfo info = null)
        {
            // Same attribute lookup as the first overload; this overload carries the same two
            // selection attributes plus a directions parameter.
            var isvList = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            var targetBody = SelectionValidation.SelectionValid(isvList, selectObject, "selectObject");
            var secondaryBody = SelectionValidation.SelectionValid(isvList, secondarySelection, "secondarySelection");

            bool result = true;
            if ((selectObject.GetEvaluations().ToList().First() as INominalBody) == null)
            {
                result = false;
                OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Target is not a body");
            }

            if (result)
            {
                // Each script-level value in directions is converted to the core geometry type
                // before use.
                var targetPoint = OblaLio.Api.V23.Geometry.Point.Unwrap("", directions.TargetPoint);
                var sourcePoint = OblaLio.Api.V23.Geometry.Point.Unwrap("", directions.SourcePoint);
                var sourceDirection = OblaLio.Api.V23.Geometry.Direction.Unwrap("", directions.SourceDirection);
                var targetDirection = OblaLio.Api.V23.Geometry.Direction.Unwrap("", directions.TargetDirection);
                var baseplane = OblaLio.Api.V23.Geometry.Plane.Unwrap("", directions.BasePlane);
                // The base plane's normal is made to point toward the source side. Example: target
                // (0,0,0), source (0,0,-5), normal (0,0,1) gives a dot product of -5, so the
                // normal becomes (0,0,-1) and the dot product becomes 5; the origin is kept. A dot
                // product of zero leaves the plane as it is.
                if (Vector.Dot(sourcePoint - targetPoint, baseplane.Direction) < 0)
                {
                    baseplane = new OblaLio.Geometry.Plane(baseplane.Origin, (baseplane.Direction * -1).Direction);
                }

                ScriptObjectTracker<IEvaluation> tracker = new ScriptObjectTracker<IEvaluation>(((IHostWindow)InteractionWindow.ActiveWindow).Document);
                // Unlike the first overload, info is created before the command runs rather than
                // after it.
                if (info == null)
                {
                    info = new TempCommandInfo();
                }

                // This WrapCommand constructor receives the target and source points and
                // directions and the possibly flipped base plane.
                var wrap = new OblaLio.Commands.WrapCommand(InteractionWindow.ActiveWindow,
                    targetBody, secondaryBody, new System.Collections.ObjectModel.Collection<ITrimmedCurve>(),
                    targetPoint, targetDirection, sourcePoint, sourceDirection, baseplane);
                if (opts != null)
                {
                    wrap.Extrude = opts.Extrude;
                    wrap.Imprint = opts.Imprint;
                }
                result = OblaLio.UserInterface.Session.Current.ExecuteCommand(wrap);

                var added = new List<IEvaluation>();
                var modified = new List<IEvaluation>();
                var deleted = new List<IEvaluation>();
                tracker.GetChanges(added, modified, deleted, false);
                // Argument order again differs from GetChanges: added, deleted, modified.
                info.Update(added, deleted, modified, null);
            }
            return new WrapResult(result, info);
        }
    }
}
#pragma warning restore 1591
