using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Class to call the Shell Command
    /// </summary>
    public class Shell
    {
        private Shell()
        {
        }

        /// <summary>
        /// Call the existing CAD command to Remove Faces from a Solid Body
        /// </summary>
        /// <param name="selection">The selection containing the face(s) for the command</param>
        /// <param name="offset">The distance</param>
        /// <returns>Returns the Command Result indicating success or failure</returns>
        public static CommandResult RemoveFaces(ISelection selection, double offset)
        {
            // Only face targets are gathered for checking; the shell receives every selected target
            // but the thin faces.
            ICollection<INominalFace> faces = new Collection<INominalFace>();
            ICollection<SelectionPoint> targets = SelectionMethods.GetEvaluations(selection).Select(e => new SelectionPoint(e)).ToList();      
            foreach(INominalFace nomFace in targets.Select(p => p.Target).OfType<INominalFace>())
            {
                faces.Add(nomFace);
            }            
          
            Set<INominalFace> validFaces = new Set<INominalFace>(faces);
            bool thinFaceSelected = false;
            if (!validFaces.Any())
            {
                throw new ArgumentException("No valid faces selected");
            }
         
            foreach (INominalFace face in faces)
            {
                // A face that already has an offset relationship counts as thin and is not counted
                // as valid.
                var thinFace = OblaLio.OffsetRelationshipHelper.FindRelationship(face);
                if (thinFace != null)
                {       
                    validFaces.Remove(face);
                    thinFaceSelected = true;
                }
            }
            // An error is thrown only when every selected face is thin; if some faces are valid,
            // the shell runs on the target list without the thin faces.
            if (!validFaces.Any())
            {
                throw new ArgumentException("Only thin faces selected");
            }
            targets = targets.Where(p => !(p.Target is INominalFace) || validFaces.Contains((INominalFace)p.Target)).ToList();
 
            var initializer = new MakeShellCommandInitializer(InteractionWindow.ActiveWindow,
                offset, targets, default(IEnumerable<IEvaluation>), true);
            return new CommandResult(initializer.Execute());
        }

        /// <summary>
        /// Call the existing CAD command to Remove All Faces from a Solid Body
        /// </summary>
        /// <param name="selection">The selection containing the bodies(s) for the command</param>
        /// <param name="offset">The distance</param>
        /// <returns>Returns the Command Result indicating success or failure</returns>
        public static CommandResult ShellBodies(ISelection selection, double offset)
        {       
            // Targets that are not bodies pass the check and are kept, because only bodies that
            // cannot be shelled are removed.
            ICollection<INominalBody> bodies = new Collection<INominalBody>();
            ICollection<SelectionPoint> targets = SelectionMethods.GetEvaluations(selection).Select(e => new SelectionPoint(e)).ToList();
            if (!targets.Any())
            {
                throw new ArgumentException("No valid bodies selected");
            } 

            bool success = true;
            ICollection<SelectionPoint> validTargets = new List<SelectionPoint>(targets);
            bool nonClosedSelected = false;
            foreach (SelectionPoint point in targets)
            {
                var nomBody = (point.Target as INominalBody);
                if (nomBody != null && !OblaLio.Commands.ThinHelper.CanShell(nomBody))
                {
                    validTargets.Remove(point);
                    nonClosedSelected = true;
                }
            }
         
            if (!validTargets.Any())
            {
                throw new ArgumentException("No Closed Bodies selected");
            }
            // Each body is shelled on its own, so one failing body does not block the others.
            foreach (SelectionPoint target in validTargets)
            {
                ICollection<SelectionPoint> newTargets = new Collection<SelectionPoint>();
                newTargets.Add(target);            
                var initializer = new MakeShellCommandInitializer(InteractionWindow.ActiveWindow,
                offset, newTargets, default(IEnumerable<IEvaluation>), true);
                // The results are combined, so a failure of any body is
                // reported.
                success = initializer.Execute() && success;
            }
            return new CommandResult(success);
        }
    }
}
