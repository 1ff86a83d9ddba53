namespace OblaLio.Annotations
{
    /// <summary>
    /// Represents the parameters of definition for the number format.
    /// </summary>
    public interface INumberFieldFormat
    {
        /// <summary>
        /// Gets or sets the numbering style.
        /// </summary>
        NumberStyle NumberStyle { get; set; }
        /// <summary>
        /// Gets or sets the decimal numbering style.
        /// </summary>
        NumberDecimalStyle NumberDecimalStyle { get; set; }
        /// <summary>
        /// Gets or sets the group numbering style.
        /// </summary>
        NumberGroupStyle NumberGroupStyle { get; set; }
    }
}
