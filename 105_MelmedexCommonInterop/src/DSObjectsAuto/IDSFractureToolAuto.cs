#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    ///  Dynamic interface used for accessing DesignSpace Fracture Tool
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("51f3b076-cce5-406a-83cf-a4409f12ad7f")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSFractureToolAuto
    {
        /// <summary>
        /// Name
        /// </summary>
        /// <value>BSTR</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            // Because the interface is ComImport, InternalCall tells the runtime to supply no
            // managed body and to route this getter straight to the COM object; the marshaller
            // turns the returned BSTR into a managed string and frees the native string.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter shares DispId 1 with the getter, so late-bound callers see one property
            // with get and put forms; the string is marshalled in as a BSTR, and a null reference
            // arrives at the COM side as a null BSTR.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Internal ID
        /// </summary>
        /// <value>long</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID
        {
            // The COM type behind this is a 32-bit long, so it maps to int here; with no setter,
            // the identifier can only be read from managed code.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// COM class of the object.
        /// </summary>
        /// <value>long</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class
        {
            // Read-only and, like ID, a COM long marshalled as int; this interface declares no
            // mapping from its values to types.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        /// <summary>
        /// Pointer to Parent
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            // The parent pointer is marshalled as IDispatch, so the caller gets a runtime callable
            // wrapper typed as object and must cast it to a concrete interface or call it
            // late-bound to use it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Pointer to Children Nodes
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            // Like Parent, this returns an IDispatch-wrapped object; its own interface is not
            // declared in this file, so callers reach its members by casting or by late binding.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// ParameterSet
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        object Parameters
        {
            // Parameters at DispId 6 and ParameterSet at DispId 8 are separate members that both
            // return IDispatch objects; because the names differ only by a suffix, a late-bound
            // caller must take care to use the right DispId.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// State
        /// </summary>
        /// <value>DSObjectStates</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            // An enum in a COM signature is marshalled as its underlying integer, so a value the
            // native side returns outside the declared members still arrives as an unnamed enum
            // value rather than failing.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }

        /// <summary>
        /// LoadCaseParameterSet
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        object ParameterSet
        {
            // Read-only IDispatch pointer at DispId 8, distinct from Parameters at DispId 6.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Gets the DSObject tag based on its index.
        /// </summary>
        /// <param name="index"/>
        /// <returns>BSTR</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);

        /// <summary>
        /// Sets the DSObject tag based on its index.
        /// </summary>
        /// <param name="index"/>
        /// <param name="newVal"/>
        /// <returns>void</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Adds a DSObject tag to the DSObject tag list.
        /// </summary>
        /// <param name="newVal"/>
        /// <returns>void</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10003)]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Removes a specified DSObject tag from the DSObject tag list.
        /// </summary>
        /// <param name="tagToRemove"/>
        /// <returns>void</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10004)]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Gets whether or not the specified DSObject tag is in the DSObject tag list.
        /// </summary>
        /// <param name="tagToCheck"/>
        /// <returns>VARIANT_BOOL</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10005)]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Gets the number of DSObject tags.
        /// </summary>
        /// <value>unsigned long</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount
        {
            // TagCount is unsigned, so when the count is 0, TagCount - 1 wraps to 4294967295 in
            // uint arithmetic; loops over get_Tag should test index < TagCount rather than index
            // <= TagCount - 1.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }

        /// <summary>
        /// The number of Comments
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        object Comments
        {
            // The getter returns an IDispatch object pointer rather than a numeric value. Its
            // DispId of 10 differs from the DispId of 14 that Comments uses on the frequency group
            // interface, so a DispId cached for one type must not be reused on the other.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The number of Figures
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        object Figures
        {
            // This also returns an IDispatch object rather than a number; it pairs with AddFigure
            // at DispId 13, which is a separate factory method declared after AddComment.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddComment
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        object AddComment();

        /// <summary>
        /// AddFigure
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        object AddFigure();

        /// <summary>
        /// The number of Images
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        object Images
        {
            // Images sits at DispId 14 and AddImage at 15, and in the vtable both follow
            // AddComment and AddFigure; inserting a member anywhere above shifts every later slot
            // and breaks early-bound calls.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddImage
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        object AddImage();

        /// <summary>
        /// AddResult
        /// </summary>
        /// <param name="resType"/>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        object AddResult([System.Runtime.InteropServices.InAttribute()] uint resType);

        /// <summary>
        /// The Analysis type
        /// </summary>
        /// <value>unsigned long</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        uint ScopeType
        {
            // Read-only unsigned 32-bit value; although its summary names the analysis type, it is
            // a raw uint rather than the analysis enumeration used by the frequency group
            // interface, so callers compare it against plain numbers.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            get;
        }

        /// <summary>
        /// The Crack selection
        /// </summary>
        /// <value>unsigned long</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        uint CrackSelection
        {
            // This property has only a setter, so managed code can write the crack selection but
            // cannot read it back through this member; the value crosses as an unsigned 32-bit
            // integer.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The Suppressed state
        /// </summary>
        /// <value>VARIANT_BOOL</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        bool Suppressed
        {
            // With no MarshalAs attribute, a bool in this COM interface is marshalled as
            // VARIANT_BOOL, where true is -1 and false is 0, which matches the documented type.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            get;
            // The setter uses the same DispId 19 as the getter, giving late-bound callers one
            // read-write property; a managed true is sent as VARIANT_TRUE, which is -1.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Add probe result
        /// </summary>
        /// <param name="newVal"/>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        object AddResultProbe([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSProbeResultType newVal);

        /// <summary>
        /// Indicates whether the object has a SMART crack growth.
        /// </summary>
        /// <value>VARIANT_BOOL</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        bool HasSMARTCrackGrowth
        {
            // Read-only flag marshalled as VARIANT_BOOL, like Suppressed; any nonzero value from
            // the native side reads as true.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
        }

        /// <summary>
        /// Pointer to the selected cracks
        /// </summary>
        /// <value>IDispatch*</value>
        object CracksSelection
        {
            // Early-bound calls reach this property through its vtable slot after
            // HasSMARTCrackGrowth, and the getter returns the selection as an IDispatch-wrapped
            // object.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            // The setter passes the managed object in as an IDispatch pointer, so the object must
            // be a COM wrapper or a managed object that the runtime can expose through IDispatch.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// The Crack selection mode
        /// </summary>
        /// <value>DSFractureToolCrackSelectionMode</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        Melmedex.Common.Interop.DSObjectTypes.DSFractureToolCrackSelectionMode CrackSelectionMode
        {
            // The mode enumeration crosses as its underlying integer; as the last member, it fixes
            // the end of the vtable layout, so any member added to this interface must match the
            // position the COM object gives it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
            // The setter shares DispId 22 with the getter; an integer that is not a declared enum
            // member is still passed through unchanged.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}

#pragma warning restore 1591
