namespace OblaLio.CyroTra.Messaging
{
    using ElroNia.Messaging;

    /// <summary>
    /// One status message posted to the <see cref="MelmedexStatusMessageManager"/>: its text, its kind, and
    /// whether it is suppressed (kept, but not shown to the user).
    /// </summary>
    public class MelmedexStatusMessage : IMelmedexStatusMessage
    {
        public MelmedexStatusMessage(string text, eModelingMessageType messageType, bool suppressed)
        {
            Text = text;
            DebugText = text;
            MessageType = messageType;
            Suppressed = suppressed;
        }

        public string Text { get; private set; }

        public string DebugText { get; private set; }

        public eModelingMessageType MessageType { get; private set; }

        public bool Suppressed { get; private set; }
    }
}
