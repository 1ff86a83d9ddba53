using System;

/// <summary>
/// Stand-ins for the native Stride kernel's entry points that the wrapper calls through Module1.
/// The kernel is not here: every call raises NotSupportedException.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Fills the faceting settings at quality (the tolerances count only for Custom).
    /// </summary>
    internal static unsafe void ciq(Stride.FacetQuality* quality, Stride.FacetQualityType type, double surfaceDeviation, double angleDeviation, double p4)
    {
        throw new NotSupportedException("The Stride kernel is not available to set faceting.");
    }

    /// <summary>
    /// The kernel string's text as a null-terminated ANSI string.
    /// </summary>
    internal static unsafe sbyte* cap(Stride.String* text)
    {
        throw new NotSupportedException("The Stride kernel is not available to read a string.");
    }

    /// <summary>
    /// The face's loop at index, or null.
    /// </summary>
    internal static unsafe Stride.Loop* cbv(Stride.Face* face, uint index)
    {
        return Stride.StrideNative.GetLoop(face, index);
    }

    /// <summary>
    /// The kernel's shape handle of the shell.
    /// </summary>
    internal static unsafe uint cdi(Stride.Shell* shell)
    {
        throw new NotSupportedException("The Stride kernel is not available to read a shell.");
    }

    /// <summary>
    /// The loop after loop on its face, or null.
    /// </summary>
    internal static unsafe Stride.Loop* bzr(Stride.Loop* loop)
    {
        return Stride.StrideNative.GetNextLoop(loop);
    }
}
