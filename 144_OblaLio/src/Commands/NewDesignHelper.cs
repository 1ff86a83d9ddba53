/*
 * Runs the units command with a new design's own unit settings, then initializes detail settings
 * for its window; does nothing unless both are non-null.
 */
using OblaLio;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    static class NewDesignHelper
    {
        public static void JournalNewDesignSettings(IDesign design, IInteractionWindow newWindow)
        {
            if (design != null && newWindow != null)
            {
                IDocumentUnits units = DocumentUnitHelper.GetDocumentUnits(design.Context);
                // Reads the units from the design's context and hands them straight back to the
                // command.
                SetUnitsCommand.Execute(design,
                    units.Units,
                    units.AlternateUnits,
                    units.UnitsSecondary,
                    units.AlternateUnitsSecondary,
                    false,
                    true,
                    null);

                InitializeDetailSettingsCommand.Execute(newWindow);
            }
        }
    }
}
