namespace OblaLio
{
    /// <summary>
    /// Whether a smart-variable characteristic takes part in re-finding a selection by default.
    /// </summary>
    public enum CharacteristicState
    {
        DefaultEnabled,
        DefaultDisabled
    }
}
