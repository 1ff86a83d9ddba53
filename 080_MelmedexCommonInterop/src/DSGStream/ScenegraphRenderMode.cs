namespace Melmedex.Common.Interop.DSGStream;

using Melmedex.Common.Interop.GraphicsDataModel;
using Melmedex.Common.Interop.AnsImage2;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Lists render modes: None is 0, which is also the default value, and HiddenLines is 1.
/// </summary>
public enum ScenegraphRenderMode
{
    enumScenegraphRenderModeNone,
    enumScenegraphRenderModeHiddenLines,
};
