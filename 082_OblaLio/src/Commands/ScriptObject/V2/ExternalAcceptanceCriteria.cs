namespace OblaLio.Commands.ScriptObject.V2
{
    /// <summary>
    /// The test of a smart variable's search when an object is matched again from outside its
    /// recorded model (a regenerated track, an updated source): the best match is taken only when
    /// it is alive and no second match weighs as much, so an ambiguous match binds nothing.
    /// </summary>
    public class ExternalAcceptanceCriteria : ISmartVariableAcceptanceCriteria
    {
        public bool HasAcceptableMatch(ISmartVariableSearchAndRefineInfo info)
        {
            var first = info?.FirstMatch;
            if (first == null || !first.IsAlive)
            {
                return false;
            }

            return info.SecondMatch == null || info.SecondMatch.Weight < first.Weight;
        }
    }
}
