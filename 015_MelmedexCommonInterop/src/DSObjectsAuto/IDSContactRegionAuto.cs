/*
 * Gives .NET code typed, early-bound access to a native COM object through a dual interface of
 * settings, read-only counts, index-based lookups and methods that return further COM objects. No
 * code runs on the managed side. The runtime routes every accessor and method through the native
 * object's vtable in the order the members are declared, and the interop marshaler converts
 * arguments and results. Callers get an instance by casting a runtime-callable wrapper returned by
 * some other COM call, then read or write members. Results typed object arrive either as IDispatch
 * wrappers or as VARIANT contents, and callers must inspect or cast them before use.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport tells the runtime that the interface is implemented natively, so its members have
    /// no managed bodies and no type can be created from it. Casting a wrapper to this interface
    /// makes the runtime call QueryInterface with the Guid below. If the object does not answer
    /// that Guid, the cast throws InvalidCastException. Changing the Guid therefore breaks every
    /// cast, even when all members still match.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("d240d1ee-a57f-4c74-975e-9b61d27531d0")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSContactRegionAuto
    {
        
        /// <summary>
        /// On a dual interface, calls go through vtable slots, not DispIds. IUnknown and IDispatch
        /// take the first seven slots, so Name's getter sits in slot 7, its setter in slot 8 and
        /// ID's getter in slot 9. Each later member shifts by the accessors before it, so
        /// inserting, removing or reordering any declaration here moves every later slot and sends
        /// calls to the wrong native method. The DispId is the id IDispatch reports for this member
        /// and has to agree with the native type library.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            // The native getter returns a BSTR, which the marshaler copies into a new managed
            // string and then frees. A null BSTR comes back as null.
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // InAttribute marks the value as flowing only into the native call. The marshaler
            // allocates a temporary BSTR from the managed string, passes it, and frees it when the
            // call returns, so the native side has to copy the text if it keeps it. Assigning null
            // passes a null BSTR.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so assigning to ID in C# does not compile. The value arrives
        /// as a plain 32-bit signed integer with no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int ID
        {
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only int fetched the same way as ID. Nothing in this interface gives its values a
        /// meaning, so compare them only with values read from the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        int Class
        {
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The native getter hands back an IDispatch pointer, which the marshaler wraps in a
        /// runtime-callable wrapper typed object, and a null pointer becomes null. The wrapper can
        /// be cast to any interface the returned native object answers in QueryInterface. It can
        /// also be used through dynamic, which resolves members by name over IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        object Parent
        {
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Converted from IDispatch the same way as Parent. The runtime keeps one wrapper per
        /// native object identity in a given context. If two reads return the same native object,
        /// they yield the same managed reference, so reference comparison between reads works.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        object Children
        {
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// UnmanagedType.Struct on an object result means the native getter returns a VARIANT, and
        /// the managed type follows its variant type. VT_EMPTY becomes null, VT_NULL becomes
        /// DBNull.Value and VT_DISPATCH becomes a wrapper. A SAFEARRAY becomes a managed array of
        /// the matching element type, for example int[] for an array of VT_I4. Test the runtime
        /// type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        object Prototypes
        {
            [System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Declared as a method taking partIndex because C# has no named properties with arguments,
        /// and the call still goes through this member's own vtable slot. The count comes inside a
        /// VARIANT, so its boxed type follows the native variant type. A VT_I4 holding 5 unboxes
        /// with (int), but a VT_R8 holding 5.0 makes (int) throw InvalidCastException, while
        /// Convert.ToInt32 accepts both.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_NodeCountForSide1(int partIndex);
        
        /// <summary>
        /// partIndex and index are 32-bit signed ints with no managed range check, so negative or
        /// oversized values reach the native call unchanged. A failing HRESULT from that call
        /// surfaces as COMException, or as a mapped exception such as ArgumentException for
        /// E_INVALIDARG. The result is VARIANT contents typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_NodeForSide1(int partIndex, int index);
        
        /// <summary>
        /// Has the same signature and VARIANT result as get_NodeCountForSide1, so the Convert-based
        /// unboxing described there applies here as well.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_NodeCountForSide2(int partIndex);
        
        /// <summary>
        /// Has the same (partIndex, index) shape as get_NodeForSide1, and the two differ only in
        /// DispId and vtable position. Swapping their declarations would compile without error and
        /// would silently exchange which native method each name reaches.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_NodeForSide2(int partIndex, int index);
        
        /// <summary>
        /// Takes the same (partIndex, index) pair as the side lookups. Unlike those pairs, where
        /// the count method comes before the lookup, get_NodeCountForPart is declared after this
        /// method, and that order must be kept as written.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_NodeForPart(int partIndex, int index);
        
        /// <summary>
        /// Returns a VARIANT like the other count methods. DispId 16 ends the run from 11 to 16,
        /// and the next declaration jumps to 79, which shows that DispId numbers do not follow slot
        /// order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_NodeCountForPart(int partIndex);
        
        /// <summary>
        /// The enum crosses as its underlying integer, and the marshaler does not check that the
        /// value is a named member. A cast such as (DSGeometryDefineByType)42 is sent as 42, so
        /// Enum.IsDefined can guard the setter when the value comes from outside.
        /// </summary>
        [System.Runtime.InteropServices.DispId(79)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            // The getter and setter repeat the property's DispId 79, but each still occupies its
            // own vtable slot, with the getter first as declared.
            [System.Runtime.InteropServices.DispId(79)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(79)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain int in both directions with no managed validation. Any int, including a negative
        /// one, reaches the native setter unchanged, and only a failing HRESULT stops the
        /// assignment, as an exception thrown at the assigning statement.
        /// </summary>
        [System.Runtime.InteropServices.DispId(80)]
        int SourceComponentSelection
        {
            [System.Runtime.InteropServices.DispId(80)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(80)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same int shape as SourceComponentSelection; the two differ only in DispId and in the
        /// slot one declaration apart.
        /// </summary>
        [System.Runtime.InteropServices.DispId(81)]
        int TargetComponentSelection
        {
            [System.Runtime.InteropServices.DispId(81)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(81)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Only a setter is declared, so C# code can assign this member but cannot read it back
        /// through this interface. The value is marshaled as an IDispatch pointer: a wrapper from
        /// the native library passes its underlying pointer through, and null passes a null
        /// pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        object SourceGeometry
        {
            [System.Runtime.InteropServices.DispId(17)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Set-only, with the same IDispatch marshaling for the assigned value as SourceGeometry.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        object TargetGeometry
        {
            [System.Runtime.InteropServices.DispId(18)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Read-write enum. As with every enum member here, the value crosses as its underlying
        /// integer and is not checked against the declared names.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactType ContactType
        {
            [System.Runtime.InteropServices.DispId(19)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(19)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A double crosses as an 8-byte IEEE value with no conversion, so NaN, infinities and
        /// negative numbers reach the native setter exactly as given. Any rejection appears only as
        /// an exception from a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        double FrictionCoeff
        {
            [System.Runtime.InteropServices.DispId(23)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(23)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Enum value read and written as its underlying integer. Its DispId 20 appears here after
        /// 23, another sign that slot order, not DispId, fixes the layout.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        Melmedex.Common.Interop.DSObjectTypes.DSAutoOrMan Mode
        {
            [System.Runtime.InteropServices.DispId(20)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(20)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Typed as DSContactBehavior, so it holds one of that enum's values, or any integer cast
        /// to it, rather than true or false.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactBehavior SymmetricContact
        {
            [System.Runtime.InteropServices.DispId(33)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(33)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Carries DispId 77 while its neighbours carry 33 and 21. Moving it next to other high
        /// DispIds would shift every later slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(77)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactTrimContactType TrimContact
        {
            [System.Runtime.InteropServices.DispId(77)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(77)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Each read is a separate call into the native object. Caching the value in a local avoids
        /// repeated calls inside a loop, but the local will miss changes the native object makes in
        /// between.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        int NumSource
        {
            [System.Runtime.InteropServices.DispId(21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only int fetched the same way as NumSource.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        int NumTarget
        {
            [System.Runtime.InteropServices.DispId(22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns an object as IDispatch inside a runtime-callable wrapper. The wrapper holds a
        /// reference on the native object until Marshal.ReleaseComObject is called on it or the
        /// wrapper is finalized, so code that makes many calls here can release the results
        /// explicitly to drop native references sooner.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();
        
        /// <summary>
        /// Read-only IDispatch result. Every read calls the native getter again, and the same
        /// native object yields the same managed wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        object Comments
        {
            [System.Runtime.InteropServices.DispId(24)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Same read-only IDispatch shape and wrapper caching as Comments.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        object Figures
        {
            [System.Runtime.InteropServices.DispId(25)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch result. DispId 6 sits well below the ids of the members declared
        /// before it, which again shows that ids and slots are independent.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        object Parameters
        {
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only enum sent back as the enum's underlying integer. A value with no named member
        /// still arrives, and ToString prints it as its number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns an IDispatch wrapper with the same reference ownership as AddComment. Its DispId
        /// 28 is next to AddComment's 27, yet the two are several slots apart here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();
        
        /// <summary>
        /// Read-only IDispatch property converted to a wrapper, or null for a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        object AttachedNodes
        {
            [System.Runtime.InteropServices.DispId(26)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Each read builds a new managed string from the returned BSTR, so two reads give separate
        /// string instances even when the text matches. Compare them with Equals or ==, not
        /// ReferenceEquals.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        string SourceName
        {
            [System.Runtime.InteropServices.DispId(29)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only BSTR converted the same way as SourceName.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        string TargetName
        {
            [System.Runtime.InteropServices.DispId(30)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// On a COM interface method, bool marshals by default as VARIANT_BOOL. Writing true sends
        /// -1 and false sends 0, and on reads any nonzero value becomes true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        bool Suppressed
        {
            [System.Runtime.InteropServices.DispId(31)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(31)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum that crosses as its underlying integer, with no check against the named
        /// members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactFormulation ContactFormulation
        {
            [System.Runtime.InteropServices.DispId(35)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(35)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Typed as the DSContactPenetrationToleranceType enum, not bool, so it takes that enum's
        /// members and crosses as their underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(76)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactPenetrationToleranceType UseAutoPenetrationTolerance
        {
            [System.Runtime.InteropServices.DispId(76)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(76)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double in both directions. The managed side keeps no copy, so a read right after a
        /// write returns whatever the native object then reports, which may differ from the value
        /// written.
        /// </summary>
        [System.Runtime.InteropServices.DispId(75)]
        double PenetrationTolerance
        {
            [System.Runtime.InteropServices.DispId(75)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(75)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum with the usual unchecked integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactInitialEffect InitialEffect
        {
            [System.Runtime.InteropServices.DispId(36)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(36)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Double passed unchanged, including zero and negative values, with no managed range
        /// check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        double UserOffset
        {
            [System.Runtime.InteropServices.DispId(37)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(37)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Enum-typed setting that crosses as its underlying integer. The related stiffness values
        /// follow as separate doubles with their own slots.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        Melmedex.Common.Interop.DSObjectTypes.DSStiffnessValueType NormalStiffnessValueType
        {
            [System.Runtime.InteropServices.DispId(34)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(34)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double. Nothing in this declaration ties it to NormalStiffnessValueType or
        /// NormalStiffnessValue, and each is a separate native call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        double NormalStiffnessFactor
        {
            [System.Runtime.InteropServices.DispId(32)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(32)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Double with DispId 152, declared between members with ids 32 and 153, so its slot comes
        /// from its position and not from its number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(152)]
        double NormalStiffnessValue
        {
            [System.Runtime.InteropServices.DispId(152)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(152)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only plain 32-bit int with no conversion, declared right after
        /// NormalStiffnessValue.
        /// </summary>
        [System.Runtime.InteropServices.DispId(153)]
        int NormalStiffnessValueUnitCategory
        {
            [System.Runtime.InteropServices.DispId(153)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write enum passed as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(74)]
        Melmedex.Common.Interop.DSObjectTypes.DSUpdateContactStiffness UpdateContactStiffness
        {
            [System.Runtime.InteropServices.DispId(74)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(74)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write bool marshaled as VARIANT_BOOL, so true goes out as -1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        bool UseAutoThermalConductance
        {
            [System.Runtime.InteropServices.DispId(38)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(38)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Double passed through unchanged in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        double ThermalConductance
        {
            [System.Runtime.InteropServices.DispId(39)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(39)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum with unchecked integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactPinballType PinballType
        {
            [System.Runtime.InteropServices.DispId(40)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(40)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double; NaN or infinity reaches the native setter as given.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        double PinballFactor
        {
            [System.Runtime.InteropServices.DispId(41)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(41)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Plain double read and written with no managed conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        double PinballRadius
        {
            [System.Runtime.InteropServices.DispId(42)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(42)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only enum of type DSScopingType, returned as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(45)]
        Melmedex.Common.Interop.DSObjectTypes.DSScopingType SourceGeometryType
        {
            [System.Runtime.InteropServices.DispId(45)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Same type and conversion as SourceGeometryType, one slot later.
        /// </summary>
        [System.Runtime.InteropServices.DispId(46)]
        Melmedex.Common.Interop.DSObjectTypes.DSScopingType TargetGeometryType
        {
            [System.Runtime.InteropServices.DispId(46)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write bool with VARIANT_BOOL marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(47)]
        bool ExpandEdgesAsFaces
        {
            [System.Runtime.InteropServices.DispId(47)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(47)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum with unchecked integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactSearchDirection SearchDirection
        {
            [System.Runtime.InteropServices.DispId(64)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(64)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only unsigned 32-bit value. An unchecked cast to int wraps values above
        /// int.MaxValue, so 4294967295 becomes -1. Keep it as uint, or widen it to long, when
        /// comparing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65)]
        uint SourceGeometryScopeType
        {
            [System.Runtime.InteropServices.DispId(65)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only uint with the same wrap-around caution as SourceGeometryScopeType.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        uint TargetGeometryScopeType
        {
            [System.Runtime.InteropServices.DispId(66)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only bool converted from VARIANT_BOOL, where any nonzero value reads as true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(67)]
        bool SuppressedForSolve
        {
            [System.Runtime.InteropServices.DispId(67)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// subset is an int marked In, and the result is a VARIANT with the same type rules as
        /// Prototypes: null for VT_EMPTY, DBNull.Value for VT_NULL and a managed array for a
        /// SAFEARRAY.
        /// </summary>
        [System.Runtime.InteropServices.DispId(68)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_PrototypesForSubset([System.Runtime.InteropServices.InAttribute()] int subset);
        
        /// <summary>
        /// Read-only int count fetched with a fresh native call on every read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(69)]
        int NumFaces
        {
            [System.Runtime.InteropServices.DispId(69)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Carries DispId 143 but sits between members with ids 69 and 70, so adding members by
        /// DispId order instead of declaration order would misplace every later slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(143)]
        int NumEdges
        {
            [System.Runtime.InteropServices.DispId(143)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only int fetched the same way as NumFaces.
        /// </summary>
        [System.Runtime.InteropServices.DispId(70)]
        int NumVertices
        {
            [System.Runtime.InteropServices.DispId(70)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// index is an int with no managed bounds check, and the result is a BSTR copied into a new
        /// string. Nothing here parses the text, and a null BSTR returns null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(71)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetUnsuppressedPartFaceTopoPair([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Same int-in, BSTR-out shape as the face variant, with its own DispId 85 and slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(85)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetUnsuppressedPartEdgeTopoPair([System.Runtime.InteropServices.InAttribute()] int index);

        /// <summary>
        /// Same int-in, BSTR-out shape as the other two pair lookups, one slot after the edge
        /// variant.
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetUnsuppressedPartVertexTopoPair([System.Runtime.InteropServices.InAttribute()] int index);

        /// <summary>
        /// Takes no arguments and returns nothing, so the call is observable only through changes
        /// in later reads or through an exception from a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FlipSourceTargetSurfaces();
        
        /// <summary>
        /// Returns an IDispatch wrapper that holds a native reference until it is released or
        /// finalized.
        /// </summary>
        [System.Runtime.InteropServices.DispId(78)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddCommandEditor();
        
        /// <summary>
        /// Both IDs are unsigned, so an int variable needs a cast. An unchecked (uint)(-1) is sent
        /// as 4294967295 without complaint from the marshaler.
        /// </summary>
        [System.Runtime.InteropServices.DispId(82)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddToSourceGeometry([System.Runtime.InteropServices.InAttribute()] uint partID, [System.Runtime.InteropServices.InAttribute()] uint topoID);
        
        /// <summary>
        /// Same unsigned pair and cast rules as AddToSourceGeometry, with DispId 83.
        /// </summary>
        [System.Runtime.InteropServices.DispId(83)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddToTargetGeometry([System.Runtime.InteropServices.InAttribute()] uint partID, [System.Runtime.InteropServices.InAttribute()] uint topoID);
        
        /// <summary>
        /// No arguments and no result. Any failure reported by the native object comes back as an
        /// exception from this call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(84)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResetDefaults();
        
        /// <summary>
        /// url is copied into a temporary BSTR, passed in, and freed afterward. No managed path or
        /// URI validation takes place, and null passes a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(86)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveXML([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string url);
        
        /// <summary>
        /// Same BSTR marshaling of url as SaveXML. A failure reported by the native object throws
        /// from this call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(87)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadXML([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string url);
        
        /// <summary>
        /// Read-only IDispatch property converted to a cached wrapper, or null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(88)]
        object CommandEditors
        {
            [System.Runtime.InteropServices.DispId(88)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch property with DispId 8, far from its numeric neighbours in slot
        /// order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        object ParameterSet
        {
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch property converted like the other object getters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(89)]
        object Images
        {
            [System.Runtime.InteropServices.DispId(89)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns an IDispatch wrapper with the same reference ownership as the other Add methods.
        /// </summary>
        [System.Runtime.InteropServices.DispId(90)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// The dispid argument and the result are both plain ints, which are blittable, so no
        /// MarshalAs is needed. The argument is an ordinary int and is not checked against the
        /// DispIds declared here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(91)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Takes the same int dispid as get_UnitTypeByDispid and returns a BSTR copied into a new
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(92)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_UnitStringByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Read-write enum with unchecked integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(93)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactTimeStepControl TimeStepControl
        {
            [System.Runtime.InteropServices.DispId(93)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(93)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// int dispid in, BSTR out, with the same marshaling as get_UnitStringByDispid.
        /// </summary>
        [System.Runtime.InteropServices.DispId(94)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Read-write bool marshaled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(95)]
        bool UseAutoElectricConductance
        {
            [System.Runtime.InteropServices.DispId(95)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(95)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double in both directions, with no managed conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(96)]
        double ElectricConductance
        {
            [System.Runtime.InteropServices.DispId(96)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(96)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Shares the DSShellFaceEnum type with TargetShellFaceEnum, so a value read from one
        /// compiles when assigned to the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(97)]
        Melmedex.Common.Interop.DSObjectTypes.DSShellFaceEnum ContactShellFaceEnum
        {
            [System.Runtime.InteropServices.DispId(97)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(97)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same enum type and marshaling as ContactShellFaceEnum, one slot later.
        /// </summary>
        [System.Runtime.InteropServices.DispId(98)]
        Melmedex.Common.Interop.DSObjectTypes.DSShellFaceEnum TargetShellFaceEnum
        {
            [System.Runtime.InteropServices.DispId(98)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(98)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double passed through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(99)]
        double BondedMaximumOffset
        {
            [System.Runtime.InteropServices.DispId(99)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(99)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum with unchecked integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(100)]
        Melmedex.Common.Interop.DSObjectTypes.DSBondedBreakable BondedBreakable
        {
            [System.Runtime.InteropServices.DispId(100)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(100)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double. Like the other limit and exponent values that follow, it is read and
        /// written independently with a separate native call each time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(101)]
        double NormalForceLimit
        {
            [System.Runtime.InteropServices.DispId(101)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(101)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double in its own slot after NormalForceLimit.
        /// </summary>
        [System.Runtime.InteropServices.DispId(102)]
        double NormalForceExponent
        {
            [System.Runtime.InteropServices.DispId(102)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(102)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double with DispId 103.
        /// </summary>
        [System.Runtime.InteropServices.DispId(103)]
        double ShearForceLimit
        {
            [System.Runtime.InteropServices.DispId(103)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(103)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double with DispId 104.
        /// </summary>
        [System.Runtime.InteropServices.DispId(104)]
        double ShearForceExponent
        {
            [System.Runtime.InteropServices.DispId(104)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(104)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double with DispId 105.
        /// </summary>
        [System.Runtime.InteropServices.DispId(105)]
        double NormalStressLimit
        {
            [System.Runtime.InteropServices.DispId(105)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(105)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double with DispId 106.
        /// </summary>
        [System.Runtime.InteropServices.DispId(106)]
        double NormalStressExponent
        {
            [System.Runtime.InteropServices.DispId(106)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(106)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double with DispId 107.
        /// </summary>
        [System.Runtime.InteropServices.DispId(107)]
        double ShearStressLimit
        {
            [System.Runtime.InteropServices.DispId(107)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(107)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double with DispId 108. DispIds run consecutively from 101 to 114 only because
        /// these declarations are consecutive.
        /// </summary>
        [System.Runtime.InteropServices.DispId(108)]
        double ShearStressExponent
        {
            [System.Runtime.InteropServices.DispId(108)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(108)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double; the managed side keeps no copy of it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(109)]
        double StaticFrictionCoefficient
        {
            [System.Runtime.InteropServices.DispId(109)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(109)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double read and written directly through the vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(110)]
        double DynamicFrictionCoefficient
        {
            [System.Runtime.InteropServices.DispId(110)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(110)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double with no managed conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(111)]
        double DecayFrictionConstant
        {
            [System.Runtime.InteropServices.DispId(111)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(111)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double; NaN and infinities pass through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(112)]
        double RestitutionFactor
        {
            [System.Runtime.InteropServices.DispId(112)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(112)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum with unchecked integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(113)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactConstraintType ConstraintType
        {
            [System.Runtime.InteropServices.DispId(113)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(113)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double with DispId 114. The ids then jump to 117, but no gap exists in the slots.
        /// </summary>
        [System.Runtime.InteropServices.DispId(114)]
        double BondEffectiveDiameter
        {
            [System.Runtime.InteropServices.DispId(114)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(114)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only bool converted from VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(117)]
        bool IsEdgeToEdge
        {
            [System.Runtime.InteropServices.DispId(117)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only bool converted from VARIANT_BOOL, one slot after IsEdgeToEdge.
        /// </summary>
        [System.Runtime.InteropServices.DispId(118)]
        bool IsFaceToEdge
        {
            [System.Runtime.InteropServices.DispId(118)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The accessor returns a VARIANT, so the result follows the variant type: a SAFEARRAY
        /// gives a managed array, VT_EMPTY gives null and VT_DISPATCH gives a wrapper. Test the
        /// type before use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(119)]
        object ObjectsShareGeometriesList
        {
            [System.Runtime.InteropServices.DispId(119)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Read-only double with DispId 43, declared among members numbered in the 120s.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        double AutoDetectionValue
        {
            [System.Runtime.InteropServices.DispId(43)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Plain double in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(120)]
        double DampingFactor
        {
            [System.Runtime.InteropServices.DispId(120)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(120)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum with unchecked integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(121)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactDetectionPoint DetectionMethod
        {
            [System.Runtime.InteropServices.DispId(121)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(121)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, making them the get and put of one indexed
        /// property for IDispatch, while the vtable gives them two consecutive slots. index is
        /// unsigned and the result is a BSTR copied into a new string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// Takes the same uint index as get_Tag plus a BSTR value. A null newVal passes a null
        /// BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// DispId 10003 comes after 10006 in slot order, and the other tag members are spread
        /// further down. Keeping each one in its declared place matters more than grouping them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10003)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Typed as DSContactElasticSlipToleranceType, not bool, and crosses as its underlying
        /// integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(122)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactElasticSlipToleranceType UseAutoElasticSlipTolerance
        {
            [System.Runtime.InteropServices.DispId(122)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(122)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(123)]
        double ElasticSlipTolerance
        {
            [System.Runtime.InteropServices.DispId(123)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(123)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write bool with VARIANT_BOOL marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(44)]
        bool ShellThicknessEffect
        {
            [System.Runtime.InteropServices.DispId(44)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(44)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes the tag text as a BSTR and returns nothing, so any failure reported by the native
        /// object appears as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10004)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// Returns VARIANT_BOOL converted to bool, where any nonzero value reads as true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10005)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount and get_Tag's index are both uint, so a loop can use a uint counter without
        /// casts. Write the bound as i &lt; TagCount: when the count is 0, TagCount - 1 wraps to
        /// 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        uint TagCount
        {
            [System.Runtime.InteropServices.DispId(10002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Plain double passed unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(124)]
        double TrimTolerance
        {
            [System.Runtime.InteropServices.DispId(124)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(124)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double with its own slot, independent of PenetrationTolerance in this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(125)]
        double PenetrationToleranceFactor
        {
            [System.Runtime.InteropServices.DispId(125)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(125)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double, independent of ElasticSlipTolerance in this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(126)]
        double ElasticSlipToleranceFactor
        {
            [System.Runtime.InteropServices.DispId(126)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(126)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum with unchecked integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(127)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactCorrection ContactCorrection
        {
            [System.Runtime.InteropServices.DispId(127)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(127)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(128)]
        double BoltDiameter
        {
            [System.Runtime.InteropServices.DispId(128)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(128)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(129)]
        double BoltPitch
        {
            [System.Runtime.InteropServices.DispId(129)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(129)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double; the interface does not state a unit, so the value is sent exactly as
        /// given.
        /// </summary>
        [System.Runtime.InteropServices.DispId(130)]
        double BoltAngle
        {
            [System.Runtime.InteropServices.DispId(130)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(130)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum passed as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(131)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactBoltThreadType BoltThreadType
        {
            [System.Runtime.InteropServices.DispId(131)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(131)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum passed as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(132)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactBoltThreadHand BoltThreadHand
        {
            [System.Runtime.InteropServices.DispId(132)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(132)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum passed as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(133)]
        Melmedex.Common.Interop.DSObjectTypes.DSMelteMexrientation MelteMexrientation
        {
            [System.Runtime.InteropServices.DispId(133)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(133)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain int with no managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(134)]
        int ContactStartingPoint
        {
            [System.Runtime.InteropServices.DispId(134)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(134)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain int with no managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(135)]
        int ContactEndingPoint
        {
            [System.Runtime.InteropServices.DispId(135)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(135)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain int with no managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(136)]
        int ContactCenterPoint
        {
            [System.Runtime.InteropServices.DispId(136)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(136)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum with unchecked integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(137)]
        Melmedex.Common.Interop.DSObjectTypes.DSTargetCorrection TargetCorrection
        {
            [System.Runtime.InteropServices.DispId(137)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(137)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum with unchecked integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(138)]
        Melmedex.Common.Interop.DSObjectTypes.DSTargetOrientation TargetOrientation
        {
            [System.Runtime.InteropServices.DispId(138)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(138)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain int with the same shape as ContactStartingPoint.
        /// </summary>
        [System.Runtime.InteropServices.DispId(139)]
        int TargetStartingPoint
        {
            [System.Runtime.InteropServices.DispId(139)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(139)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain int with the same shape as ContactEndingPoint.
        /// </summary>
        [System.Runtime.InteropServices.DispId(140)]
        int TargetEndingPoint
        {
            [System.Runtime.InteropServices.DispId(140)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(140)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain int with the same shape as ContactCenterPoint.
        /// </summary>
        [System.Runtime.InteropServices.DispId(141)]
        int TargetCenterPoint
        {
            [System.Runtime.InteropServices.DispId(141)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(141)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR: the getter returns a new managed string or null, and the setter passes
        /// a temporary BSTR that is freed after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(142)]
        string PregeneratedInterface
        {
            [System.Runtime.InteropServices.DispId(142)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(142)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR with the same copy-in and copy-out rules as PregeneratedInterface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(144)]
        string BeamMaterialName
        {
            [System.Runtime.InteropServices.DispId(144)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(144)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Plain double in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(146)]
        double BeamRadius
        {
            [System.Runtime.InteropServices.DispId(146)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(146)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A plain method rather than a property, so the getter and setter have different DispIds,
        /// 148 and 149, instead of sharing one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(148)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetDistanceWithoutUnitConversion();
        
        /// <summary>
        /// Setter partner of GetDistanceWithoutUnitConversion. It takes a double marked In and
        /// returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(149)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetDistanceWithoutUnitConversion([System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Read-write enum with unchecked integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(150)]
        Melmedex.Common.Interop.DSObjectTypes.DSRBDContactDetection RBDContactDetection
        {
            [System.Runtime.InteropServices.DispId(150)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(150)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum with unchecked integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(151)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactSmallSliding SmallSliding
        {
            [System.Runtime.InteropServices.DispId(151)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(151)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write bool with VARIANT_BOOL marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(154)]
        bool Protected
        {
            [System.Runtime.InteropServices.DispId(154)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(154)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum with unchecked integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(155)]
        Melmedex.Common.Interop.DSObjectTypes.DSBeamBeamDetection BeamBeamDetection
        {
            [System.Runtime.InteropServices.DispId(155)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(155)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only bool with the same conversion as IsEdgeToEdge and IsFaceToEdge.
        /// </summary>
        [System.Runtime.InteropServices.DispId(156)]
        bool IsFaceToFace
        {
            [System.Runtime.InteropServices.DispId(156)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write enum passed as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(157)]
        Melmedex.Common.Interop.DSObjectTypes.DSPressureAtZeroPenetrationType PressureAtZeroPenetration
        {
            [System.Runtime.InteropServices.DispId(157)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(157)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(158)]
        double PressureAtZeroPenetrationValue
        {
            [System.Runtime.InteropServices.DispId(158)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(158)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum passed as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(159)]
        Melmedex.Common.Interop.DSObjectTypes.DSInitialClearanceType InitialClearance
        {
            [System.Runtime.InteropServices.DispId(159)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(159)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(160)]
        double InitialClearanceValue
        {
            [System.Runtime.InteropServices.DispId(160)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(160)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(161)]
        double PressureAtZeroPenetrationFactor
        {
            [System.Runtime.InteropServices.DispId(161)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(161)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(162)]
        double InitialClearanceFactor
        {
            [System.Runtime.InteropServices.DispId(162)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(162)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write bool with VARIANT_BOOL marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(163)]
        bool FlipContactEdgeNormal
        {
            [System.Runtime.InteropServices.DispId(163)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(163)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write bool with VARIANT_BOOL marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(164)]
        bool FlipTargetEdgeNormal
        {
            [System.Runtime.InteropServices.DispId(164)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(164)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write bool with VARIANT_BOOL marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(165)]
        bool DisplayElementNormal
        {
            [System.Runtime.InteropServices.DispId(165)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(165)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write bool with VARIANT_BOOL marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(166)]
        bool UseAutoElectricChargeCapacitance
        {
            [System.Runtime.InteropServices.DispId(166)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(166)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain double in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(167)]
        double ElectricChargeCapacitance
        {
            [System.Runtime.InteropServices.DispId(167)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(167)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum. DispId 170 follows 167, but no slot exists for the missing numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(170)]
        Melmedex.Common.Interop.DSObjectTypes.DSEdgeContactType EdgeContactType
        {
            [System.Runtime.InteropServices.DispId(170)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(170)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain int read and written with no managed check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(171)]
        int SharedRefSourceBody
        {
            [System.Runtime.InteropServices.DispId(171)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(171)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain int read and written with no managed check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(172)]
        int SharedRefTargetBody
        {
            [System.Runtime.InteropServices.DispId(172)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(172)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Returns an IDispatch wrapper that holds a native reference until it is released or
        /// finalized.
        /// </summary>
        [System.Runtime.InteropServices.DispId(174)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddPythonCodeEventBased();
        
        /// <summary>
        /// The last member. New members appended after it leave every existing slot unchanged,
        /// while adding one anywhere else shifts the slots below it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(175)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactBeamBeamModel BeamBeamModel
        {
            [System.Runtime.InteropServices.DispId(175)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(175)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
