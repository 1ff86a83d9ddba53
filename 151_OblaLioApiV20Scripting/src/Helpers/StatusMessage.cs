using OblaLio.Api.V20.Scripting;

namespace OblaLio.Api.V20.Scripting.Helpers
{
    /// <summary>
    /// A class that abstract classes that are
    /// created internally through StatusEvent.
    /// Users are not supposed to create it explitictely.
    /// </summary>
    /// <threadsafety static="true" instance="true"/>
    public class StatusMessage
    {
        /// <summary>
        /// The constructor is internal, so only this assembly creates status messages, as in
        /// StatusHistory. Both properties are set once here.
        /// </summary>
        internal StatusMessage(string message, StatusMessageType type)
        {
            Message = message;
            MessageType = type;
        }

        /// <summary>
        /// The message content.
        /// </summary>
        public string Message {get; private set;}

        /// <summary>
        /// The message type.
        /// </summary>
        public StatusMessageType MessageType{get; private set;}
    }
}
