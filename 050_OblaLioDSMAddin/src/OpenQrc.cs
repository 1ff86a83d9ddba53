/*
 * Opens the QRC PDF. It follows the same order as the gesture card: a localized local file, then a
 * localized online file that must be confirmed to exist, then the default file under the command's
 * base URL. The commandName constant both names the command and keys the URL lookup.
 */
using OblaLio.Api.V17;
using OblaLio.Api.V17.Extensibility;
using System.Diagnostics;
using System.Drawing;

namespace OblaLio.DSMAddin
{
    using global::OblaLio.Api.V17;
    class OpenQrc : CommandCapsule
    {
        public OpenQrc() : base(
        commandName,
        Properties.Resources.QrcText,
        Properties.Resources.QrcImage,
        Properties.Resources.QrcHint) { }
        const string commandName = "OblaLio.DSMAddin.OpenQrc";

        protected override void OnInitialize(Command command)
        {
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = true;
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            string filename = "QRC.pdf";

            // 1. Check for local localized file
            string localFile;
            if (DSMAddin.GetLocalizedFilePath(filename, out localFile))
            {
                Process.Start(localFile);
                // Stops here so that no online check is made when a local file was found.
                return;
            }

            // 2. Check for online localized folder
            string onlineLocalizedUrl = DSMAddin.GetLocalizedFileUrl(filename, DSMAddin.GetUrl(commandName));
            
            // 3. Verify if online file exists, fallback to the default file if not
            if (!DSMAddin.OnlineLocalizedFileExists(onlineLocalizedUrl))
            {
                // The file name is appended directly to the base URL, so a base that lacks a
                // trailing separator yields a malformed address.
                onlineLocalizedUrl = DSMAddin.GetUrl(commandName) + filename;
            }

            Process.Start(onlineLocalizedUrl);
        }
    }
}
