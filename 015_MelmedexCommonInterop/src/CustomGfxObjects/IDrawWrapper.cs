/*
 * Declares an IUnknown-based COM interface, called through its vtable, whose only member is a
 * parameterless Draw.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CustomGfxObjects
{
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("a127cf2a-1d8f-498d-bb83-b58e5d59b8bc")]
    public interface IDrawWrapper
    {
        [DispId(1)]
        void Draw();
    }
}
