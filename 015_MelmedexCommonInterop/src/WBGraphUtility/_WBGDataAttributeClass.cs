/*
 * Wraps a COM data-attribute object whose three read-write properties, an int style, an IntPtr
 * color and a WBEditableStyle, are extern stubs that the runtime forwards to the COM object with
 * the CLSID below. The class keeps no state of its own.
 */
namespace Melmedex.Common.Interop.WBGraphUtility
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    [Guid("3DDC5CC9-EC6C-43BF-B677-64C3099031B1")]
    public class _WBGDataAttributeClass : IWBGDataAttribute
    {


        [DispId(1)]
        public virtual extern int Style
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            set;
        }

        /// <summary>
        /// The color crosses as a raw IntPtr that this class never interprets, and hiding it from
        /// IntelliSense does not stop calls to it.
        /// </summary>
        [DispId(2), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr Color
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            set;
        }


        [DispId(3)]
        public virtual extern WBEditableStyle Editable
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In]
            set;
        }
    }
}
