/*
 * The base COM interface for node builders, which exposes only a write-only Tag. Each builder
 * interface redeclares this setter as its first member to keep the vtable slots aligned.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("b24cf74e-9bad-4b5c-8e80-c75a87bfc54a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScenegraphNodeBuilder
    {
        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
