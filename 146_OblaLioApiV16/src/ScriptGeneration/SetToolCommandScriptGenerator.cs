/*
 * Records switches of the section tool between no section and plane mode. GeneratePreScript must
 * run first: it stores the mode at that moment and, in plane mode, the prime selection points when
 * they can define a sketch plane. GenerateScript compares that stored mode with the initializer's
 * current mode. Going from None to Plane emits a switch to solid view mode, and going from Plane
 * to None emits the captured selection as a SetSketchPlane call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class SetToolCommandScriptGenerator : ScriptGenerator<SetToolCommandInitializer>
    {
        private SectionMode? _oldMode;
        private ICollection<Tuple<ScriptSelectionMode, object>> _selectionInfo;

        public override void GeneratePreScript(SetToolCommandInitializer initializer)
        {
            _oldMode = initializer.Mode;
            // Cleared on every pre-script so a selection captured for an earlier command is never
            // replayed.
            _selectionInfo = null;

            // Determine the current selection from in the 3D window
            if (initializer.Mode == SectionMode.Plane && initializer.PrimeSelectionPoints != null &&
                ViewHelper.TrySetPlaneFromSelection(initializer.PrimeSelectionPoints) != null)
                _selectionInfo = initializer.PrimeSelectionPoints.Select(p => p.ToSelection()).ToList();
        }

        public override string GenerateScript(SetToolCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            ICommandInfo cInfo = initializer.CommandInfo;

            if(_oldMode == SectionMode.None && initializer.Mode == SectionMode.Plane)
            {
                // For example, with a command name present the line reads "result =
                // ViewHelper.SetViewMode(InteractionMode.Solid, " followed by that name; without
                // one the call takes no second argument.
                sb.AppendLine(string.Format("result = ViewHelper.SetViewMode(InteractionMode.Solid{0})",
                    cInfo == null ? string.Empty : (", " + cInfo.Name)));
                // Stored so that a later GenerateScript without a new pre-script treats Plane as
                // the previous mode.
                _oldMode = initializer.Mode;
            }

            if (_oldMode == SectionMode.Plane && initializer.Mode == SectionMode.None)
            {
                // If no plane-defining selection was captured, the Plane to None switch produces
                // an empty script.
                if(_selectionInfo != null && _selectionInfo.Any())
                {
                    sb.AppendLine(_selectionInfo.RecordSelection("selection"));
                    sb.AppendLine(string.Format("result = ViewHelper.SetSketchPlane(selection)"));

                    // The session flag is set only when a sketch-plane line has actually been
                    // written.
                    UserInterface.Session.Current.ScriptingContext.HasRecordedSketch = true;
                }
            }

            string returnValue = sb.ToString();
            sb.Clear();
            return (returnValue);
        }
    }
}
