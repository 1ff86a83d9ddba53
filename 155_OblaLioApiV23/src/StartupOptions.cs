using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using OblaLio.Api.V23.Internal;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <summary>Describes the state of optional settings used to start a session.</summary>
    /// <remarks>These options are used by calls to Session.Start.</remarks>
    [Serializable]
    public class StartupOptions
    {
        /// <summary>Initializes a new instance of the StartupOptions class.</summary>
        /// <param name="timeout">Length of time, in milliseconds, to wait for the session to start.</param>
        public StartupOptions(int timeout)
        {
            Timeout = timeout;
            ShowSplashScreen = true;
            ShowApplication = true;

            WindowState = null;
            DefaultUserSettingsFile = null;
            ManifestFile = null;
            // ExecutableFolder defaults to the resolved install folder. This is empty when the
            // registry lookup fails, and then Start throws FileNotFoundException.
            ExecutableFolder = Session.OblaLioFolder;
            AdditionalArguments = null;
        }

        /// <summary>Gets or sets the length of time, in milliseconds, to wait for the session to start.</summary>
        /// <value>The length of time, in milliseconds, to wait for the session to start.</value>
        public int Timeout { get; set; }

        /// <summary>Gets or sets a value indicating whether to show the OblaLio splash screen on startup.</summary>
        /// <value>true if the splash screen should be shown; otherwise, false.</value>
        public bool ShowSplashScreen { get; set; }

        /// <summary>Gets or sets a value indicating whether to show the OblaLio main window on startup.</summary>
        /// <value>true if the main window should be shown; otherwise, false.</value>
        public bool ShowApplication { get; set; }

        /// <summary>Gets or sets an object describing the state of the OblaLio main window.</summary>
        /// <value>An object describing the state of the OblaLio main window.</value>
        public ApplicationWindowState WindowState { get; set; }

        /// <summary>Gets or sets the path to the .xml file containing user settings.</summary>
        /// <value>The path to the .xml file containing user settings.</value>
        public string DefaultUserSettingsFile { get; set; }

        /// <summary>Gets or sets the path to the .xml file describing the add-ins that should be loaded into the session.</summary>
        /// <value>The path to the .xml file describing the add-ins that should be loaded into the session.</value>
        public string ManifestFile { get; set; }

        /// <summary>Gets or sets the path to the folder containing OblaLio.exe.</summary>
        /// <value>The path to the folder containing OblaLio.exe.</value>
        public string ExecutableFolder { get; set; }

        /// <summary>Gets or sets any additional arguments to use when starting the session.</summary>
        /// <value>Any additional arguments to use when starting the session.</value>
        public string AdditionalArguments { get; set; }
    }
}
