namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The decomposition method of the blocking parameters (decomp_method); 0, the value a new parameter block
    /// holds, is the mesher's default.
    /// </summary>
    public enum DECOMPOSITION_METHOD
    {
        DEFAULT = 0,
        SMOOTHED_CGRID = 1,
        SMOOTHED_OGRID = 2
    }
}
