/*
 * Wraps a COM object whose single method takes a string and returns a string, both marshalled as
 * BSTRs. All of the formatting happens on the COM side.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(2), ClassInterface(ClassInterfaceType.None), Guid("C5C94062-68AA-4023-B95D-D1B86A77E5F3")]
    public class _DSCommandFormatterClass : ICommandFormatter
    {
        /// <summary>
        /// A failed HRESULT from the COM call surfaces as an exception, not as a null result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FormatStringToBeJournaled([In, MarshalAs(UnmanagedType.BStr)] string text_to_format);
    }
}
