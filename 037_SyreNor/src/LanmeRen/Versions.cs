namespace LanmeRen
{
    /// <summary>
    /// Class containing version information.
    /// </summary>
    internal static class Versions
    {
        // Define internal version variables.
        /// <summary>
        /// The version string used internally,  for example, 2023.1.
        /// </summary>
        internal const string InternalVersionString = "22.2";

        /// <summary>
        ///  The version string without the dot used internally,  for example, 231.
        /// </summary>
        internal const string InternalVersionNoDotString = "222";

        /// <summary>
        /// The major version used internally,  for example, 23.
        /// </summary>
        internal const int InternalMajorVersion = 22;

        /// <summary>
        /// The minor version used internally,  for example, 1.
        /// </summary>
        internal const int InternalMinorVersion = 2;

        /// <summary>
        /// The external version string displayed externally,  for example, 2023 R1.
        /// </summary>
        internal const string ExternalVersionString = "2022 R2";
    }
}
