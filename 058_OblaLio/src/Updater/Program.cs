/*
 * Starts the updater UI after reading optional Name=Value command-line arguments. The language and
 * application path go into the form, while the serial number, transport, test URL and
 * internal-server flag go into UpdateManager's static settings. Arguments are parsed before
 * Application.Run, so both the form and the manager see them.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

namespace OblaLio.Updater
{
	static class Program
	{
		private static string twoLetterISOLanguageName;

		private static string applicationPath;

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// Getting the command line arguments
			GetCommandLineArguments();
			// Running the updater UI
			Application.Run(new UpdatesForm { TwoLetterISOLanguageName = twoLetterISOLanguageName, ApplicationPath = applicationPath });
		}

		/// <summary>
		/// Sets the current thread's UI culture from a culture name. A null or empty name leaves
		/// the culture unchanged, and a name that makes CultureInfo throw ArgumentException is
		/// ignored.
		/// </summary>
		public static void SetUICulture(string uiCulture)
		{
			// Handling construct with exceptions.
			try
			{
				if (!String.IsNullOrEmpty(uiCulture))
				{
					var culture = new CultureInfo(uiCulture);
					Thread.CurrentThread.CurrentUICulture = culture;
				}
			}
			catch (ArgumentException)
			{	
			}
		}

		// Getting the optional command line parameters
		private static void GetCommandLineArguments()
		{
			if (Environment.GetCommandLineArgs().Length == 0) return;
			// Checking if command line arguments passed
			foreach (string arg in Environment.GetCommandLineArgs())
			{
				// The split happens at most once, so a value that contains '=' stays whole:
				// "TestURL=h?a=b" gives key "TestURL" and value "h?a=b". Arguments without '=',
				// such as the executable path, are skipped.
				string[] splittedArgs = arg.Split(new[] { '=' }, 2);
				if (splittedArgs.Length >= 2)
				{
					switch (splittedArgs[0])
					{
						case "TwoLetterISOLanguageName":
							// The assignment stores the language for the form and passes the same
							// value to SetUICulture.
							SetUICulture(twoLetterISOLanguageName = splittedArgs[1]);
							break;
						case "ApplicationPath":
							applicationPath = splittedArgs[1];
							break;
						case "SerialNumber":
							UpdateManager.SerialNumber = splittedArgs[1];
							break;
						case "Transport":
							UpdateManager.TransportMechanism = splittedArgs[1];
							break;
						case "TestURL":
							UpdateManager.TestUrl = splittedArgs[1];
							// A test URL implies the internal server. A later
							// UseInternalUpdateServer argument can still override this, because
							// arguments are handled in order.
							UpdateManager.UseInternalWebServer = true;
							break;
						case "UseInternalUpdateServer":
							// Convert.ToBoolean accepts "true" or "false" in any case and throws
							// FormatException on anything else, which is not caught here.
							UpdateManager.UseInternalWebServer = Convert.ToBoolean(splittedArgs[1]);
							break;
					}
				}
			}
		}
	}
}
