namespace OblaLio.Api.V21
{
    /// <summary>Describes a generic scheme for converting numbers (as V9's and V23's are written).</summary>
    public abstract class ValueConverter : KeepAliveObject
    {
        /// <summary>Gets the representation of the specified value.</summary>
        public abstract string Format(double value);

        /// <summary>Converts the specified representation of a value into its number equivalent.</summary>
        public abstract bool TryParse(string text, out double value);
    }
}
