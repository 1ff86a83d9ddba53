using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using OblaLio.Scripting;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Static entry points only; the private constructor stops instances from being made.
    /// </summary>
    public class Shell
    {
        private Shell() { }

        /// <summary>
        /// Removes faces and creates a thin shell from the resulting open body
        /// </summary>
        /// <param name="selection">user selected shell or faces to remove</param>
        /// <param name="offset">thickess of the offset face</param>
        /// <param name="info">script command info</param>
        /// <returns>true when created shell object is valid</returns>
        public static ShellResult RemoveFaces(ISelection selection, double offset, ICommandInfo info = null)
        {
            // When no command info is given, a temporary one is created, so the returned
            // ShellResult always carries one.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            ICollection<INominalFace> faceTargets = new Collection<INominalFace>();
            var selPts = selection.GetEvaluations().Select(e => new SelectionPoint(e)).ToList();

            foreach (INominalFace face in selPts.Select(p => p.Target).OfType<INominalFace>())
            {
                faceTargets.Add(face);
            }

            // The set removes duplicate faces, so selecting the same face twice counts only once.
            Set<INominalFace> faces = new Set<INominalFace>(faceTargets);

            bool hasRemovedThinFaces = false;

            if (!faces.Any())
            {
                throw new System.ArgumentException("No valid faces selected");
            }

            // Faces that already have an offset relationship, meaning they are thin, are dropped
            // from the check, and from the selection points passed to the initializer below.
            foreach (var face in faceTargets)
            {
                if (OblaLio.OffsetRelationshipHelper.FindRelationship(face) != null)
                {
                    faces.Remove(face);
                    hasRemovedThinFaces = true;
                }
            }

            // This throws only if every selected face was thin.
            if (!faces.Any())
            {
                throw new System.ArgumentException("Only thin faces selected");
            }
            selPts = selPts.Where(p => !(p.Target is INominalFace) || faces.Contains((INominalFace)p.Target)).ToList();

            return new ShellResult(new MakeShellCommandInitializer(
                InteractionWindow.ActiveWindow, offset, selPts, null, true, info).Execute(),
                info);
        }

        /// <summary>
        /// Creates a thin shell object from the body's selected faces
        /// </summary>
        /// <param name="selection">user selected bodies or faces to shell</param>
        /// <param name="offset">thickness of the thin shell</param>
        /// <param name="info">script command info</param>
        /// <returns>true when created shell object is valid</returns>
        public static ShellResult ShellBodies(ISelection selection, double offset, ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            
            var selPts = selection.GetEvaluations().Select(e =>
                new SelectionPoint(e)).ToList();

            // An empty selection throws here, which is different from StitchFaces.FixSpecific,
            // where an empty selection returns false.
            if (!selPts.Any())
            {
                throw new System.ArgumentException("No valid bodies selected");
            }

            var validBodySelPts = new List<SelectionPoint>(selPts);
            var hasRemovedThinBodies = false;

            foreach (var pt in selPts)
            {
                var nomBody = pt.Target as INominalBody;
                // Targets that are not bodies, such as faces, are kept. Only bodies that report
                // they cannot be shelled are removed.
                if (nomBody != null && !nomBody.CanShell())
                {
                    validBodySelPts.Remove(pt);
                    hasRemovedThinBodies = true;
                }
            }

            if (!validBodySelPts.Any())
            {
                throw new System.ArgumentException("No Closed Bodies selected");
            }

            bool success = true;
            // Each body is shelled in its own command. The results are combined, so a failure of
            // any body is reported.
            foreach (var pt in validBodySelPts)
            {
                ICollection<SelectionPoint> temp = new Collection<SelectionPoint>();
                temp.Add(pt);
                success = new MakeShellCommandInitializer(
                    InteractionWindow.ActiveWindow, offset, temp, null, true, info).Execute() && success;
            }

            return new ShellResult(success, info);
        }
    }
}
