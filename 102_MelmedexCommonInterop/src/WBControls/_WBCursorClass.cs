/*
 * Declares a creatable COM coclass that implements IWBCursor and exposes one read-only Handle
 * property, which the runtime forwards to the underlying COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.WBControls
{
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6e5e14a4-2118-4f1b-bcbe-1805f1fcbec1")]
    [ComImport]
    public class _WBCursorClass : IWBCursor
    {

        [DispId(1)]
        public virtual extern IntPtr Handle
        {
            // The getter has no managed body; the runtime's COM interop supplies it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
    }

}
