using System;
using System.Reflection;

namespace OblaLioPlugInBase
{
    public sealed class OblaLioPlugInBaseHelper
    {
        /// <summary>
        /// Method for displaying an error message in a OblaLio dependent way
        /// </summary>
        private readonly DisplayErrorMessage displayErrorMessage;
        /// <summary>
        /// A fully qualified display name, so only the assembly with this exact name, version and
        /// public key token satisfies the load.
        /// </summary>
        private readonly string scApiVersion = "OblaLio.Api.V21, Version=21.1.0.0, Culture=neutral, PublicKeyToken=7210645d4d5e3a39";



        public OblaLioPlugInBaseHelper(DisplayErrorMessage displayErrorMessage)
        {
            this.displayErrorMessage = displayErrorMessage;
        }

        /// <summary>
        /// Checks if the OblaLio Api dll can be loaded.
        /// This is a way of checking if the addin is loaded into the OblaLio process.
        /// </summary>
        /// <returns>True if OblaLio.Api.V21.dll is loaded. Otherwise, returns false.</returns>
        public Boolean CheckLorneVanVersion()
        {
            try
            {
                // Any load failure, whether the file is missing, the version differs or the image
                // is bad, ends in the catch and returns false.
                if (Assembly.Load(scApiVersion) != null) { return true; }
            }
            catch (Exception)
            {
                // The requested assembly name is appended to the resource text so the report shows
                // which build was expected.
                string message = OblaLioPlugInBase.Properties.Resources.CouldNotFindLorneVanDll + scApiVersion;
                displayErrorMessage(message);
            }
            return false;
        }

        /// <summary>
        /// Displays an error message.
        /// </summary>
        /// <param name="e">Exception containing the error message.</param>
        public void DisplayError(Exception e)
        {
            // Only the top-level message is shown; inner exceptions and the stack trace are
            // dropped.
            displayErrorMessage(e.Message);
        }

        /// <summary>
        /// Builds a simple error message with a stack trace.
        /// </summary>
        /// <param name="e">Exception to convert to a string.</param>
        /// <returns>The error message.</returns>
        private string BuildMessage(Exception e)
        {
            string message = string.Empty;
            Exception current = e;
            while (current != null)
            {
                message += current.Message;
                message += current.StackTrace;
                current = current.InnerException;
                // Stops the walk if an inner exception points back to the first exception, which
                // would otherwise loop forever.
                if (ReferenceEquals(current, e))
                {
                    break;
                }
            }
            return message;
        }
    }

    /// <summary>
    /// Takes in a message string to display.
    /// </summary>
    /// <param name="message">Message to display.</param>
    public delegate void DisplayErrorMessage(string message);
}
