/*
 * Splits nominal bodies from a script in three ways: by tool faces, by a general slicer selection,
 * or by a plane. Each overload validates its selections against the attributes declared on that
 * overload. The slicer overload dispatches. It tries datums first, then looks for a plane in the
 * slicer's evaluations and reroutes to the plane overload. Failing both, it falls back to the face
 * overload with surface extension turned on. Every overload throws ArgumentException when the body
 * selection has no nominal body. When no command info is passed, each one creates a temporary one
 * from the current session.
 */
#region Using directives

using System;
using System.Linq;
using System.Reflection;

using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Geometry;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Intersect;
using OblaLio.Commands.Script;
using OblaLio.Collections;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Geometry;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

#endregion

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class SplitBody
    {
        #region Private Constructors

        private SplitBody() { }

        #endregion

        #region Public Methods


        /// <summary>
        /// Slices the selected nominal bodies by the nominal faces in toolFaces, within the
        /// document of the active window, and passes extendSurfaces straight to the initializer.
        /// Both lists must be non-empty; otherwise an ArgumentException says which one is missing.
        /// </summary>
        [SelectionValidationAttribute2("SplitBody", "bodySelection", SelectionType.Body, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError"), SelectionValidationAttribute2("SplitBody", "toolFaces", SelectionType.ToolingBody | SelectionType.Face, 0, default(ValidationComparer), "ScriptSecondarySelection", null, "ScriptSelectionError"), LocalizedParameter("extendSurfaces", "ScriptExtendSurfaces", null)]
        public static CommandResults.SplitBodyResult ByCutter(OblaLio.Api.V23.Scripting.Selection.ISelection bodySelection, OblaLio.Api.V23.Scripting.Selection.ISelection toolFaces, bool extendSurfaces, ICommandInfo info = null)
        {
            var attrs = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();

            var bodies = SelectionValidation.SelectionValid(attrs, bodySelection, "bodySelection");
            var targets = SelectionValidation.SelectionValid(attrs, toolFaces, "toolFaces");

            var nominalBodies = bodies.Filter<INominalBody>().ToList();
            if (!nominalBodies.Any())
            {
                throw new ArgumentException("No bodies selected");
            }

            var faces = targets.Filter<INominalFace>().ToList();
            if (!faces.Any())
            {
                throw new ArgumentException("No tools selected");
            }

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The initializer is cast to CommandInitializer before Execute, and the boolean that
            // Execute returns becomes the result's success flag.
            return new CommandResults.SplitBodyResult(((CommandInitializer)new SliceBodyByFacesCommandInitializer(((IHostWindow)InteractionWindow.ActiveWindow).Document, nominalBodies, faces, extendSurfaces, new OblaLio.CommandResults(), info)).Execute(), info);
        }

        /// <summary>
        /// Chooses a split method from what the slicer holds. A slicer of datums whose initializer
        /// reports added items returns at once. With no datums, a slicer whose evaluations yield a
        /// plane goes to the plane overload. One that yields neither goes to the face overload with
        /// extendSurfaces set to true.
        /// </summary>
        [SelectionValidationAttribute2("SplitBody", "bodySelection", SelectionType.Body, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError"), SelectionValidationAttribute2("SplitBody", "slicer", SelectionType.ToolingBody | SelectionType.Face, 0, default(ValidationComparer), "ScriptSecondarySelection", null, "ScriptSelectionError")]
        public static CommandResults.SplitBodyResult ByCutter(OblaLio.Api.V23.Scripting.Selection.ISelection bodySelection, OblaLio.Api.V23.Scripting.Selection.ISelection slicer, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            var attrs = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            var bodies = SelectionValidation.SelectionValid(attrs, bodySelection, "bodySelection");
            var targets = SelectionValidation.SelectionValid(attrs, slicer, "slicer");
            var executed = false;

            var nominalBodies = bodies.Filter<INominalBody>().ToList();
            if (!nominalBodies.Any())
            {
                throw new ArgumentException("No bodies selected");
            }
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var datums = targets.Filter<OblaLio.IDatum>().ToList();
            if (datums.Count > 0)
            {
                var sliceByDatumInitializer = new SliceBodyByDatumCommandInitializer(nominalBodies, datums, new OblaLio.CommandResults(), info);
                executed = ((CommandInitializer)sliceByDatumInitializer).Execute();
                // A non-null AddedItems ends the method with the datum result. Otherwise the
                // method goes on, keeping this attempt's executed flag for a possible final
                // result.
                if (sliceByDatumInitializer.AddedItems != null)
                {
                    return new CommandResults.SplitBodyResult(executed, info);
                }
            }

            // Select is lazy, so GetPlane runs on the evaluations only until the first one that
            // yields a non-null plane.
            var plane = slicer.GetEvaluations()
                              .Select(GetPlane)
                              .FirstOrDefault(s => s != null);

            if (!datums.Any() && plane == null)
                return ByCutter(bodySelection, slicer, true, info);

            // A found plane is wrapped to match the public plane overload. If datums were present
            // but gave no added items and no plane was found, no other split is tried and the
            // datum attempt's flag is returned.
            return plane != null ? ByCutter(bodySelection, OblaLio.Api.V23.Geometry.Plane.Wrap(plane), info) : new CommandResults.SplitBodyResult(executed, info);
        }

        [SelectionValidationAttribute2("SplitBody", "bodySelection", SelectionType.Body, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError"), LocalizedParameter("plane", "ScriptPlane", null)]
        public static CommandResults.SplitBodyResult ByCutter(OblaLio.Api.V23.Scripting.Selection.ISelection bodySelection, OblaLio.Api.V23.Geometry.Plane plane, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            var attrs = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            var bodies = SelectionValidation.SelectionValid(attrs, bodySelection, null);

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var nominalBodies = bodies.Filter<INominalBody>().ToList();
            if (!nominalBodies.Any())
            {
                throw new ArgumentException("No bodies selected");
            }
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // RemoveWrapper gives the initializer the underlying plane rather than the scripting
            // wrapper, and a null evaluation is passed alongside it.
            var executed = ((CommandInitializer)new SliceBodyByPlaneCommandInitializer(nominalBodies, WrapperHelper.RemoveWrapper(plane), new OblaLio.CommandResults(), (IEvaluation)null, info)).Execute();

            return new CommandResults.SplitBodyResult(executed, info);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the plane that an evaluation describes. PlaneFactory is tried on the object
        /// first; if it gives nothing, a tool plane is built from a single selection point on the
        /// evaluation. A null result makes the caller move on to the next evaluation.
        /// </summary>
        private static IPlane GetPlane(IEvaluation eval)
        {
            var planeFromObject = PlaneFactory.GetPlaneFromObject(eval);
            if (planeFromObject != null)
                return planeFromObject;
            return ToolPlaneFactory.CreatePlaneFromSelection(CollectionHelper.Create(new SelectionPoint(eval, null)));
        }
        #endregion
    }
}
