using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;

using OblaLio.Scripting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Static entry points only. The private constructor stops instances being made.
    /// </summary>
    public class Shell
    {
        private Shell()
        { }

        #region Remove Face(s)
        /// <summary>
        /// Removes the wall(s) on the selected face(s)
        /// </summary>
        [OblaLio.Scripting.SelectionValidationAttribute2("Shell", "selection", OblaLio.Scripting.SelectionType.Face, 0, OblaLio.Scripting.ValidationComparer.LessThanOrEquals, "ScriptSelection", "ScriptSelectShell", "ScriptRemoveFaceError")]
        [OblaLio.Scripting.ValueParameterAttribute("offset", OblaLio.ScriptValueType.Length, -1.7976931348623157E+308D, 1.7976931348623157E+308D, true, "Offset", "ScriptShellThickness")]
        public static ShellResult RemoveFaces(ISelection selection, double offset, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            var arr = SelectionValidation.SelectionValid(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.ISelectionValidationAttribute>().ToList(), selection);
            bool success = false;

            // Without caller info, a temporary command info is created, so ShellResult always has
            // one to return.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            var validFaces = new System.Collections.ObjectModel.Collection<OblaLio.INominalFace>();
            // Duplicates are removed later through the set, but bodyMap below is built from these
            // raw points.
            var selectedPoints = arr.Select(e => new OblaLio.UserInterface.SelectionPoint(e)).ToList();

            foreach (var nominal in selectedPoints.Select(p => p.Target).OfType<OblaLio.INominalFace>())
            {
                validFaces.Add(nominal);
            }

            var uniqueFaces = new OblaLio.Collections.Set<OblaLio.INominalFace>(validFaces);
            bool smallThicknessWarning = false;

            if (!uniqueFaces.Any())
            {
                throw new ArgumentException("No valid faces selected");
            }

            // Faces that already belong to an offset (thin) relationship cannot be shelled, so
            // they are dropped. The warning flag is set but never read here.
            foreach (var badface in validFaces)
            {
                if (OblaLio.OffsetRelationshipHelper.FindRelationship(badface, null) != null)
                {
                    uniqueFaces.Remove(badface);
                    smallThicknessWarning = true;
                }
            }

            // This throws when every selected face was thin.
            if (!uniqueFaces.Any())
            {
				throw new ArgumentException("Only thin faces selected");
            }

            var bodyMap = new Dictionary<OblaLio.INominalBody, System.Collections.Generic.ICollection<OblaLio.INominalFace>>();

            // bodyMap is built from all selected faces, including the thin ones just filtered out.
            // A face selected twice is also added twice.
            foreach (var nominal in selectedPoints.Select(e => e.Target).OfType<OblaLio.INominalFace>())
            {
                if (bodyMap.ContainsKey(nominal.Parent))
                {
                    bodyMap[nominal.Parent].Add(nominal);
                }
                else
                {
                    bodyMap.Add(nominal.Parent, new System.Collections.ObjectModel.Collection<OblaLio.INominalFace>() { nominal });
                }
            }

            // One shell command runs per parent body. Only the last command's result ends up in
            // success, so an earlier failure is hidden.
            foreach (var pair in bodyMap)
            {
                var pointsToPass = pair.Value.Select(eval => new OblaLio.UserInterface.SelectionPoint(eval)).ToList();

                success = new OblaLio.Commands.MakeShellCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, offset, pointsToPass, null, true, info).Execute();
            }

            return new ShellResult(success, info);
        }
        #endregion

        #region Shell Bodies
        [OblaLio.Scripting.SelectionValidationAttribute2("Shell", "selection", OblaLio.Scripting.SelectionType.Body, 0, OblaLio.Scripting.ValidationComparer.LessThanOrEquals, "ScriptSelection", "ScriptSelectShell", "ScriptRemoveFaceError")]
        [OblaLio.Scripting.ValueParameterAttribute("offset", OblaLio.ScriptValueType.Length, -1.7976931348623157E+308D, 1.7976931348623157E+308D, true, "Offset", "ScriptShellThickness")]
        public static ShellResult ShellBodies(ISelection selection, double offset, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            var arr = SelectionValidation.SelectionValid(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), selection);

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            var uniqueBodies = arr.Select(e => new OblaLio.UserInterface.SelectionPoint(e)).ToList();

            if (!uniqueBodies.Any())
            {
                throw new ArgumentException("No valid bodies selected");
            }

            var validBodies = new List<OblaLio.UserInterface.SelectionPoint>(uniqueBodies);
            bool smallThicknessWarning = false;

            foreach (var body in uniqueBodies)
            {
                var designbody = body.Target as OblaLio.INominalBody;

                // Bodies that ThinHelper reports as not shellable are dropped. Entries that are
                // not bodies stay in the list.
                if (designbody != null && OblaLio.Commands.ThinHelper.CanShell(designbody) == false)
                {
                    validBodies.Remove(body);
                    smallThicknessWarning = true;
                }
            }

            // This throws when no body can be shelled.
            if (!validBodies.Any())
            {
                throw new ArgumentException("No Closed Bodies selected");
            }

            // uniqueBodies is passed here, the unfiltered list, so validBodies only controls
            // whether this exception is thrown.
            bool success = new OblaLio.Commands.MakeShellCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, offset, uniqueBodies, null, true, info).Execute();

            return new ShellResult(success, info);
        }
        #endregion
    }
}
