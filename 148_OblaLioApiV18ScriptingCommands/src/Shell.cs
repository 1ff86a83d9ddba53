using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;

    /// <summary>
    /// Static entry points for shelling faces or bodies. The private constructor keeps the class
    /// from being instantiated.
    /// </summary>
    public class Shell
    {
        private Shell()
        {
        }

        /// <summary>
        /// Make a shell off the specified faces using the specified offset.
        /// </summary>
        /// <param name="selection">List of faces for the shell selection</param>
        /// <param name="offset">Thickness of the shell</param>
        /// <param name="info">The command info for scripting to record command creation/execution
        /// directives.</param>
        /// <seealso cref="Shell"/>
        [SelectionValidation("Shell", "selection", "Select Faces to shell", SelectionType.Face, 0, ValidationComparer.Equal,
            "The RemoveFaces command must include a single Face selection")]
        public static ShellResult RemoveFaces(ISelection selection, double offset, ICommandInfo info = null)
        {
            // The validation rules come from the SelectionValidation attribute on this method.
            // Renaming the method or moving the attribute changes which rules apply.
            var attributes = System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            ICollection<IEvaluation> actualFace = SelectionValidation.SelectionValid(attributes, selection);
            bool success = true;
            // With no caller-supplied info, a temporary command info is created so the command can
            // still be recorded.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            //Capping faces is not supported in this first round of SDK shell commands
            ICollection<INominalFace> selectedFaces = new Collection<INominalFace>();
            ICollection<SelectionPoint> selPoints = actualFace.Select(e => new SelectionPoint(e)).ToList();
            // Selections that are not faces are dropped silently here. Only INominalFace targets
            // take part in shelling.
            foreach (INominalFace face in selPoints.Select(p => p.Target).OfType<INominalFace>())
            {
                selectedFaces.Add(face);
            }

            // The set decides whether any usable faces remain. The faces passed on to shelling are
            // taken from this set below.
            var selFaceSet = new Set<INominalFace>(selectedFaces);
            bool onlyThinSelected = false;

            if (!selFaceSet.Any())
            {
                throw new ArgumentException("No valid faces selected");
            }

            foreach (INominalFace face in selectedFaces)
            {
                // A face with an offset relationship is thin, so it is removed from the usable
                // set, and so from the faces that are shelled later.
                if (OffsetRelationshipHelper.FindRelationship(face, null) != null)
                {
                    selFaceSet.Remove(face);
                    onlyThinSelected = true;
                }
            }

            // If every selected face was thin, the call fails instead of running with nothing to
            // shell.
            if (!selFaceSet.Any())
            {
                throw new ArgumentException("Only thin faces selected");
            }

            // Faces are grouped by parent body so that each body gets its own shell command, since
            // shell operations cannot overlap.
            Dictionary<INominalBody, ICollection<INominalFace>> facesByBody = new Dictionary<INominalBody, ICollection<INominalFace>>();

            foreach (INominalFace face in selFaceSet)
            {
                if (facesByBody.ContainsKey(face.Parent))
                {
                    facesByBody[face.Parent].Add(face);
                }
                else
                {
                    facesByBody.Add(face.Parent, new Collection<INominalFace> { face });
                }
            }

            // The results of all bodies are combined, so a failure of any body is reported.
            foreach (KeyValuePair<INominalBody, ICollection<INominalFace>> entry in facesByBody)
            {
                List<SelectionPoint> selFaces = entry.Value.Select(eval => new SelectionPoint(eval)).ToList();

                //We need to execute each shell command separately as they cannot overlap, so the faces are grouped by body
                success = new MakeShellCommandInitializer(InteractionWindow.ActiveWindow, offset, selFaces, null, true, info).Execute() && success;
            }

            // The same info is returned that every per-body command was recorded into.
            return new ShellResult(success, info);
        }

        /// <summary>
        /// Shell the bodies using the specified offset distance.
        /// </summary>
        /// <param name="selection">List of bodies for the shell selection.</param>
        /// <param name="offset">Thickness of the resulting shell</param>
        /// <param name="info">The command info for scripting to record command creation/execution
        /// directives.</param>
        /// <seealso cref="Shell"/>
        [SelectionValidation("Shell","selection", "Select Bodies to shell", SelectionType.Body, 0, ValidationComparer.Equal,
            "The ShellBodies command must include a Body selection")]
        public static ShellResult ShellBodies(ISelection selection, double offset, ICommandInfo info = null)
        {
            // The rules are read from this method's own SelectionValidation attribute, which
            // requires a Body selection.
            var attributes = System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            ICollection<IEvaluation> actualBodies = SelectionValidation.SelectionValid(attributes, selection);
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            ICollection<SelectionPoint> selPoints = actualBodies.Select(e => new SelectionPoint(e)).ToList();
            // An empty selection is rejected before any body is checked.
            if (!selPoints.Any())
            {
                throw new ArgumentException("No valid bodies selected");
            }

            ICollection<SelectionPoint> selectionPoints = new List<SelectionPoint>(selPoints);
            bool onlyThickSolidBodiesSelected = false;
            foreach (SelectionPoint selPoint in selPoints)
            {
                INominalBody body = selPoint.Target as INominalBody;
                // Bodies that ThinHelper says cannot be shelled are removed from selectionPoints.
                // Targets that are not bodies stay in the list.
                if (body != null && !OblaLio.Commands.ThinHelper.CanShell(body))
                {
                    selectionPoints.Remove(selPoint);
                    onlyThickSolidBodiesSelected = true;
                }
            }

            // The call fails only when every selected body was rejected.
            if (!selectionPoints.Any())
            {
                throw new ArgumentException("No Closed Bodies selected");
            }

            // The command is built from the filtered selectionPoints, not from selPoints, the full
            // original list.
            bool success = new MakeShellCommandInitializer((IInteractionWindow)InteractionWindow.ActiveWindow, offset, selectionPoints, null, true, info).Execute();

            return new ShellResult(success, info);
        }
    }
}
