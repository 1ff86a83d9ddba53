namespace Melmedex.Common.Interop.DSGStream;

using Melmedex.Common.Interop.GraphicsDataModel;
using Melmedex.Common.Interop.AnsImage2;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Gap after Quads: Lines is explicitly 6 and Points follows as 7, matching the native numbering.
/// </summary>
public enum VA_primitiveType
{
    enumVATriangles = 0,
    enumVAQuads,
    enumVALines = 6,
    enumVAPoints
}
