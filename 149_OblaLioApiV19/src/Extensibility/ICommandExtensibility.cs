/*
 * Contract for an add-in's command setup through one Initialize call.
 */
namespace OblaLio.Api.V19.Extensibility
{
    public interface ICommandExtensibility
    {
        void Initialize();
    }
}
