/*
 * Wraps a creatable COM coclass, selected by its Guid CLSID, that carries one read-write object
 * property. Its extern InternalCall accessors forward to
 * IAnsCreateUseCustomParameterInputEventArgs, and ParamObj crosses as an IDispatch pointer, so the
 * COM side reaches the object by late binding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSWBApplet
{
    [ComImport, Guid("e4234a24-8151-4696-adb3-197ab858c342"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _AnsCreateUseCustomParameterInputEventArgsClass : IAnsCreateUseCustomParameterInputEventArgs
    {
        [DispId(1)]
        public virtual extern object ParamObj
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
    }
}
