/*
 * An add-in for the OblaLio host that loads only under a license and install check. It registers a
 * SaveProject command, unless a Discovery license is held, and an UpdateParameters command, and
 * supplies ribbon markup with the version filled in. Both commands hand their work to the Helper
 * built in CreateHelper. Until that call, their Updating handlers keep them disabled and their
 * Executing handlers do nothing. SaveProject runs on a background thread, while UpdateParameters
 * runs on the calling thread.
 */
using System;
using System.Windows.Forms;

using OblaLio.Api.V18;
using OblaLio.Api.V18.Extensibility;
using Melmedex.OblaLio.Connector.Properties;

namespace Melmedex.OblaLio.Connector
{
    using global::OblaLio;

    public class ConnectorAddIn194 : AddIn, IExtensibility, ICommandExtensibility, IRibbonExtensibility
    {
        /// <summary>
        /// Set only by CreateHelper and null before that, which is why every handler checks it.
        /// </summary>
        private Helper helper;

        #region IExtensibility
        public IHelper CreateHelper(ICallback callback)
        {
            this.helper = new Helper(callback);
            return this.helper;
        }

        public uint PlugInId { get { return ConnectorAddIn194.GetPlugInId(); } }
        /// <summary>
        /// Reads the id from the SyreNor.PluginAddin instance and returns 0 when no such instance
        /// is found.
        /// </summary>
        public static uint GetPlugInId()
        {
            SyreNor.PluginAddin pluginaddin = AddIn.GetInstance<SyreNor.PluginAddin>();
            if (pluginaddin != null)
            {
                return pluginaddin.PlugInId;
            }

            return 0;
        }

        /// <summary>
        /// The add-in loads only when the PELRAVEX license is available and MelmedexIsInstalled is true.
        /// </summary>
        public bool Connect()
        {
            return (global::OblaLio.Api.V18.Application.CheckLicense("PELRAVEX") &&
                SyreNor.PluginAddin.MelmedexIsInstalled);
        }

        public void Disconnect() { }
        #endregion
        #region ICommandExtensibility
        public void Initialize()
        {
            // SaveProject is registered only when neither Discovery license is held, while
            // UpdateParameters below is registered in every case.
            if (!global::OblaLio.Api.V18.Application.CheckLicense("DiscoveryLive") &&
                !global::OblaLio.Api.V18.Application.CheckLicense("DiscoveryOblaLio"))
            {
                // The id is built as "Melmedex.19.4.SaveProject" and must match the id used in the
                // ribbon markup.
                Command MerkSaveProject = Command.Create(string.Format("Melmedex.{0}." + "SaveProject", "19.4"));

                MerkSaveProject.Text = Resources.SaveProjectCommandText;
                MerkSaveProject.Hint = Resources.SaveProjectCommandHint;
                MerkSaveProject.Image = Resources.MelmedexLogo;
                MerkSaveProject.Updating += this.SaveProject_Updating;
                MerkSaveProject.Executing += this.SaveProject_Executing;
            }

            // The id becomes "Melmedex.19.4.UpdateParameters", built the same way as the save
            // command's id.
            Command MerkUpdateParameters = Command.Create(string.Format("Melmedex.{0}." + "UpdateParameters", "19.4"));

            MerkUpdateParameters.Text = Resources.UpdateParametersCommandText;
            MerkUpdateParameters.Hint = Resources.UpdateParametersCommandHint;
            MerkUpdateParameters.Image = Resources.UpdateParameters;
            MerkUpdateParameters.Updating += this.UpdateParameters_Updating;
            MerkUpdateParameters.Executing += this.UpdateParameters_Executing;
        }

        private void SaveProject_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = (helper != null && helper.IsConnected);
        }

        private void SaveProject_Executing(object sender, CommandExecutingEventArgs e)
        {
            if (helper != null)
            {
                // Saving runs off the calling thread, so the handler returns before the save
                // finishes.
                ThreadHelper.StartBackgroundThread(new Task(delegate
                {
                    helper.SaveProject();
                }));
            }
        }

        /// <summary>
        /// Enabled only with a connected helper, an active document and parameters present, all
        /// checked each time the host refreshes the command.
        /// </summary>
        private void UpdateParameters_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = (helper != null && helper.IsConnected && helper.DocumentIsActive && helper.HasParameters);
        }

        private void UpdateParameters_Executing(object sender, CommandExecutingEventArgs e)
        {
            if (this.helper != null)
            {
                this.helper.UpdateParameterValuesWithUnits();
            }
        }
        #endregion
        #region IRibbonExtensibility
        /// <summary>
        /// Every "[VERSION]" placeholder in the ribbon resource becomes "19.4", so the markup can
        /// refer to the versioned command ids registered in Initialize.
        /// </summary>
        public string GetCustomUI()
        {
            return Resources.Ribbon.Replace("[VERSION]", "19.4");
        }
        #endregion
    }
}
