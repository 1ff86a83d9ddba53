/*
 * The base COM interface that the node interfaces extend. GetNodeType returns a
 * ScenegraphNodeTypes value that callers can check before casting, and Tag returns a
 * BSTR-marshaled string. Derived interfaces redeclare both members in this order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("7a5806e4-7199-4187-9ee8-73cd48dc6e51")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScenegraphNode
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        ScenegraphNodeTypes GetNodeType();

        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
