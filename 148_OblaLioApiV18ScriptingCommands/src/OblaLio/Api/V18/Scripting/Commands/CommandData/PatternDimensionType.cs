namespace OblaLio.Api.V18.Scripting.Commands.CommandData
{
    /// <summary>
    /// Specifies the pattern-type options to be applied to geometric objects.
    /// </summary>
    public enum PatternDimensionType
    {
        /// <summary>
        /// The spacing and quantity of the pattern are determined by a given pitch distance.
        /// </summary>
        One,
        /// <summary>
        /// The spacing and quantity of the pattern are determined by two given pitch distances and one given number.
        /// </summary>
        Two
    }
}
