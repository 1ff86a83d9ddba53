/*
 * Gives access to a native object's name as a BSTR, both through setName and getName and through a
 * Name property. The property's getter and setter take the two vtable slots after getName, getter
 * first, so the order of these declarations must stay as it is.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjects
{
    #pragma warning disable 1591

    [Guid("617154e2-c80c-416b-9649-7277f5052736")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSName
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setName(
            [MarshalAs(UnmanagedType.BStr)] string s);

        /// <summary>
        /// The caller's string is sent in as a BSTR and replaced by the string the native side
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getName(
            [MarshalAs(UnmanagedType.BStr)] ref string ps);
        string Name {[MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;}
    } // IDSName

}
#pragma warning restore 1591
