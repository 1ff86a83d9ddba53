/*
 * Saves and loads scenegraph nodes through COM, either through a stream that is not passed as an
 * argument or through a file path passed as a BSTR.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("6b2c2e89-f5a3-408a-bf2a-270a447b504a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScenegraphPersistenceHelper
    {
        /// <summary>
        /// EditorBrowsable Never hides the stream pair from IntelliSense, but the methods remain
        /// callable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void WriteNodeToStream([In, MarshalAs(UnmanagedType.Interface)] IScenegraphNode pNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IScenegraphNode ReadNodeFromStream();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WriteNodeToFile([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath, [In, MarshalAs(UnmanagedType.Interface)] IScenegraphNode pNode);

        /// <summary>
        /// The result is typed as the base node, so callers check GetNodeType or cast it. A cast
        /// performs a QueryInterface and throws InvalidCastException if the object does not support
        /// the interface, and a failing HRESULT surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IScenegraphNode ReadNodeFromFile([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);
    }
}
