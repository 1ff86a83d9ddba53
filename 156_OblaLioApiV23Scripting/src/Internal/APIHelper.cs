namespace OblaLio.Api.V23.Scripting.Internal
{
    /// <summary>
    /// Turns the program's objects into the ones scripts see.
    /// </summary>
    internal static class APIHelper
    {
        /// <summary>
        /// A document object of the program comes back wrapped as the API's document object;
        /// anything else (numbers, text, null) comes back as it is.
        /// </summary>
        internal static object ConvertToScript(object internalObject)
        {
            global::OblaLio.IEvaluation eval = internalObject as global::OblaLio.IEvaluation;
            if (eval != null)
            {
                return DocObjectGeneral.Wrap(eval);
            }
            return internalObject;
        }
    }
}
