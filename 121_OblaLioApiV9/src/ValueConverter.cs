namespace OblaLio.Api.V9
{
    /// <summary>
    /// A scheme for showing numbers as text and reading them back (the converter of a callout
    /// field).
    /// </summary>
    public abstract class ValueConverter : KeepAliveObject
    {
        /// <summary>Gets the representation of the specified value.</summary>
        public abstract string Format(double value);

        /// <summary>Converts the specified representation of a value into its number.</summary>
        public abstract bool TryParse(string text, out double value);
    }
}
