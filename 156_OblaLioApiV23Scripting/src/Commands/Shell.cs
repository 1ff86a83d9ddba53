/*
 * Exposes two scripted shell operations that follow one pattern. The selection is checked against
 * the SelectionValidationAttribute2 declared on the calling method, targets that cannot be shelled
 * are filtered out, and MakeShellCommandInitializer is executed with the given offset. RemoveFaces
 * keeps only faces without an offset relationship and runs one shell per parent body, while
 * ShellBodies drops bodies that ThinHelper.CanShell rejects and shells the rest in one command.
 * When no command info is passed in, each method creates a temporary one from the session's script
 * object manager and returns it in the ShellResult.
 */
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
            // GetCurrentMethod reads the attributes declared on RemoveFaces itself, so editing the
            // attributes above changes which selections are accepted here.
            var arr = SelectionValidation.SelectionValid(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.ISelectionValidationAttribute>().ToList(), selection);
            bool success = true;

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            var validFaces = new System.Collections.ObjectModel.Collection<OblaLio.INominalFace>();
            // Duplicates are removed later through the set, from which bodyMap below is built.
            var selectedPoints = arr.Select(e => new OblaLio.UserInterface.SelectionPoint(e)).ToList();

            // Selection targets that are not faces are skipped without error; only an empty set
            // afterwards raises an exception.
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

            // The test is the reverse of the one in OffsetRelation: faces that do have an offset
            // relationship count as thin and are removed, so only non-thin faces are shelled. The
            // loop enumerates validFaces while removing from the separate set, so the collection
            // being enumerated is never changed.
            foreach (var badface in validFaces)
            {
                if (OblaLio.OffsetRelationshipHelper.FindRelationship(badface, null) != null)
                {
                    uniqueFaces.Remove(badface);
                    smallThicknessWarning = true;
                }
            }

            if (!uniqueFaces.Any())
            {
				throw new ArgumentException("Only thin faces selected");
            }

            var bodyMap = new Dictionary<OblaLio.INominalBody, System.Collections.Generic.ICollection<OblaLio.INominalFace>>();

            // bodyMap is built from the faces left after the thin ones were filtered out.
            foreach (var nominal in uniqueFaces)
            {
                // Faces are grouped by Parent. For example, faces f1 and f2 of body A and f3 of
                // body B give A → {f1, f2} and B → {f3}, so two shell commands run.
                if (bodyMap.ContainsKey(nominal.Parent))
                {
                    bodyMap[nominal.Parent].Add(nominal);
                }
                else
                {
                    bodyMap.Add(nominal.Parent, new System.Collections.ObjectModel.Collection<OblaLio.INominalFace>() { nominal });
                }
            }

            // One shell command runs per parent body. The results are combined, so a failure of
            // any body is reported.
            foreach (var pair in bodyMap)
            {
                var pointsToPass = pair.Value.Select(eval => new OblaLio.UserInterface.SelectionPoint(eval)).ToList();

                // Execute is placed before && success so that each body's command still runs after
                // an earlier failure; with the operands swapped, short-circuiting would skip the
                // remaining bodies.
                success = new OblaLio.Commands.MakeShellCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, offset, pointsToPass, null, true, info).Execute() && success;
            }

            return new ShellResult(success, info);
        }
        #endregion

        #region Shell Bodies
        /// <summary>
        /// Shells whole bodies. The attributes ask for Body selections, and the method throws
        /// ArgumentException when the selection yields nothing or when CanShell rejects every body.
        /// </summary>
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
                // Targets that are not INominalBody give a null designbody and stay in
                // validBodies, so only bodies that CanShell rejects are removed.
                var designbody = body.Target as OblaLio.INominalBody;

                if (designbody != null && OblaLio.Commands.ThinHelper.CanShell(designbody) == false)
                {
                    validBodies.Remove(body);
                    smallThicknessWarning = true;
                }
            }

            if (!validBodies.Any())
            {
                throw new ArgumentException("No Closed Bodies selected");
            }

            // validBodies is passed here, the list without the bodies that cannot be shelled.
            bool success = new OblaLio.Commands.MakeShellCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, offset, validBodies, null, true, info).Execute();

            return new ShellResult(success, info);
        }
        #endregion
    }
}
