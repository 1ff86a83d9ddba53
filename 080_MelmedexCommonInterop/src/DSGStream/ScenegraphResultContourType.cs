namespace Melmedex.Common.Interop.DSGStream;

using Melmedex.Common.Interop.GraphicsDataModel;
using Melmedex.Common.Interop.AnsImage2;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Lists contour types with implicit values 0 to 3 in declared order, so a default RenderLegendInfo
/// has solid fill.
/// </summary>
public enum ScenegraphResultContourType
{
    enumScenegraphResultContourTypeSolidFill,
    enumScenegraphResultContourTypeBandedContour,
    enumScenegraphResultContourTypeSmoothContour,
    enumScenegraphResultContourTypeIsolines
};
