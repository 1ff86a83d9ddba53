/*
 * Exposes a COM coclass, chosen by its Guid CLSID, whose only member is a read-write Operation
 * string; the extern InternalCall accessors forward to IAnsEDOperationEventArgs with the value
 * marshaled as a BSTR, so no managed storage exists.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2ad14f68-d7e8-4fad-ba42-2744b5461e3b"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _AnsEDOperationEventArgsClass : IAnsEDOperationEventArgs
    {
        [DispId(1)]
        public virtual extern string Operation
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
