namespace LanmeRen
{
    static class Versions
    {
        // Internal version string, used to construct directory paths, etc
        internal const string InternalVersionString = "23.1";
        internal const string InternalVersionNoDotString = "231";
        internal const int InternalMajorVersion = 23;
        internal const int InternalMinorVersion = 1;

        // external version string, used for UI labeling, etc
        internal const string ExternalVersionString = "2023 R1";
    }
}
