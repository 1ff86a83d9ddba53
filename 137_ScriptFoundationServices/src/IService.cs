namespace ScriptFoundation.Services
{
    /// <summary>
    /// A service that a service provider hands out by the type it is registered under.
    /// </summary>
    public interface IService
    {
    }
}
