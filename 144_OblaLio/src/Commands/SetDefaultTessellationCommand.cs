/*
 * Sets the default tessellation quality, storing it in the user settings and pushing it to the
 * graphics scene context in one Apply. The integer travels in an Arguments object that serializes
 * to XML for the journal. Signature writes that XML and the string overload of Execute reads it
 * back, so a replayed journal line becomes the same command.
 */
using OblaLio.Journal;
using OblaLio.Xml.Serialization;
using OblaLio.UserInterface;
using System.Xml;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OblaLio.Commands
{
    public sealed class SetDefaultTessellationCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// Journal payload holding one quality value. The XML serializer reads and writes it
        /// through the public TessellationQuality property, as Apply does.
        /// </summary>
        public sealed class Arguments
        {
            private int tessellationQuality;

            private Arguments() { }

            public Arguments(int tessellationQuality)
            {
                this.tessellationQuality = tessellationQuality;
            }

            public int TessellationQuality
            {
                get { return tessellationQuality; }
                set { tessellationQuality = value; }
            }
        }

        private Arguments arguments;

        public SetDefaultTessellationCommand(Arguments arguments)
        {
            this.arguments = arguments;
        }

        /// <summary>
        /// Changes the default tessellation quality of the windows.
        /// </summary>
        /// <returns>True if the command was successfully executed.</returns>
        public static bool Execute(Arguments arguments)
        {
            return Session.Current.ExecuteCommand(new SetDefaultTessellationCommand(arguments));
        }

        /// <summary>
        /// Changes the default tessellation quality of the windows.
        /// </summary>
        /// <returns>True if the command was successfully executed.</returns>
        public static bool Execute(string xml)
        {
            Arguments arguments = null;

            // Only XmlException is caught here. A parse failure is traced together with the
            // journal's current replay step number, and false is returned without running any
            // command; other exception types reach the caller.
            try
            {
                arguments = XmlNoNamespaceWriter.FromXmlString<Arguments>(xml);
            }
            catch (XmlException e)
            {
                Trace.WriteLine("Failed to parse SetDefaultTessellationCommand at journal line " + JournalManager.Instance.JournalReplayingStepNumber + "\n" + e.Message);
                return false;
            }

            return Execute(arguments);
        }

        public string Name
        {
            get { return "Set Default Tessellation Quality"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // The stored setting is written first, then the live scene context is given the same
            // value.
            UserSettings.Default.TessellationQuality = arguments.TessellationQuality;
            GraphicsSceneContext.SetTessellationQuality(arguments.TessellationQuality);
        }

        public void Complete()
        { }

        public void Finally(bool succeeded)
        { }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Signature
        {
            // Produces the XML that Execute(string) parses, so both sides use the same Arguments
            // shape.
            get { return XmlNoNamespaceWriter.ToXmlString<Arguments>(arguments); }
        }

        public bool IsJournaledBeforeExecuted { get => true; }
    }
}
