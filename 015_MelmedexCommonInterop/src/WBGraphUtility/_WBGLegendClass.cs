/*
 * Wraps a COM legend object. Its visibility, colors, alignment and text size are read-write
 * properties, and three calls add, clear and count extra texts. All of them are forwarded by the
 * runtime to the COM object with the CLSID below, and nothing is stored in managed code. A failing
 * HRESULT surfaces as a .NET exception.
 */
namespace Melmedex.Common.Interop.WBGraphUtility
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    [Guid("5C2A17A2-1EA1-4F95-9783-381063FDC1B4")]
    public class _WBGLegendClass : IWBGLegend
    {


        [DispId(1)]
        public virtual extern bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            set;
        }


        /// <summary>
        /// Both colors cross as raw IntPtr values that this class does not interpret.
        /// </summary>
        [DispId(2), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr BackgroundColor
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            set;
        }


        [DispId(3), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr FrameColor
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In]
            set;
        }


        [DispId(4)]
        public virtual extern WBLegendAlignType Alignment
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            set;
        }


        [DispId(5)]
        public virtual extern int TextPointSize
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In]
            set;
        }


        /// <summary>
        /// The text is marshaled as an input-only BSTR, while the point-style enum and the symbol
        /// size go across as plain integer values with no managed check on their range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void AddExtraText([MarshalAs(UnmanagedType.BStr), In] string textToAdd, [In] WBDatasetPointStyle legStyle, [In] int sizeSymbol);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void ClearExtraTexts();


        /// <summary>
        /// The count is returned by the COM object, which keeps the list of extra texts; this class
        /// has no copy of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern int GetCountExtraTexts();
    }
}
