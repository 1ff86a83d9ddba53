namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The blocks type of the blocking parameters (blocks_type); 0, the value a new parameter block holds, is the
    /// mesher's default.
    /// </summary>
    public enum BLOCKING_BLOCKS_TYPE
    {
        BLOCKING_DEFAULT_BLOCKS = 0,
        BLOCKING_STRUCTURED_BLOCKS = 1
    }
}
