/*
 * Opens the mouse gesture card PDF. It tries three sources in order: a localized file on disk, a
 * localized copy online, then the default online file. The commandName constant is used both to
 * register the command and as the key for DSMAddin.GetUrl, so renaming it changes both.
 */
using OblaLio.Api.V17;
using OblaLio.Api.V17.Extensibility;
using System.Diagnostics;
using System.Drawing;

namespace OblaLio.DSMAddin
{
    using global::OblaLio.Api.V17;
    class OpenGesturesCard : CommandCapsule
    {
        public OpenGesturesCard() : base(
        commandName,
        Properties.Resources.GesturesCardText,
        Properties.Resources.MouseGestureCard,
        Properties.Resources.GesturesCardHint) { }
        const string commandName = "OblaLio.DSMAddin.OpenGesturesCard";
        protected override void OnInitialize(Command command)
        {
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = true;
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            string filename = "Gesture_card.pdf";

            // 1. Check for local localized file
            string localFile;
            if (DSMAddin.GetLocalizedFilePath(filename, out localFile))
            {
                Process.Start(localFile);
                // Returning here skips the online lookup once a local copy has been opened.
                return;
            }

            // 2. Check for online localized folder
            string onlineLocalizedUrl = DSMAddin.GetLocalizedFileUrl(filename, DSMAddin.GetUrl(commandName));
            
            // 3. Verify if online file exists, fallback to the default file if not
            if (!DSMAddin.OnlineLocalizedFileExists(onlineLocalizedUrl))
            {
                // Joined by plain concatenation, so the base from GetUrl must already end with a
                // separator for the file name to land inside that folder.
                onlineLocalizedUrl = DSMAddin.GetUrl(commandName) + filename;
            }

            Process.Start(onlineLocalizedUrl);
        }
    }
}
