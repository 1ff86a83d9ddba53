/*
 * Declares blittable layouts shared with native code. Most structs have no fields and take their
 * byte size only from StructLayout Size, so sizeof on them yields that count while managed code
 * cannot read inside them. IndexBufferDescription and VertexBufferDescription are the only public
 * structs and the only ones with fields, which Sequential layout keeps in declared order. The
 * vertex form repeats the index form's five fields and adds VertexFormat at the end.
 */
using System;
using System.Runtime.InteropServices;

namespace D11
{
    /// <summary>
    /// With no fields, the Size value is the whole definition. Changing it changes sizeof for every
    /// pointer step and allocation over this type, and it has to keep matching the byte count the
    /// native side lays out.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    unsafe struct CNativeTextureRenderTarget
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct CNativeThreadClipClipViewShader
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct CNativeThreadClipShader
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct CNativeThreadClipViewShader
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct CNativeThreadShader
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct CNativeTransformedColoredShader
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct CNativeTranslateMeshFacetsShader
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct CNativeUVGridShader
    {
    }

    /// <summary>
    /// Sixteen-byte blocks such as this one and RGBA32F step in 16-byte strides under pointer
    /// arithmetic, so an array of four of them spans 64 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    unsafe struct CNativeVertexBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct CNativeVoidShader
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct CNativeZebraShader
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct CameraBuffer
    {
    }

    /// <summary>
    /// At 368 bytes this is the largest block declared here; three of them in a contiguous array
    /// take 1104 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 368)]
    unsafe struct ClipPlaneBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct ClipPlaneData
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    unsafe struct CosmeticLineData
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    unsafe struct DRAFTINFOBUFFER
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    unsafe struct GradientBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct HighlightColorBuffer
    {
    }

    /// <summary>
    /// No Size is given here, so the struct's size comes from its fields with default packing.
    /// Field order is the order that native code sees.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IndexBufferDescription
    {
        public DxWrapper.Format Format;

        public DxWrapper.Direct3D.ResourceType Type;

        public DxWrapper.Usage Usage;

        public DxWrapper.Direct3D.Pool MemoryPool;

        /// <summary>
        /// Size is a signed int, so a byte count above int.MaxValue cannot be held here.
        /// </summary>
        public int Size;
    }

    [StructLayout(LayoutKind.Sequential, Size = 320)]
    unsafe struct LightBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    unsafe struct LightData
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    unsafe struct MATRIX
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    unsafe struct MESHDEVIATIONBUFFER
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 48)]
    unsafe struct MESHTHICKNESSBUFFER
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct MaterialBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    unsafe struct MaterialBuffer2
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct MaterialData
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    unsafe struct MeshBackColorBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 96)]
    unsafe struct PaintSelectMeshBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    unsafe struct POSITIONNORMAL
    {
    }

    /// <summary>
    /// This struct is four bytes larger than POSITIONNORMAL. A buffer of 100 of these takes 2800
    /// bytes against 2400 for POSITIONNORMAL, so strides must use the matching sizeof.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    unsafe struct POSITIONNORMALINDEXED
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct POSITIONNORMALTEXTURED
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    unsafe struct Point
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    unsafe struct QuadSizeBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    unsafe struct Ray
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    unsafe struct RayBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    unsafe struct RGBA32F
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    unsafe struct RUN
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 128)]
    unsafe struct ScreenMatrixBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    unsafe struct SectionSizeBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 112)]
    unsafe struct Tesselator
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 48)]
    unsafe struct ThreadInfoBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 80)]
    unsafe struct TranslateFacetsBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 184)]
    unsafe struct TrianglePick
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    unsafe struct VECTOR2
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 12)]
    unsafe struct VECTOR3
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    unsafe struct VECTOR4
    {
    }

    /// <summary>
    /// Shares its first five fields, in the same order and of the same types, with
    /// IndexBufferDescription, so those fields sit at the same offsets in both structs.
    /// VertexFormat follows after Size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VertexBufferDescription
    {
        public DxWrapper.Format Format;

        public DxWrapper.Direct3D.ResourceType Type;

        public DxWrapper.Usage Usage;

        public DxWrapper.Direct3D.Pool MemoryPool;

        public int Size;

        public DxWrapper.Direct3D.VertexFormats VertexFormat;
    }

    [StructLayout(LayoutKind.Sequential, Size = 128)]
    unsafe struct ViewProjMatrixBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    unsafe struct ViewSizeBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 128)]
    unsafe struct WorldMatrixBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    unsafe struct WrappedInfoBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    unsafe struct ZEBRAINFOBUFFER
    {
    }
}
