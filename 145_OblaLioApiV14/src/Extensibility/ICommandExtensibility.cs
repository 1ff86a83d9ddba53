namespace OblaLio.Api.V14.Extensibility
{
    /// <summary>
    /// Implemented by an add-in that creates commands: Initialize is called once, to create them.
    /// </summary>
    public interface ICommandExtensibility
    {
        void Initialize();
    }
}
