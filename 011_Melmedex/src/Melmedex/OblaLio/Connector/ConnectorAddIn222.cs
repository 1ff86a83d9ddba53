using System;
using System.Threading.Tasks;
using Melmedex.OblaLio.Connector.Properties;
using SyreNor;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Extensibility;

namespace Melmedex.OblaLio.Connector
{
    /// <summary>Defines an add-in related to simulation.</summary>
    public class ConnectorAddIn222 : AddIn, IExtensibility, ICommandExtensibility, IRibbonExtensibility
	{
		#region IExtensibility interface implementation
		/// <summary>Create a new instance of the add-in helper to handle server requests.</summary>
		/// <param name="callback">Callback interface for the client to server.</param>
		/// <returns>A client interface for the server to client communications.</returns>
		Helper helper;
		/// <summary>
		/// The helper kept here is shared by all command handlers; each call replaces the previous
		/// one.
		/// </summary>
		public IHelper CreateHelper(ICallback callback)
		{
			helper = new Helper(callback);
			return helper;
		}
		#endregion

		#region Plugin Wrapper
		/// <summary>Get the integer PlugInId.</summary>
		/// <returns OblaLio="Integer">The Plugins InstanceId.</returns> 
		public uint PlugInId { get { return GetPlugInId(); } }

        /// <summary>Get the integer PlugInId.</summary>
        /// <returns>The Plugins InstanceId.</returns> 
        public static uint GetPlugInId()
        {
            var addin = global::OblaLio.Api.V23.Extensibility.AddIn.GetInstance<PluginAddin>();
            if (addin != null)
            {
                return addin.PlugInId;
            }
            // Zero is returned when no PluginAddin instance is loaded, so callers must treat 0 as
            // "no plugin".
            return 0;
        }
        #endregion

        #region ICommandExtensibility interface implementation
        /// <returns>True, if license is valid.</returns>
        public bool Connect()
        {
            // Connecting requires both the PELRAVEX license and an installed simulation suite; failing
            // either refuses the connection.
            return Application.CheckLicense("PELRAVEX") && PluginAddin.MelmedexIsInstalled;
        }

        public void Disconnect()
        {
        }

		public void Initialize()
        {
            if(!Application.CheckLicense("DiscoveryLive"))
            {
                // The Save Project command is only registered when the DiscoveryLive license check
                // fails, so under that license the command never exists.
                Command saveProject = Command.Create(string.Format("Melmedex.{0}.SaveProject", "22.2"));
                saveProject.Text = Resources.SaveProjectCommandText;
                saveProject.Hint = Resources.SaveProjectCommandHint;
                saveProject.Image = Resources.MelmedexLogo;
                saveProject.Updating += SaveProject_Updating;
                saveProject.Executing += SaveProject_Executing;
            }

            Command updateParameters = Command.Create(string.Format("Melmedex.{0}.UpdateParameters", "22.2"));
            updateParameters.Text = Resources.UpdateParametersCommandText;
			updateParameters.Hint = Resources.UpdateParametersCommandHint;
			updateParameters.Image = Resources.UpdateParameters;
			updateParameters.Updating += UpdateParameters_Updating;
            updateParameters.Executing += UpdateParameters_Executing;

            try
            {
                // Any exception from this logging call is swallowed, so a failure here cannot stop
                // the add-in from initializing.
                global::OblaLio.Api.V23.Unsupported.Internal.MelmedexMethods.LogUpdateParameterCommand(updateParameters);
            }
            catch
            { }
        }
        #endregion

        #region Event Handlers / Check Methods
        private void SaveProject_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = helper != null && helper.IsConnected;
        }

        private void SaveProject_Executing(object sender, CommandExecutingEventArgs e)
        {
            if (helper != null)
            {
                // Saving runs on a background thread, so this handler returns before the save
                // completes.
                global::OblaLio.ThreadHelper.StartBackgroundThread(new global::OblaLio.Task(() => { helper.SaveProject(); }));

            }
        }

        private void UpdateParameters_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = helper != null && helper.IsConnected && helper.DocumentIsActive && helper.HasParameters;
        }

        private void UpdateParameters_Executing(object sender, CommandExecutingEventArgs e)
        {
            if (helper != null)
            {
                helper.UpdateParameterValuesWithUnits();
            }
        }
        #endregion

        #region IRibbonExtensibility members
        /// <summary>Get the Ribbon XML.</summary>
        /// <returns>The Ribbon XML as a <see href="http://msdn.microsoft.com/en-us/library/9c0eff8a(v=vs.71).aspx">String</see>.</returns>
        public string GetCustomUI()
        {
            // The placeholder "[VERSION]" in the ribbon XML must match the "22.2" used in the
            // command names, otherwise ribbon buttons would not bind to the registered commands.
            return Resources.Ribbon.Replace("[VERSION]", "22.2");
        }
        #endregion
    }
}
