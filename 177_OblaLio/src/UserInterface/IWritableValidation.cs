using System.Xml;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Writes script validation output as XML and reports the outcome of a compare operation.
    /// </summary>
    public interface IWritableValidation
    {
        /// <summary>
        /// Writes the validation entries for infoName to the given writer.
        /// </summary>
        void GenerateScriptValidation(string infoName, XmlWriter writer);

        /// <summary>
        /// Used to tell if there were any mismatches in an compare operation.
        /// </summary>
        bool AnyFailuresScripting { get; }

        /// <summary>
        /// Used to tell if there were any failures in an compare operation.
        /// </summary>
        bool AnyFailures { get; }

        /// <summary>
        /// Used to tell if there were any mismatches in an compare operation.
        /// </summary>
        bool AnyMismatches { get; }
    }
}
