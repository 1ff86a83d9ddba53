namespace OblaLio.Scripting.Legacy
{
    /// <summary>
    /// How a characteristic affects match weights when re-finding a selection.
    /// </summary>
    public enum CharacteristicState_Legacy
    {
        // Continue computing weights but do not ignore or filter
        AddWeight,

        // Set Match weights to 0 for all but those wit the max value of this characteristic
        Filter,

        // Set Match weights to 0 for all that do not match all reserved characteristic
        // max values.
        Reserve,

        // Always set the weight to 0
        Ignore,
    }
}
