/*
 * Body manager that can have its active solution bodies set from outside and that skips base
 * command handling for deferred, visibility-changing or ignored commands. SetActiveSolutionBodies
 * replaces the base collection until it is set back to null. After each change computation, the
 * bodies found are stored in trackedBodies for later passes.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.SessionCore;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class DiscoBodyManager : BodyManagerBase
    {
        public DiscoBodyManager(IDocument document) : base(document)
        {
            
        }

        bool isDisposed;
        /// <summary>
        /// The flag only records the first call; base disposal still runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                isDisposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The setter stores into this field, and the ActiveSolutionBodies getter returns it once set.
        /// </summary>
        ICollection<IEvaluation> activeSolutionBodies;
        public override ICollection<IEvaluation> ActiveSolutionBodies
        {
            // Passing null to SetActiveSolutionBodies makes this fall back to the base collection.
            get { return activeSolutionBodies ?? base.ActiveSolutionBodies; }
        }

        public void SetActiveSolutionBodies(ICollection<IEvaluation> bodies)
        {
            activeSolutionBodies = bodies;
        }

        protected override void CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            var session = sender as OblaLio.UserInterface.Session;
            // Completions raised while deferred commands run are dropped before any
            // classification.
            if (session != null && session.RunningDeferredCommands)
                return;

            if (session != null && session.CommittedCommand != null)
            {
                // Item1 means a visibility change and Item2 means ignored; either one skips the
                // base refresh.
                var setVisibilityOrIgnoredCommand = BodyManagerHelper.IsVisibleChangeOrIgnoredCommand(session.CommittedCommand);
                if (setVisibilityOrIgnoredCommand.Item1 || setVisibilityOrIgnoredCommand.Item2)
                    return;
            }
            else
            {
                // With no committed command, both the type name and the display name are checked,
                // since "Update Melmedex Modeling" matches only by name.
                var setVisibilityCommand = BodyManagerHelper.IsVisibleChangeOrIgnoredCommand(e.CommandTypeName);
                if (setVisibilityCommand.Item1 || setVisibilityCommand.Item2)
                    return;
                setVisibilityCommand = BodyManagerHelper.IsVisibleChangeOrIgnoredCommand(e.Name);
                if (setVisibilityCommand.Item1 || setVisibilityCommand.Item2)
                    return;
            }
            base.CommandCompleted(sender, e);
        }

        /// <summary>
        /// Passes all outputs through unchanged and keeps the current body map in trackedBodies,
        /// replacing it on every call.
        /// </summary>
        public override bool AnyChangesToSend(out IDictionary<IEvaluation, ISrFacetedBody> currentBodies, out ICollection<ISrFacetedBody> bodiesToAdd,
            out ICollection<ISrFacetedBody> bodiesToUpdate, out ICollection<uint> bodiesToRemove, out Geometry.Box totalBox, out Geometry.Box enclBox, out bool isEnclosure)
        {
            var result = base.AnyChangesToSend(out currentBodies, out bodiesToAdd, out bodiesToUpdate, out bodiesToRemove, out totalBox, out enclBox, out isEnclosure);
            trackedBodies = currentBodies;
            return result;
        }

    }
}
