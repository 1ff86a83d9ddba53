/*
 * Declares the COM interface whose objects are handed to IWBGfxTriad through SetSink, exposing a
 * model bounding box, a draw request, and access to a window, a stream object and a camera object.
 * Like IWBGfxTriad it derives from IUnknown only, so vtable slots follow declaration order and the
 * member order must match the native definition.
 */
namespace Melmedex.Common.Interop.WBGfxControls
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("84F530C2-8E84-4958-92D7-D82B7FC53C1F")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBGfxTriadContainer
    {
        /// <summary>
        /// The six bounds come back as separate out doubles, minima first and then maxima, each in
        /// x, y, z order; if the call throws, none of them should be used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void GetModelBoundingBox(out double xMin, out double yMin, out double zMin, out double xMax, out double yMax, out double zMax);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Draw([System.Runtime.InteropServices.In()] int flag);

        /// <summary>
        /// ppWin is a typed interface pointer, while ppStream and ppCamera arrive as untyped
        /// objects that the caller must cast to a known interface, which performs a QueryInterface
        /// on the wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void GetWindow([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IWBGfxWindow ppWin);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void GetGStream([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppStream);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void GetCamera([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppCamera);
    }
}
