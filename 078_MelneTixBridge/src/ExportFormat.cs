/*
 * Formats named in settings and dialogs; None means no format.
 */
namespace MelneTixBridge
{
    public enum ExportFormat
    {
        AcisText,
        AcisBinary,
        ParasolidBinary,
        ParasolidText,
        Rhino,
        STEP,
        IGES,
        None
    }
}
