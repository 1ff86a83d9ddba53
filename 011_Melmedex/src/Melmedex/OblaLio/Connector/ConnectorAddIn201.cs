using System;
using System.IO;
using OblaLio;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Extensibility;
using Melmedex.OblaLio.Connector.Properties;

namespace Melmedex.OblaLio.Connector
{
    public class ConnectorAddIn201 : AddIn, IExtensibility, ICommandExtensibility, IRibbonExtensibility
    {
        Helper helper;
        public IHelper CreateHelper(ICallback callback)
        {
            helper = new Helper(callback);
            return helper;
        }

        public uint PlugInId
        {
            get { return GetPlugInId(); }
        }
        
        public static uint GetPlugInId()
        {
            SyreNor.PluginAddin plugin = AddIn.GetInstance<SyreNor.PluginAddin>();
            // Returns 0 when the plug-in add-in instance is not present.
            return (object)plugin != null ? plugin.PlugInId : 0;
        }

        /// <summary>
        /// Establishes the connection to the application. This function is
        /// called only once when the plug-in is being loaded.
        /// </summary>
        /// <returns>
        /// True if the plug-in is to be loaded.
        /// </returns>
        public bool Connect()
        {
            // Loading needs both the license check and the simulation software; if either fails,
            // the plug-in is not loaded.
            return Application.CheckLicense("PELRAVEX") && SyreNor.PluginAddin.MelmedexIsInstalled;
        }

        /// <summary>
        /// Breaks the connection to the application. This function 
        /// is to be called as the application is terminating.
        /// </summary>
        public void Disconnect()
        {
        }

        /// <summary>
        /// Initializes the plug-in. It is called after Connect on startup.
        /// </summary>
        public void Initialize()
        {
            // Only add the Save Project command when not in Discovery Mode
            if (!Application.CheckLicense("DiscoveryLive") && !Application.CheckLicense("DiscoveryOblaLio"))
            {
                // The command name must match the ribbon's command reference, e.g.
                // "Melmedex.20.1.SaveProject".
                Command saveCommand = Command.Create(string.Format("Melmedex.{0}.SaveProject", "20.1"));
                saveCommand.Text = Resources.SaveProjectCommandText;
                saveCommand.Hint = Resources.SaveProjectCommandHint;
                saveCommand.Image = Properties.Resources.MelmedexLogo;
                saveCommand.Updating += SaveProject_Updating;
                saveCommand.Executing += SaveProject_Executing;
            }

            Command updateCommand = Command.Create(string.Format("Melmedex.{0}.UpdateParameters", "20.1"));
            updateCommand.Text = Resources.UpdateParametersCommandText;
            updateCommand.Hint = Resources.UpdateParametersCommandHint;
            updateCommand.Image = Resources.UpdateParameters;
            updateCommand.Updating += UpdateParameters_Updating;
            updateCommand.Executing += UpdateParameters_Executing;
        }

        void SaveProject_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = helper != null && helper.IsConnected;
        }

        void SaveProject_Executing(object sender, CommandExecutingEventArgs e)
        {
            if (helper == null) return;
            // Saving runs on a background thread so the command returns without waiting; helper is
            // captured when the task runs, so the null check above covers only the moment of
            // dispatch.
            ThreadHelper.StartBackgroundThread(new global::OblaLio.Task(delegate
            {
                helper.SaveProject();
            }));
        }

        void UpdateParameters_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = helper != null && helper.IsConnected && helper.DocumentIsActive && helper.HasParameters;
        }

        void UpdateParameters_Executing(object sender, CommandExecutingEventArgs e)
        {
            if (helper == null) return;
            // Unlike saving, this runs on the calling thread.
            helper.UpdateParameterValuesWithUnits();
        }

        public string GetCustomUI()
        {
            // The ribbon markup carries a [VERSION] placeholder; it must be replaced with the same
            // "20.1" used in the command names, or ribbon buttons would not find their commands.
            return Resources.Ribbon.Replace("[VERSION]", "20.1");
        }
    }
}
