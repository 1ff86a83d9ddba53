/*
 * Declares a COM dual interface, identified by its GUID, through which managed code reads the
 * arguments of an event raised by the native side. The runtime's COM interop supplies every
 * accessor's implementation, and strings cross the boundary as BSTRs. Most properties are
 * read-only, but Filename, StringArg, StringArg2 and IntegerArg also have setters, so a caller can
 * write those four values into the same argument object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGApplet
{
    /// <summary>
    /// Arguments attached to every event. 
    /// </summary>
    [ComImport]
    [Guid("C678C256-FFF9-43CE-8228-30A2EA82D51F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAGMEventArgs
    {
        /// <summary>
        /// Mode argument.
        /// </summary>
        Int32 Mode
        {
            // In a ComImport interface, the order of members and accessors fixes their vtable
            // slots, so reordering or inserting members would call the wrong native method.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// KeyCode argument
        /// </summary>
        Int16 KeyCode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Shift argument
        /// </summary>
        Int16 Shift
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Pending sketch
        /// </summary>
        Int32 Sketching
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Copy/Cut/Paste flag
        /// </summary>
        Int32 CutCopyPaste
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Property (continuous searching)
        /// </summary>
        String Property
        {
            // The marshaller turns the returned BSTR into a managed string and frees the native
            // BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Filename
        /// </summary>
        String Filename
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The managed string is passed in as a BSTR, and the [In] direction means no changes
            // are copied back to the caller.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Key
        /// </summary>
        String Key
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// String argument
        /// </summary>
        String StringArg
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Second string argument
        /// </summary>
        String StringArg2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Double argument
        /// </summary>
        Double DoubleArg
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Integer argument
        /// </summary>
        Int32 IntegerArg
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The Int32 is passed by value into the native object, so the getter reflects the new
            // value only if the native implementation stores it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
