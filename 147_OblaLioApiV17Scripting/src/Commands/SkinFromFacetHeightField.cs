/*
 * Create turns one selected mesh into a skin surface from a height field. It checks that the
 * selection holds exactly one item, sets default options, and starts an object tracker on the
 * active document. It then takes the first evaluation as the mesh and runs the skin command in the
 * current session against the active part. The session's boolean is returned as the result.
 */
using System;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Internal.Scripting.Attributes;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Skin from Facet command class
    /// </summary>
    public class SkinFromFacetHeightField
    {
        /// <summary>
        /// Execute skin from facet command
        /// </summary>
        /// <param name="selection">selection sys.</param>
        /// <param name="options">options</param>
        /// <returns>result</returns>
        public static CommandResults.CommandResult Create(ISelection selection, CommandOptionsBase? options = null)
        {
            // A null selection, or one with zero or two or more items, throws ArgumentException
            // before anything else runs.
            if (selection == null || selection.Items.Count != 1)
            {
                throw new ArgumentException("Selection parameter must contain a single mesh or mesh point");
            }

            options ??= new CommandOptionsBase();

            var tracker = new ObjectTracker<IMesh>(InteractionWindow.ActiveWindow.Document);
            tracker.Initialize();

            // The `as` cast gives null when the single evaluation is not an IMesh.
            IMesh mesh = SelectionMethods.GetEvaluations(selection).First() as IMesh;
            // The active part is unwrapped with an empty parameter name and cast to Part; the cast
            // gives null if it is not one.
            SkinSurfaceFromHeightFieldCommand skinCommand = new SkinSurfaceFromHeightFieldCommand(
                InteractionWindow.ActiveWindow, new System.Collections.ObjectModel.Collection<IMesh> { mesh },
                PartGeneral.Unwrap("", Window.ActiveWindow.ActiveContext.ActivePart) as OblaLio.Part);

            return new CommandResults.CommandResult(Session.Current.ExecuteCommand(skinCommand));
        }
    }
}
