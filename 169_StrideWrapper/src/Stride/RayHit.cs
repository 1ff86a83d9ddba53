// Stand-in for a type of the native Stride kernel, which is not here: the wrapper reaches it only
// through pointers, so it is opaque and no instance of it is ever made.
namespace Stride
{
    /// <summary>
    /// A ray hit the kernel reports, reached only through pointers.
    /// </summary>
    internal struct RayHit
    {
    }
}
