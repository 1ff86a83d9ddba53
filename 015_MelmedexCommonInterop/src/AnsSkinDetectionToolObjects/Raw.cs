/*
 * Declares the IUnknown-based COM interfaces behind the segmentation classes and the container
 * wrappers, so managed calls become native vtable calls. InterfaceIsIUnknown maps members to
 * vtable slots in declaration order, so each interface's member order must match the native
 * layout, and a derived interface must restate its base members first. The map interfaces hand out
 * iterator interfaces from Begin, End and Find, whose members allow a map walk: compare an
 * iterator with End through IsEqual, read Key and Value, then call Increment. No member uses
 * PreserveSig, so a failing HRESULT surfaces as an exception.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsSkinDetectionToolObjects
{
    /// <summary>
    /// AssemblyMesh and Run come before SetParams because .NET does not place inherited members in
    /// a derived COM interface's vtable; dropping or reordering them would shift SetParams onto the
    /// wrong native slot.
    /// </summary>
    [Guid("a2e14c2a-41a1-4f0b-af1b-e669c5f40baf")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISDTCurvaturesAlgorithm : ISDTSegmentationAlgorithm
    {
        /// <summary>
        /// IUnknown marshaling passes any assigned object as a bare IUnknown pointer, and the
        /// getter returns a wrapper typed only as object, so callers cast it themselves.
        /// </summary>
        object AssemblyMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Run();

        /// <summary>
        /// Both angles travel as 64-bit doubles and the middle argument as a 32-bit int, all by
        /// value with no range checks on this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetParams(
            [In] double dSharpEdgesAngle,
            [In] int bIgnoreSecondaryNodes,
            [In] double dPlanesToleranceAngle);
    }

    /// <summary>
    /// Base contract of both algorithm classes; its two members take the first vtable slots after
    /// IUnknown, which is why ISDTCurvaturesAlgorithm restates them in this order.
    /// </summary>
    [Guid("3ddaf476-fb82-4158-8bad-0fca13220137")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface ISDTSegmentationAlgorithm
    {
        object AssemblyMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Run takes no arguments and returns nothing, so whatever it works on must already be held
        /// by the object, such as the mesh set through AssemblyMesh.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Run();
    }

}

namespace Melmedex.Common.Interop.AnsStdContainerWrapperCOM
{
    /// <summary>
    /// Each key is copied into a native BSTR for the call and released by the marshaler afterward.
    /// </summary>
    [Guid("9b698f0d-4c3e-4977-9a31-e81ab23a54a8")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMapStringToUIntCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] [MarshalAs(UnmanagedType.BStr)] string key, [In] uint _value);

        /// <summary>
        /// Find returns an iterator, not a value, so a lookup result is read through the iterator's
        /// Key and Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsStdMapStringToUIntItrCOM Find([In] [MarshalAs(UnmanagedType.BStr)] string key);

        /// <summary>
        /// Begin and End are properties, so each read is a native call; keep End in a local when
        /// looping instead of reading it every step.
        /// </summary>
        IAnsStdMapStringToUIntItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IAnsStdMapStringToUIntItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Marshaled as Interface, so the returned pointer comes back wrapped as that interface
        /// type, whose name swaps this map's key and value types.
        /// </summary>
        IAnsStdMultiMapUIntToStringCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Key arrives as a BSTR that the marshaler copies into a managed string and frees on every
    /// read.
    /// </summary>
    [Guid("2a94865d-30aa-4b24-b6bc-ff3f4bdedbf9")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMapStringToUIntItrCOM
    {
        string Key
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        uint Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Increment returns void, so it advances this iterator object itself; every reference to
        /// the same object sees the move.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Increment();

        /// <summary>
        /// Returns a plain int rather than a marshaled bool, so the caller interprets the value
        /// itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IAnsStdMapStringToUIntItrCOM mapItr);
    }

    /// <summary>
    /// Same shape as IAnsStdMapStringToUIntCOM with the types swapped: uint keys and BSTR values.
    /// </summary>
    [Guid("4ea089cc-77a6-43d5-ba08-2dcfcc0e30e3")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMapUIntToStringCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] uint key, [In] [MarshalAs(UnmanagedType.BStr)] string _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsStdMapUIntToStringItrCOM Find([In] uint key);

        IAnsStdMapUIntToStringItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IAnsStdMapUIntToStringItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IAnsStdMultiMapStringToUIntCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [Guid("c1b8f5aa-52b6-4f29-81be-1babd7550373")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMapUIntToStringItrCOM
    {
        uint Key
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        string Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Increment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IAnsStdMapUIntToStringItrCOM mapItr);
    }

    /// <summary>
    /// Key and value are both unsigned 32-bit integers, so calls on this map and its iterators
    /// marshal no strings.
    /// </summary>
    [Guid("0a394d0a-1a45-480f-84db-fbfa091b867c")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMapUIntToUIntCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] uint key, [In] uint _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsStdMapUIntToUIntItrCOM Find([In] uint key);

        IAnsStdMapUIntToUIntItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IAnsStdMapUIntToUIntItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IAnsStdMultiMapUIntToUIntCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [Guid("f0f9551e-0e4d-48b4-b5e7-64a23241c38d")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMapUIntToUIntItrCOM
    {
        uint Key
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        uint Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Increment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IAnsStdMapUIntToUIntItrCOM mapItr);
    }

    /// <summary>
    /// Matches IAnsStdMapUIntToStringCOM member for member and marshals strings the same way as
    /// BSTR; only the GUIDs and the iterator and reverse-mapping types differ, so the two cannot be
    /// swapped.
    /// </summary>
    [Guid("06b63460-a413-4422-8e05-454998ab6db5")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMapUIntToWStringCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] uint key, [In] [MarshalAs(UnmanagedType.BStr)] string _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsStdMapUIntToWStringItrCOM Find([In] uint key);

        IAnsStdMapUIntToWStringItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IAnsStdMapUIntToWStringItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IAnsStdMultiMapWStringToUIntCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [Guid("f2048efd-8ac5-4fda-9b0a-6d3e1616a36a")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMapUIntToWStringItrCOM
    {
        uint Key
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        string Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Increment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IAnsStdMapUIntToWStringItrCOM mapItr);
    }

    /// <summary>
    /// Same managed shape as IAnsStdMapStringToUIntCOM, yet a reference to one cannot be cast to
    /// the other because each is bound to its own interface GUID.
    /// </summary>
    [Guid("eb40f89d-08b8-4854-8a04-32d163088d97")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMapWStringToUIntCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] [MarshalAs(UnmanagedType.BStr)] string key, [In] uint _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsStdMapWStringToUIntItrCOM Find([In] [MarshalAs(UnmanagedType.BStr)] string key);

        IAnsStdMapWStringToUIntItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IAnsStdMapWStringToUIntItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IAnsStdMultiMapUIntToWStringCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [Guid("228bafe8-8dc3-4511-a06b-4313a9a42039")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMapWStringToUIntItrCOM
    {
        string Key
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        uint Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Increment();

        /// <summary>
        /// IsEqual accepts only an iterator of its own interface type, so iterators from different
        /// kinds of map cannot be compared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IAnsStdMapWStringToUIntItrCOM mapItr);
    }

}
