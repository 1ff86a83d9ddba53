using System;
using System.IO;
using System.Collections.Generic;
using MELMEDEX.CAD.Teamcenter.Utilities;

namespace MELMEDEX.CAD.Teamcenter.Configuration
{
    /// <summary>
    /// A single Installation is created lazily through Instance and rebuilt when InstallDirectory
    /// changes.
    /// </summary>
    public class Installation
    {

		public Version Version;
		/// <summary>
		/// Cleared by the InstallDirectory setter so that the next Instance access reads the new
		/// directory.
		/// </summary>
		private static Installation instance = null;
        private Configurations tcConfigs = null;
        internal string ConfigXMLPath = null;

        /// <summary>
        /// Static, so it survives a reset of instance. It stays empty until the constructor or the
        /// setter fills it.
        /// </summary>
        private static string _InstallDir = string.Empty;

        public static Installation Instance
        {
            get
            {
                if (instance == null)
                {
                    // The constructor reads and parses the configuration file. Reader exceptions
                    // surface on this access, instance stays null, and the next access tries
                    // again.
                    instance = new Installation();
                }
                return instance;
            }
        }

        internal int _Valid = -1;
        internal int _ValidDir = -1;


        /// <summary>
        /// Default class constructor.
        /// </summary>
        private Installation()
        {
            // A directory set earlier through InstallDirectory takes precedence over
            // Constants.INSTALL_ROOT.
            if (string.IsNullOrEmpty(_InstallDir))
            {
                _InstallDir = Constants.INSTALL_ROOT;
            }
            ReadConfiguration();
        }

        

        public static string InstallDirectory
        {
			get
			{
				return _InstallDir;
			}
            set
            {
                if (! string.IsNullOrEmpty(value))
                {
                    // Paths that differ only in case or in a trailing separator do not reset the
                    // instance. While _InstallDir is empty, any non-empty value compares as
                    // different and is applied.
                    if (TCUtilities.ComparePaths(value, _InstallDir) != 0)
                    {
                        _InstallDir = value;
                        // Callers that still hold the old Installation keep its configurations.
                        // Only the next Instance access reads the new directory.
                        Installation.instance = null;
                    }
                }        
            }
        }


        private void ReadConfiguration()
        {
            // The file is read at most once for each Installation.
            if(this.tcConfigs != null)
            {
                return;
            }

            ConfigurationReader cReader = new ConfigurationReader(this.ConfigurationXMLPath);
            tcConfigs = cReader.Read();
			this.Version = cReader.GetVersion();

        }

        /// <summary>
        /// Get the configurations on this machine.
        /// </summary>
        public Configurations Configurations
        {
            get
            {
                return tcConfigs;
            }
        }

        /// <summary>
        /// Get the configuration XML file path for this machine.
        /// </summary>
        public string ConfigurationXMLPath
        {
            get
            {
                // The path is cached on first use and is not recomputed for this instance.
                if(this.ConfigXMLPath != null)
                {
                    return this.ConfigXMLPath;
                }

                this.ConfigXMLPath = Constants.ConfigXMLPath(_InstallDir);
                return this.ConfigXMLPath;
            }
        }


        /// <summary>
        /// Is the current installation valid. The installation directory must be valid
        /// and all the configurations read from it must be valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (_Valid < 0)
                {
                    _Valid = 1;
                    // Both checks are computed once and then cached for the lifetime of this
                    // instance.
                    if (! IsValidDirectory || this.tcConfigs == null || ! this.tcConfigs.IsValid)
                    {
                        _Valid = 0;
                    }
                }

                return _Valid == 1;
            }
        }

        /// <summary>
        /// Check to see if this installation is valid or not. This validation checks the
        /// installation directory and the configuration XML file exists
        /// on this machine.
        /// </summary>
        public bool IsValidDirectory
        {
            get
            {
                if (_ValidDir < 0)
                {
                    // Checks the current static _InstallDir, which is the directory this instance
                    // was built from unless it has been changed since.
                    _ValidDir = IsValidInstall(_InstallDir) ? 1 : 0;
                }
                return _ValidDir == 1;
            }
        }

        /// <summary>
        /// Is the given installation valid or not?
        /// </summary>
        public static bool IsValidInstall(string installDir)
        {
            string configXMLPath = Constants.ConfigXMLPath(installDir);

            // Whitespace-only, missing or file-less directories are all rejected the same way.
            if (TCUtilities.IsNullEmptyOrSpaces(installDir) ||
                !Directory.Exists(installDir) || 
                !File.Exists(configXMLPath))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Find a specific server in the installed Teamcenter configurations
        /// on this machine.
        /// </summary>
        /// <param name="serverPath">Path to the server.</param>
        public Server FindServer(string serverPath)
        {
            if (this.Configurations == null)
            {
                return null;
            }
            return this.Configurations.Find(serverPath);
        }

        
        /// <summary>
        /// Select the current server.
        /// </summary>
        /// <param name="configName"></param>
        /// <param name="serverPath"></param>
        public Server SelectServer(string configName, string serverPath)
        {
            if (this.Configurations == null)
            {
                return null;
            }
            // The result is ignored. An unknown configName keeps the previous selection, which is
            // index 0 by default, and its server is used.
            this.Configurations.Select(configName);
            if (this.Configurations.Selected == null)
            {
                return null;
            }
            // When no server matches, the previous server index is kept. It starts at -1, in which
            // case null is returned.
            this.Configurations.Selected.Select(serverPath);
            return this.Configurations.Selected.Selected;
        }


        /// <summary>
        /// Get all the server names.
        /// </summary>
        public Dictionary<string, string> GetServerNames()
        {
            if (this.Configurations == null)
            {
                return null;
            }
            return this.Configurations.GetServerNames();
        }

        /// <summary>
        /// Get all the servers.
        /// </summary>
        public Dictionary<string, Server> GetServers()
        {
            if (this.Configurations == null)
            {
                return null;
            }
            return this.Configurations.GetServers();
        }

        /// <summary>
        /// Get all the servers in this installation.
        /// </summary>
        public List<Server> Servers
        {
            get
            {
                if (this.Configurations == null)
                {
                    return null;
                }
                return this.Configurations.Servers;
            }
        }
    }
}
