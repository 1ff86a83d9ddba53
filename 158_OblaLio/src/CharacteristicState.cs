namespace OblaLio
{
    /// <summary>
    /// Whether a characteristic of a smart variable takes part in matching by default.
    /// </summary>
    public enum CharacteristicState
    {
        DefaultEnabled,
        DefaultDisabled,
    }
}
