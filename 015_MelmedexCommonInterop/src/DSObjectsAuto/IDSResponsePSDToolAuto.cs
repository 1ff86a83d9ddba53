/*
 * Declares the managed view of a COM dual interface, identified by its Guid, so .NET code can call
 * an object implemented outside the runtime. No member has a managed body, so each call is
 * forwarded to the COM object. Early-bound calls go through the vtable in declaration order, and
 * late-bound calls go through IDispatch by DispId. Strings cross as BSTRs, and object-typed
 * members cross as IDispatch pointers. Tags are reached through indexed get and set methods plus
 * add, remove and in-use calls, and frequency points are added and removed by value.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// For a dual interface the member order here must match the native vtable, so reordering or
    /// inserting members shifts every later slot and sends early-bound calls to the wrong native
    /// method.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("f343acab-d0ff-4b20-a4e2-2d1ce43049de")]
    public interface IDSResponsePSDToolAuto
    {
        /// <summary>
        /// The getter and setter share DispId 1 because IDispatch tells a property get from a put
        /// by the invoke flag rather than by id.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// The result comes back through IDispatch as an untyped runtime-callable wrapper, so the
        /// caller must cast it to a matching interface or call it late-bound.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        object Parameters
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(7)]
        eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(8)]
        object ParameterSet
        {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// C# cannot declare a named indexed property, so the tag property is written as explicit
        /// get_ and set_ methods sharing DispId 10006, with an unsigned index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// This is named like a getter because it takes an argument, and with no MarshalAs its bool
        /// crosses as the COM default VARIANT_BOOL.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(10)]
        object Comments
        {
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(11)]
        object Figures
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddComment();

        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddFigure();

        [DispId(14)]
        object Images
        {
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddImage();

        /// <summary>
        /// The managed argument for piSelectMgr is marshalled as an IDispatch pointer, and
        /// probeType crosses as its enum's underlying integer.
        /// </summary>
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddResultProbe([In] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] DSProbeResultType probeType);

        [DispId(17)]
        bool IncludeAllExcitationFrequencies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            set;
        }

        [DispId(18)]
        bool IncludeUserDefinedFrequencies
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(18)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Its DispId 22 is out of numeric order, but its position here fixes its vtable slot, so
        /// it must stay between the frequency flags and UserDefinedFrequencies.
        /// </summary>
        [DispId(22)]
        uint FreqSpacingResolution
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This is returned as a pointer-sized integer and not as a managed object, so the runtime
        /// does not track or free whatever it refers to.
        /// </summary>
        [DispId(19)]
        nint UserDefinedFrequencies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.SysInt)]
            get;
        }

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddFrequencyPoint([In] double dUserFrequency);

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveFrequencyPoint([In] double dUserFrequency);
    }
}
