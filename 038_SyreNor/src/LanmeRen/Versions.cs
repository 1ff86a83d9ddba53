/*
 * Holds one release version as compile-time constants in several forms, which must be changed
 * together.
 */
namespace LanmeRen
{
    static class Versions
    {
        #region Public Constants
        internal const string InternalVersionString = "23" + "." + "1";
        /// <summary>
        /// Same digits as the dotted form, without the dot.
        /// </summary>
        internal const string InternalVersionNoDotString = "23" + "1";
        internal const int InternalMajorVersion = 23;
        internal const int InternalMinorVersion = 1;
        internal const string ExternalVersionString = "2023 R1";
        #endregion
    }

}
