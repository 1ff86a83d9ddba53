namespace OblaLio.Commands
{
    /// <summary>
    /// A scripter that records the setting of whether interior faces are removed when sketch mode
    /// is left: the value set, which a replay sets again. It changes nothing itself.
    /// </summary>
    public class RemoveInteriorsScripter : ScripterBase
    {
        public RemoveInteriorsScripter(bool removeInteriors)
        {
            RemoveInteriors = removeInteriors;
        }

        /// <summary>Whether interior faces are removed when sketch mode is left.</summary>
        public bool RemoveInteriors { get; private set; }
    }
}
