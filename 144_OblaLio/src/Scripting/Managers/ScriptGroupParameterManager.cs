/*
 * Keeps one ScriptGroupParameters object per block Id in a single shared instance, so every caller
 * that asks with the same Guid gets the same object.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Scripting.Managers
{
    public class ScriptGroupParameterManager
    {
        private readonly Dictionary<Guid, ScriptGroupParameters> _groupParameters;
        private static ScriptGroupParameterManager _instance;

        /// <summary>
        /// Created on first access; every later read returns that same instance.
        /// </summary>
        public static ScriptGroupParameterManager Instance => _instance ?? (_instance =  new ScriptGroupParameterManager());

        private ScriptGroupParameterManager()
        {
            _groupParameters = new Dictionary<Guid, ScriptGroupParameters>();
        }

        /// <summary>
        /// Gets the dynamic object containing parameters
        /// </summary>
        /// <param name="id">The unique id of the feature track persistent block</param>
        /// <returns></returns>
        public ScriptGroupParameters GetParametersObject(Guid id)
        {
            ScriptGroupParameters parameters;
            // An unknown Id gets a new empty object, which is stored before it is returned, so a
            // second call with that Id returns the same object.
            if (!_groupParameters.TryGetValue(id, out parameters))
            {
                _groupParameters[id] = parameters = new ScriptGroupParameters();
            }

            return parameters;
        }
    }
}
