/*
 * Scripting entry point that thickens selected faces by a value along a direction. It returns
 * success at once for a zero value, walks the selection into nominal faces and rejects an empty
 * result. It then obtains a temporary info if needed, maps the extrude type and geometry options
 * to internal types, and runs ThickenFacesCommandInitializer on the active window and its root
 * context, wrapping the outcome with the info.
 */
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using Command = OblaLio.Api.V17.Scripting.Commands.CommandOptions.ThickenFaceOptions;
using Direction = OblaLio.Api.V17.Geometry.Direction;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class ThickenFaces
    {
        private ThickenFaces() { }
        public static ThickenFacesResult Execute(Selection.ISelection selectObject, Direction direction, double value, ThickenFaceOptions options, ICommandInfo info = null)
        {
            // Because the zero check runs before face validation, a zero value succeeds even when
            // no faces are selected.
            if (Accuracy.EqualDoubles(value, 0))
                return new ThickenFacesResult(true, null);

            var targetFaces = Walk.Filter<OblaLio.INominalFace>(selectObject.GetEvaluations()).ToList();
            // Faces are validated before the temporary info is created, so a failing call never
            // creates one.
            if (!targetFaces.Any())
                throw new ArgumentException("No faces selected");

            // just before executing, get a temp info if needed
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // ExtrudeTypeHelper maps the scripting extrude type to its internal value, where
            // SweepFaces parses the enum name instead.
            var CommandOptions = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
            var geometryCommandOptions = new OblaLio.Commands.GeometryCommandOptions(options.KeepMirror,
                options.KeepLayoutSurfaces, true,
                options.KeepCompositeFaceRelationships);

            // No exceptions are caught here, so errors from unwrapping the direction or from the
            // command propagate unchanged.
            return new ThickenFacesResult(new ThickenFacesCommandInitializer(InteractionWindow.ActiveWindow, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, targetFaces,
                value, Direction.Unwrap(nameof(direction), direction), options.SelectDirection, options.PullSymmetric, geometryCommandOptions,
                CommandOptions, new PullResults(), true, info).Execute(), info);
        }
    }
}
