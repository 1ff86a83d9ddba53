/*
 * Declares a creatable COM class for parser settings. Using new creates the registered COM object,
 * and the extern FilePath accessors forward through IFEParserSettings with the same DispId 100. A
 * caller can set the path and pass the object to IFEParser.Parse.
 */
namespace Melmedex.Common.Interop.FEParser
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("508ffc4e-beb8-484a-972e-5781280c0fba")]
    public class _FEParserSettingsClass : IFEParserSettings
    {
        [DispId(100)]
        public virtual extern string FilePath { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
