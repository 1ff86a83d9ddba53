/*
 * Finds the component among the root part's children whose Source is the initializer's profile,
 * then writes script that selects the beams and that component and calls Beam.SetProfile. The
 * search runs before any text is built and reads the IDesignContext of
 * InteractionWindow.ActiveWindow, so there must be an active window with a design context. Both
 * selections use the recording's current selection mode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.AddInLibrary;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using IComponent = OblaLio.IComponent;
    /// <summary>
    /// Generate Beam.SetProfile
    /// </summary>
    public class SetBeamProfileScriptGenerator : ScriptGenerator<SetBeamProfileCommandInitializer>
    {
        /// <summary>
        /// Generates the script for a command
        /// </summary>
        /// <param name="initializer">Contains the information regarding a command</param>
        public override string GenerateScript(SetBeamProfileCommandInitializer initializer)
        {
            // If no child's Source matches, component stays null, and a one-item list holding null
            // is passed to GenerateSelection.
            IComponent component = null;
            // Only the direct IComponent children of RootPart are searched, and the first one
            // whose Source equals the profile is used.
            foreach (var child in InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart.GetChildren<IComponent>())
            {
                if (child.Source == initializer.Profile)
                {
                    component = child;
                    break;
                }
            }
            var script = new StringBuilder();
            // Both branches write the same three lines. The ByQuery branch passes the constant,
            // and the other branch passes the current mode, so in effect each passes the current
            // mode.
            if (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode == ScriptSelectionMode.ByQuery)
            {
                var beamEval = ScriptingHelper.GenerateSelection(initializer.Beams, ScriptSelectionMode.ByQuery);
                // The single component is wrapped in a list because GenerateSelection takes a
                // collection.
                var profileEval = ScriptingHelper.GenerateSelection(Collections.ListHelper.List(component), ScriptSelectionMode.ByQuery);
                script.AppendLine(string.Format("beams = {0}", beamEval));
                script.AppendLine(string.Format("profile = {0}", profileEval));
                // The call refers to the "beams" and "profile" variables assigned on the two lines
                // before it.
                script.AppendLine(String.Format("result = Beam.SetProfile(beams, profile)"));
            }
            else
            {
                // The current SelectionMode is passed explicitly here, unlike the orientation
                // generator's one-argument call.
                var beamEval = ScriptingHelper.GenerateSelection(initializer.Beams, 
                    Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode);
                var profileEval = ScriptingHelper.GenerateSelection(Collections.ListHelper.List(component), 
                    Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode);
                script.AppendLine(string.Format("beams = {0}", beamEval));
                script.AppendLine(string.Format("profile = {0}", profileEval));
                // This is the same call text as the ByQuery branch, so the selection lines are the
                // only part that can differ.
                script.AppendLine(String.Format("result = Beam.SetProfile(beams, profile)"));
            }
            return script.ToString();
        }
    }
}
