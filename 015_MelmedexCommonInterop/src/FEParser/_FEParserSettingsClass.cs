/*
 * Declares a COM-imported class with one read-write string property, FilePath. Both accessors run
 * in the native object, and the value crosses the boundary as a BSTR in each direction.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.FEParser
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("508ffc4e-beb8-484a-972e-5781280c0fba")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _FEParserSettingsClass : IFEParserSettings
    {
        /// <summary>
        /// The getter and setter share dispatch ID 100, as a COM property's get and put do. Because
        /// the class declares no class interface, the property is reached through
        /// IFEParserSettings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern string FilePath
        {
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }
}
