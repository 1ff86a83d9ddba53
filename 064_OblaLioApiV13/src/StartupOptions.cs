using System;

namespace OblaLio.Api.V13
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
            ExecutableFolder = Session.OblaLioFolder;
            AdditionalArguments = null;
        }

        /// <summary>Gets or sets the length of time, in milliseconds, to wait for the session to start.</summary>
        public int Timeout { get; set; }

        /// <summary>Gets or sets a value indicating whether to show the OblaLio splash screen on startup.</summary>
        public bool ShowSplashScreen { get; set; }

        /// <summary>Gets or sets a value indicating whether to show the OblaLio main window on startup.</summary>
        public bool ShowApplication { get; set; }

        /// <summary>Gets or sets the path to the folder containing OblaLio.exe.</summary>
        public string ExecutableFolder { get; set; }

        /// <summary>Gets or sets any additional arguments to use when starting the session.</summary>
        public string AdditionalArguments { get; set; }
    }
}
