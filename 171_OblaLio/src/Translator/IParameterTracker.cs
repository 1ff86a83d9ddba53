using System.Collections.Generic;
using OblaLio.Commands;

namespace OblaLio.Translator
{
    /// <summary>
    /// Implementers must also satisfy ICommandBinaryData and IHasWorkbenchSettings.
    /// </summary>
    public interface IParameterTracker : ICommandBinaryData, IHasWorkbenchSettings
    {
        /// <summary>
        /// Parameters are looked up by string key.
        /// </summary>
        IDictionary<string, ICADParameter> Parameters { get; }

        string UpdateError { get; set; }

        bool ForceUpdate { get; set; }

        /// <summary>
        /// Whether an update of the imported file takes its tracked parameters along; true unless
        /// the user turned it off.
        /// </summary>
        bool UpdateParameters { get; set; }
    }
}
