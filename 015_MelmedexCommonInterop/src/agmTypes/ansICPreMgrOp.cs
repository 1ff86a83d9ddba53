namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// IC PreMgrOperation Types
    /// </summary>
    public enum ansICPreMgrOp
    {
        /// <summary>
        /// This is the only operation and has value zero.
        /// </summary>
        CREATE_VALVE = 0,  //"Create Valve"
    }
}
