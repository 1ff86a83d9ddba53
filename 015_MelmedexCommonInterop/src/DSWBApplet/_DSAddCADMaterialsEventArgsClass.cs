/*
 * Wraps a creatable COM coclass, selected by its Guid CLSID, with a single read-write FileName
 * string. Its extern InternalCall accessors forward to IDSAddCADMaterialsEventArgs and marshal the
 * value as a BSTR, so nothing is stored on the managed side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSWBApplet
{
    [ComImport, Guid("9199bea8-076c-42ae-bbe0-c6cd1aa208e8"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _DSAddCADMaterialsEventArgsClass : IDSAddCADMaterialsEventArgs
    {
        [DispId(1)]
        public virtual extern string FileName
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
