namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// Makes the script variable through which scripts see an occurrence smart variable.
    /// </summary>
    public class ScriptSmartVariableFactory
    {
        /// <summary>
        /// A new script variable over occ; null for null.
        /// </summary>
        public IScriptSmartVariable Wrap(IOccurrenceSmartVariable occ)
        {
            return occ == null ? null : new ScriptSmartVariable(occ);
        }
    }
}
