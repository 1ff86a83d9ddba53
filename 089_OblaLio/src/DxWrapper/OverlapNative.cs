using System.Runtime.InteropServices;

namespace DxWrapper
{
/// <summary>
/// The native facet-overlap object that FacetOverlap holds: 112 bytes (the size FacetOverlap allocates and frees it
/// with); its layout is never read from managed code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 112)]
unsafe struct OverlapNative
{
  fixed byte unknown[112];
}
}
