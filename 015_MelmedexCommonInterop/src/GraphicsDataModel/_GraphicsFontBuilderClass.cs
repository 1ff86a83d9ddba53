/*
 * Collects a font's name, size and style through write-only setters on a native COM builder, and
 * Build returns the finished font as an interface pointer; nothing is stored on the managed side.
 */
namespace Melmedex.Common.Interop.GraphicsDataModel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("0a84b91a-1fd6-46cf-b904-4864fc3398fa"), ComImport, TypeLibType((short) 2), ClassInterface((short) 0)]
    public class _GraphicsFontBuilderClass : IGraphicsFontBuilder
    {
        /// <summary>
        /// Name is sent as a BSTR, a length-prefixed COM string, and can't be read back.
        /// </summary>
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        public virtual extern uint Size { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        public virtual extern GraphicsFontStyle Style { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IGraphicsFont Build();
    }
}
