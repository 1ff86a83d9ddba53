/*
 * Journal command that saves and restores the application settings. The parameterless Execute
 * passes a new instance to Session.Current.ExecuteCommand. Its Signature turns
 * ApplicationSettings.Default into namespace-free XML. Execute(xml) parses such XML back into
 * ApplicationSettings.Default and then runs the parameterless Execute. The Prepare, Apply,
 * Complete and Finally steps of the command do nothing.
 */
using System.Diagnostics;
using OblaLio.Journal;
using OblaLio.Xml.Serialization;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// SetApplicationSettingsCommand journal command
    /// </summary>
    public sealed class SetApplicationSettingsCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// Executes the command of setting the current application settings
        /// </summary>
        public static bool Execute()
        {
            return Session.Current.ExecuteCommand(new SetApplicationSettingsCommand());
        }

        /// <summary>
        /// Sets the application settings from XML
        /// </summary>
        /// <param name="xml"></param>
        public static bool Execute(string xml)
        {
            try
            {
                // If parsing fails, the assignment never happens and the previous
                // ApplicationSettings.Default stays in place.
                ApplicationSettings.Default = XmlNoNamespaceWriter.FromXmlString<ApplicationSettings>(xml);
            }
            catch (System.Xml.XmlException ex)
            {
                Trace.WriteLine("Failed to parse ApplicationSettings at journal line " + JournalManager.Instance.JournalReplayingStepNumber + "\n" + ex.Message);
                return false;
            }
            finally
            {
                // The finally block runs after a successful parse and after a parse failure alike,
                // so an axis length of 0 is replaced by 80 either way.
                if (ApplicationSettings.Default.CoordSysAxisLength == 0)
                {
                    ApplicationSettings.Default.CoordSysAxisLength = 80;
                }
            }

            // This line is only reached after a successful parse. Its result is whatever
            // Session.Current.ExecuteCommand returns.
            return Execute();
        }

        public string Name { get { return "Set Application Settings"; } }

        public void Prepare() { }

        public void Apply() { }

        public void Complete() { }

        public void Finally(bool succeeded) { }

        public bool IsAborted { get { return false; } }

        public string Signature
        {
            get
            {
                // The settings are serialized again on each read, so the text reflects
                // ApplicationSettings.Default as it is at that moment, including values set by
                // Execute(xml).
                return XmlNoNamespaceWriter.ToXmlString<ApplicationSettings>(ApplicationSettings.Default, null);
            }
        }

        public bool IsJournaledBeforeExecuted { get { return true; } }
    }
}
