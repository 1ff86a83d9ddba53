/*
 * Defines a logging sink that takes any number of message strings per call.
 */
namespace GarsaVo
{
    public interface ILogger
    {
        void Log(params string[] messages);
    }
}
