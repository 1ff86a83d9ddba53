/*
 * Builds a skin surface from the height field of one mesh in the active window and reports whether
 * the session command succeeded. An object tracker over the window's document is initialized
 * before the command is constructed.
 */
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Selection;
using System.Linq;
using System.Collections.Generic;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// This command creates a skin from a Facet Height Field.
    /// </summary>
    public class SkinFromFacetHeightField
    {
        public static CommandResult Create(ISelection selection, CommandOptionsBase options = null)
        {
            var window = InteractionWindow.ActiveWindow;
            // A null selection, or any count other than exactly one item, throws before anything
            // else is done.
            if (selection == null || selection.Items.Count != 1)
                throw new System.ArgumentException(
                    "Selection parameter must contain a single mesh or mesh point");
            if (options == null)
                options = new CommandOptionsBase();

            var tracker = new ObjectTracker<IMesh>(window.Document);
            tracker.Initialize();

            var mesh = SelectionMethods.GetEvaluations(selection).First() as IMesh;
            // The skin is created in the active part of the active window's context, cast to
            // OblaLio.Part.
            var args = new SkinSurfaceFromHeightFieldCommand(window,
                 new List<IMesh> { mesh },
                    PartGeneral.Unwrap("", Window.ActiveWindow.ActiveContext.ActivePart) as OblaLio.Part);
            // Success is exactly the value returned by Session.Current.ExecuteCommand.
            return new CommandResult(Session.Current.ExecuteCommand(args));
        }
    }
}
