/*
 * Posts information, warning and error messages, each of which can be flagged as suppressed. It
 * exposes them as one full list and as per-severity lists, plus a Clear method.
 */
namespace OblaLio.ElroNia.Messaging
{
    using System.Collections.Generic;

    public interface IMelmedexStatusMessageManager
    {
        /// <summary>
        /// A call that omits the suppressed argument passes false.
        /// </summary>
        void PostInformationMessage(string message, bool suppressed = false);

        void PostWarningMessage(string message, bool suppressed = false);

        void PostErrorMessage(string message, bool suppressed = false);

        void Clear();

        List<IMelmedexStatusMessage> Messages { get; }
        List<IMelmedexStatusMessage> InformationMessages { get; }
        List<IMelmedexStatusMessage> WarningMessages { get; }
        List<IMelmedexStatusMessage> ErrorMessages { get; }
    }
}
