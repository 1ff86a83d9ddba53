/*
 * Command that applies a new set of physics result units to a document through the session's
 * command pipeline and records an undo entry. Apply first takes a snapshot of the global units. It
 * then either reapplies the document's default units globally or writes the chosen units into the
 * document's physics-units object. Finally it registers an undo action holding the snapshot and
 * the new set.
 */
using OblaLio.Commands;
using OblaLio.UserInterface;
using Prop = OblaLio.SpecialResultsFoundation.Properties.Resources;

namespace OblaLio.SpecialResultsFoundation
{
    public class ChangeApolloUnitsCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// Returns whatever the session reports for running the command.
        /// </summary>
        public static bool Execute(IDocument doc, ApolloUnitsSettings settings)
        {
            var cmd = new ChangeApolloUnitsCommand(doc, settings);
            return Session.Current.ExecuteCommand(cmd);
        }

        ChangeApolloUnitsCommand(IDocument doc, ApolloUnitsSettings settings)
        {
            this.doc = doc;
            this.settings = settings;
        }

        public string Name => Prop.ChangePhysicsUnitsCommandName;

        public bool IsAborted => false;

        public void Apply()
        {
            // A missing context or missing document units ends the command silently, and no undo
            // entry is recorded.
            var context = DocManager.Instance.GetContext(doc);
            if (context == null)
                return;

            var units = DocumentUnitHelper.GetUnits(context);
            if (units == null)
                return;

            // Captured before anything changes so that undo can restore the previous global units.
            var oldSettings = ApolloUnitsSettings.GetCurrentApolloUnitsSettings();

            // The updated settings must be default and the document must be unitless in order to keep it default
            if (DocumentPhysicsUnits.GetDocumentUnits(doc) == null && ApolloUnitsSettings.IsDefault(settings, units.IsMetric))
            {
                // A unitless document given default settings stays without a physics-units object;
                // the document's default units are pushed into the global units instead.
                var defaultSettings = ApolloUnitsSettings.GetDocumentApolloUnits(doc);
                defaultSettings.SetUnits();
            }
            else
            {
                // Otherwise the physics-units object is obtained from DemandUnits and only the
                // five physics units are stored on it. Length and energy stay with the document's
                // own units.
                var units2 = DocumentPhysicsUnits.DemandUnits(doc);

                units2.SpeedUnit = settings.VelocityResultUnit;
                units2.ForceUnit = settings.ForceResultUnit;
                units2.PressureUnit = settings.PressureResultUnit;
                units2.TemperatureUnit = settings.TemperatureResultUnit;
                units2.HeatFluxUnit = settings.HeatFluxResultUnit;
            }
          
            ApolloUnitsSettings.ApolloUnitsSettingsUndoAction.AddUndoAction(oldSettings, settings,
                UndoActionType.Normal);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// No journal signature is produced, and the command is not journaled before it runs.
        /// </summary>
        public string Signature => string.Empty;

        public bool IsJournaledBeforeExecuted => false;

        private IDocument doc;
        private ApolloUnitsSettings settings;
    }
}
