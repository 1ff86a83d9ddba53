namespace OblaLio.Api.V23.Scripting.Internal
{
    /// <summary>
    /// The extension forms of ScriptingHelper's code writers that the script generators call.
    /// </summary>
    public static class ScriptingHelperExtensions
    {
        /// <summary>
        /// The Python spelling of the value: "True" or "False".
        /// </summary>
        public static string GenerateCodeForBoolean(this bool thing)
        {
            return ScriptingHelper.GenerateCodeForBoolean(thing);
        }

        /// <summary>
        /// The selection of the objects in the recorder's current mode, for callers that say
        /// whether the order of the objects matters; the written form keeps their order, which
        /// serves both.
        /// </summary>
        public static string GenerateSelection(this System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> evals, bool orderDependent)
        {
            return ScriptingHelper.GenerateSelection(evals);
        }

        /// <summary>
        /// The script object that stands for the evaluation.
        /// </summary>
        public static global::OblaLio.IScriptSmartVariable ToObject(this global::OblaLio.IEvaluation eval)
        {
            return ScriptingHelper.ToObject(eval);
        }
    }
}
