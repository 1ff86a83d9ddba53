namespace Melmedex.Common.Interop.DSObjectTypes
{
    /// <summary>
    /// Connection lines is 0 and is the default.
    /// </summary>
    public enum DSFEConnectionDisplayType
    {
       kDisplayConnectionLines = 0,
       kDisplayPointsOnly,
       kDisplayLinesAndPoints
    }
}
