/*
 * Outcomes of a network message exchange, numbered from Failed (0) through Reconnect (6).
 */
namespace ZaltaVex.Licensing.v3
{
    internal enum NetworkMessageResult
    {
        Failed,
        Success,
        Timeout,
        NoServer,
        EncryptionError,
        CommunicationError,
        Reconnect
    }
}
