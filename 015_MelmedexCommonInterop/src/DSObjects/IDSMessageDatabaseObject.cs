/*
 * Gives managed code get and set access to a native object's message database, exchanged as an
 * IDispatch pointer, plus a way to raise an event by dispatch id. The getter hands back a
 * runtime-callable wrapper around the native pointer. The setter marshals its argument through
 * IDispatch, so the object passed must support that interface.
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

    [Guid("779efc95-dcef-45a0-a9d5-7b0ca1afcfc3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSMessageDatabaseObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMessageDatabase(
            [MarshalAs(UnmanagedType.IDispatch)] out Object ppMessageDatabase);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMessageDatabase(
            [MarshalAs(UnmanagedType.IDispatch)][In] object pMessageDatabase);

        /// <summary>
        /// The dispatch id is passed unchanged as an int, and its meaning lies with the native
        /// side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void fireEvent([In] int dispid);
    } // IDSMessageDatabaseObject


}
#pragma warning restore 1591
