namespace LanmeRen
{
    internal static class Versions
    {
        /// <summary>
        /// The dotless string must stay in step with the dotted string and the major and minor
        /// numbers.
        /// </summary>
        internal const string InternalVersionString = "19.4";
        internal const string InternalVersionNoDotString = "194";
        internal const int InternalMajorVersion = 19;

        //Internal Version Number is used for compatibility purposes
        internal const int InternalMinorVersion = 4;

        //External Version Number is what the user will see in GUI
        internal const string ExternalVersionString = "2019 R2";
    }
}
