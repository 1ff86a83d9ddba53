namespace OblaLio.CyroTra.Messaging
{
    using System.Collections.Generic;
    using System.Linq;
    using ElroNia;
    using ElroNia.Messaging;

    /// <summary>
    /// Keeps the status messages the CyroTra posts while it builds and updates its model, in the order
    /// posted, until they are cleared.
    /// </summary>
    public class MelmedexStatusMessageManager : IMelmedexStatusMessageManager
    {
        private readonly List<IMelmedexStatusMessage> _messages = new List<IMelmedexStatusMessage>();

        public MelmedexStatusMessageManager(ICyroTra modelManager)
        {
        }

        public void PostInformationMessage(string message, bool suppressed = false)
        {
            _messages.Add(new MelmedexStatusMessage(message, eModelingMessageType.Information, suppressed));
        }

        public void PostWarningMessage(string message, bool suppressed = false)
        {
            _messages.Add(new MelmedexStatusMessage(message, eModelingMessageType.Warning, suppressed));
        }

        public void PostErrorMessage(string message, bool suppressed = false)
        {
            _messages.Add(new MelmedexStatusMessage(message, eModelingMessageType.Error, suppressed));
        }

        public void Clear()
        {
            _messages.Clear();
        }

        public List<IMelmedexStatusMessage> Messages
        {
            get { return new List<IMelmedexStatusMessage>(_messages); }
        }

        public List<IMelmedexStatusMessage> InformationMessages
        {
            get { return _messages.Where(message => message.MessageType == eModelingMessageType.Information).ToList(); }
        }

        public List<IMelmedexStatusMessage> WarningMessages
        {
            get { return _messages.Where(message => message.MessageType == eModelingMessageType.Warning).ToList(); }
        }

        public List<IMelmedexStatusMessage> ErrorMessages
        {
            get { return _messages.Where(message => message.MessageType == eModelingMessageType.Error).ToList(); }
        }
    }
}
