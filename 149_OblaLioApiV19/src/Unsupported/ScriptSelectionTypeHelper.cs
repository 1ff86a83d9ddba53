namespace OblaLio.Api.V19.Unsupported
{
    /// <summary>
    /// Maps the public script selection types to the internal selection modes of the same meaning.
    /// </summary>
    internal static class ScriptSelectionTypeHelper
    {
        public static OblaLio.ScriptSelectionMode ToInternal(this ScriptSelectionType type)
        {
            switch (type)
            {
                case ScriptSelectionType.SmartVariable:
                    return OblaLio.ScriptSelectionMode.SmartVariable;
                case ScriptSelectionType.Index:
                    return OblaLio.ScriptSelectionMode.Index;
                case ScriptSelectionType.Id:
                    return OblaLio.ScriptSelectionMode.Id;
                default:
                    throw Error.UnexpectedCase("Unexpected script selection type.");
            }
        }
    }
}
