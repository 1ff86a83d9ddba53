#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport means the interface has no managed implementation: instances come from casting a
    /// COM object, which makes the runtime call QueryInterface with this GUID, so the GUID must
    /// equal the native interface's IID. Because the interface is dual, its own slots start after
    /// the three IUnknown and four IDispatch methods, so the Name getter occupies slot 7 and its
    /// setter slot 8.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("51f3b076-cce5-406a-83cf-a4409f12ad7f")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSFractureToolAuto
    {
        /// <summary>
        /// Read/write property: the getter is declared before the setter, so the two accessors take
        /// consecutive vtable slots in that order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            // InternalCall leaves the accessor without a managed body; the runtime routes the call
            // to the COM object. The returned BSTR is copied into a managed string, and the
            // marshaller then frees the native BSTR.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The setter repeats DispId 1 so late-bound callers see one property with both a get
            // and a put; the marshaller builds a temporary BSTR from the managed string for the
            // call.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only, so only a get slot exists; assigning ID from C# does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int ID
        {
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispId(3)]
        int Class
        {
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// IDispatch returns arrive as plain objects, so callers either use late binding or cast to
        /// an interface the native object supports.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        object Parent
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispId(5)]
        object Children
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispId(6)]
        object Parameters
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer, so its member values must match
        /// the native definition.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispId(8)]
        object ParameterSet
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(8)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// C# cannot declare a named property that takes an index, so the Tag property is split
        /// into get_Tag and set_Tag, which share DispId 10006 as its get and put halves.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_Tag([System.Runtime.InteropServices.In()] uint index);

        /// <summary>
        /// Declared directly after get_Tag so the put slot follows the get slot, the same order the
        /// Name accessors use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The tag DispIds do not follow declaration order (10006, 10003, 10004, 10005, then
        /// 10002); only the declaration order decides vtable slots, so the numbers must not be used
        /// to reorder these members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10003)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        [System.Runtime.InteropServices.DispId(10004)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Written as a method rather than a property because it takes an argument. The bool result
        /// is marshalled by default as a VARIANT_BOOL in COM interop.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10005)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Unsigned count that pairs with the uint index that get_Tag and set_Tag take.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        uint TagCount
        {
            [System.Runtime.InteropServices.DispId(10002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispId(10)]
        object Comments
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(10)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispId(11)]
        object Figures
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns the created object through IDispatch, as the Comments getter does, so callers
        /// use it the same way as the collection items.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddComment();

        [System.Runtime.InteropServices.DispId(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddFigure();

        [System.Runtime.InteropServices.DispId(14)]
        object Images
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(14)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispId(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddImage();

        /// <summary>
        /// Returns IUnknown rather than IDispatch, so the caller has to cast to a specific
        /// interface before calling anything on the result.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddResult([System.Runtime.InteropServices.In()] uint resType);

        [System.Runtime.InteropServices.DispId(17)]
        uint ScopeType
        {
            [System.Runtime.InteropServices.DispId(17)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Write-only property: only a put slot exists, so C# code can assign CrackSelection but
        /// cannot read it back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        uint CrackSelection
        {
            [System.Runtime.InteropServices.DispId(18)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read/write bool with both accessors under DispId 19; as with get_IsTagInUse, the value
        /// crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        bool Suppressed
        {
            [System.Runtime.InteropServices.DispId(19)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [System.Runtime.InteropServices.DispId(19)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Takes a probe result type enum in place of the uint that AddResult takes, and likewise
        /// returns the created object as IUnknown.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddResultProbe([System.Runtime.InteropServices.In()] Melmedex.Common.Interop.DSObjectTypes.DSProbeResultType newVal);

        /// <summary>
        /// Read-only flag with a get slot only, placed between AddResultProbe and CracksSelection
        /// in the vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        bool HasSMARTCrackGrowth
        {
            [System.Runtime.InteropServices.DispId(21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The only member without a DispId attribute; early-bound calls still reach it through its
        /// vtable slot, between HasSMARTCrackGrowth and CrackSelectionMode.
        /// </summary>
        object CracksSelection
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The setter passes the assigned object as an IDispatch pointer, matching the getter's
            // return type.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Enum-typed read/write property; both accessors carry DispId 22 and pass the value as its
        /// underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        Melmedex.Common.Interop.DSObjectTypes.DSFractureToolCrackSelectionMode CrackSelectionMode
        {
            [System.Runtime.InteropServices.DispId(22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [System.Runtime.InteropServices.DispId(22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read/write string property; both accessors marshal as BSTR, as Name does, and it is the
        /// last slot in the vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        string MultipleCracksSelection
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(23)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [System.Runtime.InteropServices.DispId(23)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

    }

}
#pragma warning restore 1591
