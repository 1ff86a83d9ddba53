namespace OblaLio.Commands.ScriptObject.V1
{
    /// <summary>
    /// The program's own test of a smart variable's search (its state, its bound object, the
    /// script editor's results): the best match found is taken, whatever the others found.
    /// </summary>
    public class InternalAcceptanceCriteria : ISmartVariableAcceptanceCriteria
    {
        public bool HasAcceptableMatch(ISmartVariableSearchAndRefineInfo info)
        {
            return info?.FirstMatch != null;
        }
    }
}
