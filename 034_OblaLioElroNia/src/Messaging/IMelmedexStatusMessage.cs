/*
 * A status message holds user text, debug text, one of three severities and a suppressed flag, all
 * read-only.
 */
namespace OblaLio.ElroNia.Messaging
{
    public enum eModelingMessageType
    {
        Error,
        Information,
        Warning
    }

    public interface IMelmedexStatusMessage
    {
        string Text { get; }

        string DebugText { get; }

        eModelingMessageType MessageType { get; }

        bool Suppressed { get; }
    }
}
