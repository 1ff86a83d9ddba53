/*
 * Holds one status tab entry as an immutable pair of message and type, both set in the
 * constructor; IApplication.StatusInformation is a collection of these.
 */
using System;

namespace OblaLio
{
    public class StatusInformationItem
    {
        private readonly string statusMessage;
        private readonly StatusMessageType statusType;

        /// <summary>
        /// The message information.
        /// </summary>
        public string Message { get { return statusMessage; } }

        /// <summary>
        /// The type of message.
        /// </summary>
        public StatusMessageType Type { get { return statusType; } }

        /// <summary>
        /// Stores both values as given, without checks.
        /// </summary>
        public StatusInformationItem(string message, StatusMessageType type)
        {
            statusMessage = message;
            statusType = type;
        }
    }
}
