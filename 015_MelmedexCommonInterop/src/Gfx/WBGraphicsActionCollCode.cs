namespace Melmedex.Common.Interop.Gfx;

/// <summary>
/// Four implicit codes, 0 to 3; position alone decides each value.
/// </summary>
public enum WBGraphicsActionCollCode
{
    eGraphicsActionCollDelSelectedAnno,
    eGraphicsActionCollResetSelectedAnno,
    eGraphicsActionCollDeleteAllAnno,
    eGraphicsActionCollExportAnno
}
