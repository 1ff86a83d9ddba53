namespace OblaLio
{
    /// <summary>
    /// The value of one cell of a bill of materials: text, a real number, or a value of unknown kind.
    /// </summary>
    public interface IBomValue
    {
        /// <summary>
        /// True for a value of a kind this version does not know.
        /// </summary>
        bool IsUnknownValue { get; }

        /// <summary>
        /// The value as text in the given units, formatted as the version the document was created in did.
        /// </summary>
        string GetValue(OblaLio.Numeric.IUnits units, BuildVersion.MajorReleaseVersions createdInVersion);

        /// <summary>
        /// The value as a number, or null when it has none.
        /// </summary>
        double? GetValue();
    }
}
