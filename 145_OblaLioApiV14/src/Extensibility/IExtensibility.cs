namespace OblaLio.Api.V14.Extensibility
{
    /// <summary>
    /// Implemented by an add-in: Connect is called when the add-in is loaded (false refuses the
    /// connection) and Disconnect when it is unloaded.
    /// </summary>
    public interface IExtensibility
    {
        bool Connect();
        void Disconnect();
    }
}
