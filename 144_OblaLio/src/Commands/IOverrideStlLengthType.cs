using OblaLio.Numeric;

namespace OblaLio.Commands
{
    /// <summary>
    /// A command that reads STL files in a length unit of its own instead of the one the file implies.
    /// </summary>
    public interface IOverrideStlLengthType
    {
        /// <summary>
        /// The unit to read STL lengths in; null leaves the file's own.
        /// </summary>
        LengthType? LengthType { get; }
    }
}
