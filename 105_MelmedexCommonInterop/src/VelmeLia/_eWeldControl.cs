namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys from zero; the named selection, faces and label keys for each surface sit in separate
/// places.
/// </summary>
public enum _eWeldControl
{
    kExtensionSurfaceNamedSel,
    kTentSurfaceNamedSel,
    kEdgeMeshSize,
    kExtensionSurfaceFaces,
    kExtensionSurfaceLabel,
    kTentSurfaceFaces,
    kTentSurfaceLabel,
    kGenerateEndCaps,
    kWriteDefinitionFile,
    kDefinitionFileDirectory
}
