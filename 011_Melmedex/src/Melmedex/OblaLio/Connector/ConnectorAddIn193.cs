/*
 * Registers a save-project command and an update-parameters command with the host and supplies the
 * ribbon definition from resources. The host passes a callback to CreateHelper, and the resulting
 * Helper is kept in a field that every command handler reads. Until that happens, the handlers do
 * nothing and both Updating handlers disable their commands. Enablement is recomputed from helper
 * state on each Updating event. Saving runs on a background thread, while the parameter update
 * runs on the thread that raised Executing.
 */
namespace Melmedex.OblaLio.Connector
{
    using SyreNor;
    using Properties;
    using global::OblaLio;
    using global::OblaLio.Api.V18;
    using global::OblaLio.Api.V18.Extensibility;
    using System;
    using System.Drawing;

    public class ConnectorAddIn193 : AddIn, IExtensibility, ICommandExtensibility, IRibbonExtensibility
    {
        private Helper helper;

        /// <summary>
        /// Each call replaces the stored helper, so handlers always act on the most recently
        /// created one.
        /// </summary>
        public IHelper CreateHelper(ICallback callback)
        {
            this.helper = new Helper(callback);
            return this.helper;
        }

        public uint PlugInId
        {
            get
            {
                return GetPlugInId();
            }
        }

        /// <summary>
        /// Returns 0 when no PluginAddin instance is found. Being static, it can be used without a
        /// connector instance.
        /// </summary>
        public static uint GetPlugInId()
        {
            PluginAddin instance = GetInstance<PluginAddin>();
            if (instance != null)
            {
                return instance.PlugInId;
            }
            return 0;
        }

        public bool Connect()
        {
            // Loading requires an PELRAVEX license and a workbench installation; if either is missing
            // the add-in stays out and none of its commands are created.
            return (Application.CheckLicense("PELRAVEX") && PluginAddin.MelmedexIsInstalled);
        }

        public void Disconnect()
        {
        }

        public void Initialize()
        {
            // The save command is created only when neither Discovery license is held. Otherwise
            // it never exists, and its handlers are never attached.
            if (!Application.CheckLicense("DiscoveryLive") && !Application.CheckLicense("DiscoveryOblaLio"))
            {
                Command command = Command.Create("Melmedex.19.3.SaveProject");
                command.Text = Resources.SaveProjectCommandText;
                command.Hint = Resources.SaveProjectCommandHint;
                command.Image = Resources.MelmedexLogo;
                command.Updating += new EventHandler<EventArgs>(this.SaveProject_Updating);
                command.Executing += new EventHandler<CommandExecutingEventArgs>(this.SaveProject_Executing);
            }
            Command command2 = Command.Create("Melmedex.19.3.UpdateParameters");
            command2.Text = Resources.UpdateParametersCommandText;
            command2.Hint = Resources.UpdateParametersCommandHint;
            command2.Image = Resources.UpdateParameters;
            command2.Updating += new EventHandler<EventArgs>(this.UpdateParameters_Updating);
            command2.Executing += new EventHandler<CommandExecutingEventArgs>(this.UpdateParameters_Executing);
        }

        private void SaveProject_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = ((this.helper != null) && this.helper.IsConnected);
        }

        private void SaveProject_Executing(object sender, CommandExecutingEventArgs e)
        {
            if (this.helper == null)
            {
                return;
            }
            // The save is moved off the event thread so Executing returns at once. The lambda
            // reads the field when it runs, not when it is queued.
            ThreadHelper.StartBackgroundThread(delegate {
                this.helper.SaveProject();
            });
        }

        /// <summary>
        /// All four conditions must hold. The null check comes first, so a missing helper
        /// short-circuits before any property is read.
        /// </summary>
        private void UpdateParameters_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = ((((this.helper != null) && this.helper.IsConnected) && this.helper.DocumentIsActive) && this.helper.HasParameters);
        }

        private void UpdateParameters_Executing(object sender, CommandExecutingEventArgs e)
        {
            // Only a null helper is checked here. The connected, active-document and parameter
            // checks happen only in UpdateParameters_Updating.
            if (this.helper != null)
            {
                this.helper.UpdateParameterValuesWithUnits();
            }
        }

        public string GetCustomUI()
        {
            return Resources.Ribbon;
        }
    }
}
