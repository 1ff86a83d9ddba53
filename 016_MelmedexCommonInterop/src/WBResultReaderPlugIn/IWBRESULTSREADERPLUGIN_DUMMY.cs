/*
 * Declares an IUnknown-based COM interface whose single method takes a WBPsdInfoType, which makes
 * that type part of this interop surface.
 */
namespace Melmedex.Common.Interop.WBResultReaderPlugIn
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using Melmedex.Common.Interop.WBPrimeMesh;
    using Melmedex.Common.Interop.WBPropertyBrowsing;
    
    
    [Guid("9E26D356-9B48-4D70-B8BF-0881A319A9D8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IWBRESULTSREADERPLUGIN_DUMMY
    {
        /// <summary>
        /// The argument is passed by value, and the parameter's name has no effect on how the call
        /// is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(WBPsdInfoType _BIDL_NAME_0000);
    }
}
