/*
 * Sets the application's lighting scheme as a journaled command. Either static Execute overload
 * builds a command and passes it to the current session, returning that call's result. Only Apply
 * changes state, by writing the scheme into the default user settings. Signature writes the scheme
 * as XML in the same Options struct that the second Execute overload accepts.
 */
using System;
using System.Xml.Serialization;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;
using OblaLio.UICommands;

namespace OblaLio.Commands
{
    public class ChangeLightingSchemeCommand : ICommand, IJournalCommand
    {
        private LightingScheme lightingScheme;

        /// <summary>
        /// Returns whatever Session.Current.ExecuteCommand reports. The constructor only stores the
        /// scheme, so nothing changes until the session runs Apply.
        /// </summary>
        public static bool Execute(LightingScheme lightingScheme)
        {
            ICommand command = new ChangeLightingSchemeCommand(lightingScheme);
            return Session.Current.ExecuteCommand(command);
        }

        public static bool Execute(Options options)
        {
            ICommand command = new ChangeLightingSchemeCommand(options);
            return Session.Current.ExecuteCommand(command);
        }

        private ChangeLightingSchemeCommand(LightingScheme lightingScheme)
        {
            this.lightingScheme = lightingScheme;
        }

        private ChangeLightingSchemeCommand(Options options)
        {
            this.lightingScheme = options.LightingScheme;
        }

        /// <summary>
        /// The display name comes from the UI command registered as "ChangeLightingScheme".
        /// </summary>
        public string Name
        {
            get { return UICommandManager.Instance.GetUICommand("ChangeLightingScheme").Text; }
        }

        public void Prepare()
        {

        }

        public void Apply()
        {
            UserSettings.Default.LightingScheme = this.lightingScheme;
        }

        public void Finally(bool succeeded)
        {
        }

        public void Complete()
        {
            // Nothing
        }

        public bool IsAborted
        {
            get { return false; }
        }

        [Serializable]
        public struct Options
        {
            public LightingScheme LightingScheme;

            public Options(LightingScheme lightingScheme)
            {
                this.LightingScheme = lightingScheme;
            }
        }

        public string Signature
        {
            // A fresh Options is built from the stored field on each read, and the XML is written
            // with no namespace.
            get { return XmlNoNamespaceWriter.ToXmlString(new Options(this.lightingScheme), null); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }
}
