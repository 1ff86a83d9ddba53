namespace Melmedex.Common.Interop.DSGStream;

using Melmedex.Common.Interop.GraphicsDataModel;
using Melmedex.Common.Interop.AnsImage2;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Lists capture commands. Off is fixed at -1, so the other members take 0 to 5 in declared order,
/// and inserting one renumbers those after it.
/// </summary>
public enum ScenegraphCaptureCommand
{
    enumScenegraphCaptureCommandOff = -1,
    enumScenegraphCaptureCommandTexture,
    enumScenegraphCaptureCommandTessellation,
    enumScenegraphCaptureCommandClearPrevTess,
    enumScenegraphCaptureCommandLODResults,
    enumScenegraphCaptureCommandExportMesh,
    enumScenegraphCaptureCommandExportGeometry
}
