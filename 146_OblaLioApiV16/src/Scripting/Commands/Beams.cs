/*
 * Creates beams along the points of a selection by building a beam-creation command, running it
 * through the current session and wrapping any created beams in a result. The profile comes from
 * the first part in a profile selection, from an explicit part resolved to its core master part,
 * or from the current profile of the active window's beam profile manager. Each overload returns
 * the execute flag with the wrapped beams when beams exist, and otherwise false with null beams.
 */
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using IPart = OblaLio.IPart;
    using Parts = OblaLio.Api.V16;
    /// <summary>
    /// Provides functionalities for processing beam commands.
    /// </summary>
    public class Beams
    {
        #region Constructors.

        /// <summary>
        /// Initializes a new instance of the <see cref="Beams"/> class.
        /// </summary>
        private Beams()
        {
        }

        #endregion // Constructors.

        #region Methods.
        /// <summary>
        /// Beams the specified selection.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <param name="profile">The profile.</param>
        /// <returns></returns>
        public static BeamsResult Create(ISelection selection, ISelection profile)
        {
            // Only the first item of type Parts.IPart is used; if there is none, null is passed to
            // the next overload as the profile.
            return Create(selection, profile.Items.OfType<Parts.IPart>().FirstOrDefault());
        }

        /// <summary>
        /// Beams the specified selection.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <param name="profile">The profile.</param>
        /// <returns></returns>
        public static BeamsResult Create(ISelection selection, Parts.IPart profile)
        {
            var coreProfile = (IPart)PartGeneral.Unwrap("part", profile);
            if (coreProfile is IPartOcc)
            {
                // An occurrence is replaced by its master part, so the command receives the master
                // rather than the occurrence.
                coreProfile = ((IPartOcc)coreProfile).GetMaster<IPart>();
            }

            // Each evaluation of the selection becomes one SelectionPoint, and the command is
            // bound to the active window's root context.
            var command = CreateBeamsCommand.Create(
                InteractionWindow.ActiveWindow.RootContext,
                SelectionMethods.GetEvaluations(selection).Select(e => new SelectionPoint(e)).ToList<SelectionPoint>(),
                coreProfile);

            bool result = Session.Current.ExecuteCommand(command);
            // When no beams were created, the result is false with null beams even if
            // ExecuteCommand returned true.
            if (command.CreatedBeams.Any())
            {
                return new BeamsResult(result, BeamGeneral.Wrap(command.CreatedBeams.ToList()));
            }
            return new BeamsResult(false, null);

        }

        /// <summary>
        /// Beams the specified selection.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <returns></returns>
        public static BeamsResult Create(ISelection selection)
        {
            // The cast throws InvalidCastException if the active window does not implement
            // IHasBeamProfileManager.
            IPart profile = ((IHasBeamProfileManager)OblaLio.UserInterface.InteractionWindow.ActiveWindow).BeamProfileManager.CurrentProfile;

            var command = CreateBeamsCommand.Create(
                OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext,
                SelectionMethods.GetEvaluations(selection).Select(e => new SelectionPoint(e)).ToList<SelectionPoint>(), profile);

            bool result = Session.Current.ExecuteCommand(command);
            if (command.CreatedBeams.Any())
            {
                return new BeamsResult(result, BeamGeneral.Wrap(command.CreatedBeams.ToList()));
            }
            return new BeamsResult(false, null);

        }

        #endregion //Methods.
    }
}
