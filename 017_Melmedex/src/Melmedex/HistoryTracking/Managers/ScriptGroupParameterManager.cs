using System;
using System.Collections.Generic;

namespace Melmedex.HistoryTracking.Managers
{
    /// <summary>
    /// <see cref="ScriptGroupParameterManager"/> is a singleton that keeps the parameters of each script group
    /// </summary>
    public class ScriptGroupParameterManager
    {
        /// <summary>
        /// One parameters object per group id. This class never removes entries.
        /// </summary>
        private readonly Dictionary<Guid, ScriptGroupParameters> _groupParameters;
        static ScriptGroupParameterManager _instance;


        public static ScriptGroupParameterManager Instance => _instance ?? (_instance = new ScriptGroupParameterManager());
        
        ScriptGroupParameterManager() {
            _groupParameters = new Dictionary<Guid, ScriptGroupParameters>();

        }

        /// <summary>
        /// Retrieves a script group context for a given guid
        /// </summary>
        /// <param name="id">Context identifier</param>
        /// <returns>Corresponding context</returns>
        public ScriptGroupParameters GetParametersObject(Guid id)
        {
            // The first request for an id stores a new empty object. Every caller then shares that
            // instance, and the result is never null.
            if (!_groupParameters.TryGetValue(id, out var parameters)) {
                _groupParameters[id] = parameters = new ScriptGroupParameters();
            }

            return parameters;
        }       
    }
}
