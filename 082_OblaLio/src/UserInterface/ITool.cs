/*
 * Tool with an enabled flag, a Cancel event, and plugins registered and then fetched by type.
 */
using OblaLio;

namespace OblaLio.UserInterface
{
    public interface ITool
    {
        bool IsEnabled { get; set; }
        event System.EventHandler Cancel;
        void RegisterPlugin(IToolPlugin toolPlugin);
        T GetPlugin<T>() where T : class, IToolPlugin;
    }

}
