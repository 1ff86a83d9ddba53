using System.Linq;

namespace ScriptingContext.Api
{
    /// <summary>
    /// Defines a base type for reflecting information from a string.
    /// </summary>
    public interface IFileToApiReflector
    {
        /// <summary>
        /// Each returns the api context for a script, found from its file path or from its text.
        /// </summary>
        IApiContext PathToApiContext(string filePath);
        IApiContext TextToApiContext(string fileText);
    }
}
