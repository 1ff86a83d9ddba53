namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// IC Group Types
    /// </summary>
    public enum ansICGroupType
    {
        /// <summary>
        /// Zero is undefined and maps to an empty display string.
        /// </summary>
        UNDEF = 0,                //""
        VALVE = 1,                //"Valve"
        ANIMATION = 2,            //"Animation"
        ADVANCED = 3,             //"Advanced"
        INPLENUM = 4,             //"Inlet Plenum"
        OUTPLENUM = 5,            //"Outlet Plenum"
        INJECTION = 6             //"Injection"
    }
}
