using System;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;

using OblaLio.Journal;
using OblaLio.UserInterface;

using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using System.Diagnostics;

namespace OblaLio.Commands
{
    /// <summary>
    /// Command that applies the current object's detail settings through the shared base command,
    /// with backup of detail settings turned off while it applies.
    /// </summary>
    public class InitializeDetailSettingsCommand : AbstractSetDetailSettingsCommand
    {
        private static bool Execute(IInteractionWindow window, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings, IUserDetailSettings userSettings)
        {
            // Packs the loose flags into one arguments object so every path reaches the command
            // through the same constructor.
            return Execute(window, new SetDetailSettingsCommandArguments(applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings, userSettings));
        }

        private static bool Execute(IInteractionWindow window, SetDetailSettingsCommandArguments arguments)
        {
            // Runs the command through the current session and returns whatever ExecuteCommand
            // reports.
            return Session.Current.ExecuteCommand(new InitializeDetailSettingsCommand(window, arguments));
        }

        /// <summary>
        /// Entry point for XML-serialized arguments, such as when a journal is replayed.
        /// </summary>
        public static bool Execute(IInteractionWindow window, string xml)
        {
            SetDetailSettingsCommandArguments arguments = null;

            try
            {
                arguments = XmlNoNamespaceWriter.FromXmlString<SetDetailSettingsCommandArguments>(xml);
            }
            catch (Exception exc)
            {
                // A parse failure is traced with the journal replay step number and returns false,
                // so nothing is executed with partial arguments.
                Trace.WriteLine("Failed to parse SetDetailSettingsCommandArguments at journal line " + JournalManager.Instance.JournalReplayingStepNumber + "\n" + exc.Message);
                return false;
            }

            return Execute(window, arguments);
        }

        /// <summary>
        /// Builds the arguments from the window's own object; a missing or deleted object returns
        /// false before any command is created.
        /// </summary>
        public static bool Execute(IInteractionWindow window)
        {
            IEvaluation evaluation = window.Object;

            if (evaluation == null || evaluation.IsDeleted)
            {
                return false;
            }

            // Three states matter here: only an explicit false clears the settings, while null or
            // true reads the object's current settings.
            bool? independentOverrideBool = DetailSettingsHelper.HasIndependentOverrideSettings(evaluation);

            IDetailSettings detailSettings;
            if (independentOverrideBool.HasValue && !independentOverrideBool.Value)
            {
                // not using independent override settings, so wipe out settings
                detailSettings = null;
            }
            else
            {
                detailSettings = DetailSettingsHelper.GetSettings(evaluation);
            }

            // Scoped to the current object only; the cast lets a null pass through but throws if
            // the settings object does not implement IUserDetailSettings.
            return Execute(window: window,
                applyToAllFutureDocuments: false,
                applyToCurrentObject: true,
                hasIndependentOverrideSettings: independentOverrideBool,
                userSettings: (IUserDetailSettings)detailSettings);
        }

        public InitializeDetailSettingsCommand(IInteractionWindow window, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings, IUserDetailSettings userSettings)
            : this(window, new SetDetailSettingsCommandArguments(applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings, userSettings))
        {
        }

        public InitializeDetailSettingsCommand(IInteractionWindow window, SetDetailSettingsCommandArguments arguments)
            : base(window, arguments)
        {
        }

        /// <summary>
        /// The using block ends the SetFlag scope once base.Apply returns or throws, so the flag is
        /// set only for this apply.
        /// </summary>
        public override void Apply()
        {
            using (new SetFlag(DetailSettingsHelper.DisableBackupOfDetailSettingsForRunningJournals, true, true))
            {
                base.Apply();
            }
        }
    }

    /// <summary>
    /// Command for a settings change made by the user; unlike the initializing command, it lets
    /// backups of detail settings happen.
    /// </summary>
    public class UserModifyDetailSettingsCommand : AbstractSetDetailSettingsCommand
    {      
        public static bool Execute(IInteractionWindow window, SetDetailSettingsCommandArguments arguments)
        {
            return Session.Current.ExecuteCommand(new UserModifyDetailSettingsCommand(window, arguments));
        }

        /// <summary>
        /// Same parse-then-execute path as the initializing command: a bad XML string is traced and
        /// returns false.
        /// </summary>
        public static bool Execute(IInteractionWindow window, string xml)
        {
            SetDetailSettingsCommandArguments arguments = null;

            try
            {
                arguments = XmlNoNamespaceWriter.FromXmlString<SetDetailSettingsCommandArguments>(xml);
            }
            catch (Exception exc)
            {
                Trace.WriteLine("Failed to parse SetDetailSettingsCommandArguments at journal line " + JournalManager.Instance.JournalReplayingStepNumber + "\n" + exc.Message);
                return false;
            }

            return Execute(window, arguments);
        }

        public UserModifyDetailSettingsCommand(IInteractionWindow window, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings, IUserDetailSettings userSettings)
            : this(window, new SetDetailSettingsCommandArguments(applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings, userSettings))
        {
        }

        public UserModifyDetailSettingsCommand(IInteractionWindow window, SetDetailSettingsCommandArguments arguments)
            : base(window, arguments)
        {
        }

        public override void Apply()
        {
            // Clears the backup-disabling flag if it is still set before applying, so this change
            // is not applied with backups off.
            if ((bool)DetailSettingsHelper.DisableBackupOfDetailSettingsForRunningJournals)
            {
                DetailSettingsHelper.DisableBackupOfDetailSettingsForRunningJournals = (Flag)false;
            }

            base.Apply();
        }
    }
}
