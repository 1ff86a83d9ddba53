/*
 * Declares a runtime-callable proxy for a locale COM coclass. No class interface is generated, so
 * callers reach it through IWBLocale, and every member is an extern call forwarded to the COM
 * object. The numeric conversions take their input as a VARIANT and return a double, string or
 * bool, so the parsing and formatting rules are applied inside the COM object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBUtils
{
    [Guid("93c4e01e-1245-47e5-82df-c4ce6f73c1c5")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    // Summary:
    //     Provides tools to manipulate the locale and related procedures.
    public class _WBLocaleClass : IWBLocale
    {
        /// <summary>
        /// The value comes back as an IDispatch wrapped in object, so callers must use late
        /// binding, such as dynamic or reflection, to read its members.
        /// </summary>
        [DispId(1)]
        public virtual extern object InstalledLocales
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(2)]
        public virtual extern int Locale { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void SetInitialLocale();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void SetLocaleByInstallDir([MarshalAs(UnmanagedType.BStr)][In] string installDir);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocale();
        /// <summary>
        /// Because object marshals as a VARIANT here, a string or a numeric value can be passed as
        /// it is, without converting it first on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern double CurrentLocaleString2Double([In][MarshalAs(UnmanagedType.Struct)] object varString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Double2CurrentLocaleString([In] double pRetDouble);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern bool NumberStringHasGroupSeparator([In][MarshalAs(UnmanagedType.Struct)] object varString);
    }
}
