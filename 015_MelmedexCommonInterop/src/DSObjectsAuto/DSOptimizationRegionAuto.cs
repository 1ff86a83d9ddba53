/*
 * Declares three COM interfaces that managed code calls through runtime-callable wrappers, with no
 * managed implementation, since every member is marked InternalCall and the runtime forwards each
 * call to the native object. IDSObjects hands out objects as VARIANT-marshaled values or as a raw
 * IUnknown. IDSObjectsQueries answers yes/no and id questions about unsigned ids and pairs of
 * interface arguments. IDSOptimizationRegionAuto reads and writes one object's string, enum,
 * integer, boolean and double settings, manages its string tags, and creates child objects through
 * its Add methods. Managed calls bind by vtable slot, so the member order in each interface must
 * match the native layout.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// ComImport with this Guid makes a cast of a wrapper to IDSObjects issue QueryInterface for
    /// that identifier, and a failed query makes the cast throw InvalidCastException.
    /// InterfaceIsIUnknown puts the first member directly after the three IUnknown slots.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("6f0ffb07-818a-443e-9ee6-9d94c558103b")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSObjects {
        /// <summary>
        /// PreserveSig is not applied, so the native HRESULT is checked and a failure becomes an
        /// exception, while the value comes from the retval slot. MarshalAs Struct converts the
        /// returned VARIANT into a managed object: a boxed value, an interface wrapper, or null for
        /// an empty VARIANT.
        /// </summary>
        object TreeRoot {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// Uses the same VARIANT path as TreeRoot, so callers must test or cast the returned
        /// object, because its runtime type depends on what the VARIANT holds.
        /// </summary>
        object AccessControl {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// Returns the raw interface pointer marshaled as IUnknown, so ppVal is a wrapper, or null
        /// for a null pointer, which the caller must cast to the interface it needs. A failing
        /// HRESULT surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TreeRootUnknown([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppVal);
        /// <summary>
        /// Sits in the slot after TreeRootUnknown, and moving it above that method would route
        /// every call to the wrong native entry.
        /// </summary>
        object TreeRootNoCreate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
    }

    /// <summary>
    /// Derives from IUnknown only, so managed calls go by vtable position and the DispId attributes
    /// below take no part in binding them.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("b7b9e4bc-4529-40d2-a670-3372340bc316")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSObjectsQueries {
        /// <summary>
        /// Both ids pass by value as unsigned 32-bit integers. The bool result comes back through
        /// the retval slot and, as a COM interface member with no MarshalAs, is marshaled as a
        /// two-byte VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        bool CanAddObjectToChart([System.Runtime.InteropServices.In] uint objId, [System.Runtime.InteropServices.In] uint chartId);

        /// <summary>
        /// Returns an unsigned 32-bit id through the retval slot. Nothing on the managed side
        /// caches it, so every call reaches the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        uint NextObjectId();

        /// <summary>
        /// Both arguments are marshaled as their COM interfaces, so callers must pass wrappers or
        /// objects exposing IDSBodyGroupAuto and IDSTreeRootAuto. A null argument is passed as a
        /// null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        uint GetObjectIdForTreeViewOperations([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDSBodyGroupAuto body_group, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDSTreeRootAuto tree_root);

        /// <summary>
        /// Takes the same pair of arguments as GetObjectIdForTreeViewOperations, in the same order,
        /// and returns a VARIANT_BOOL like CanAddObjectToChart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        bool CanBeParentOfTreeGroupingFolder([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDSBodyGroupAuto body_group, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDSTreeRootAuto tree_root);
    }

    /// <summary>
    /// InterfaceIsDual means managed calls bind by slot, counted after the seven IUnknown and
    /// IDispatch slots. The DispId values serve late-bound IDispatch callers.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("3bba852a-411c-4bbd-b295-3d09bacd6336")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSOptimizationRegionAuto {
        /// <summary>
        /// The getter and setter share DispId 1, which pairs them as one member for IDispatch
        /// callers. The string crosses as a BSTR in both directions, and assigning null sends a
        /// null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(1)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(1)] [param: System.Runtime.InteropServices.In][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// No set accessor is declared, so managed code cannot assign this signed value through
        /// this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(2)] get; }

        [System.Runtime.InteropServices.DispId(3)]
        int Class { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(3)] get; }

        /// <summary>
        /// Marshaled as IDispatch, so the result is a wrapper that callers can use late-bound or
        /// cast to a narrower interface. A null native pointer arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        object Parent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(4)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Follows the same IDispatch path as Parent. No member uses DispId 6, but because managed
        /// binding is by slot, that gap shifts no call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        object Children { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(5)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The eObjectState enum crosses as its underlying integer, so a native value outside the
        /// named members still arrives as that raw number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(7)] get; }

        /// <summary>
        /// The tag takes a uint index, which a C# interface property cannot express, so it appears
        /// as explicit get_ and set_ methods. Both share DispId 10006, so IDispatch callers see one
        /// indexed member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.In] uint index);

        /// <summary>
        /// The index comes first and the new value last, matching the COM layout for an indexed
        /// put.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        void set_Tag([System.Runtime.InteropServices.In] uint index, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Passes only the new string as a BSTR, with no index. No duplicate check happens before
        /// the call, so any rule about repeats is enforced natively; get_IsTagInUse can be asked
        /// first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10003)]
        void AddTag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Names the tag by its text rather than by an index, unlike set_Tag. A failing HRESULT
        /// surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10004)]
        void RemoveTag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Takes no arguments and returns the new child as an IDispatch wrapper. A caller holding
        /// that wrapper keeps a COM reference until it is released or collected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>
        /// A parameterized getter under DispId 10005 that takes the tag text as a BSTR and returns
        /// a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10005)]
        bool get_IsTagInUse([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Uses the same unsigned type as the get_Tag index, so the count can bound an index loop
        /// without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        uint TagCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(10002)] get; }

        /// <summary>
        /// The enum crosses as its underlying integer. The getter and setter share DispId 10.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(10)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(10)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Declared before GeometrySelection even though its DispId, 12, is higher than that
        /// member's 11. This is harmless, because managed calls bind by slot order, not DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        int ComponentSelection { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(12)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(12)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Set-only: a selection object can be assigned, marshaled as IDispatch, but cannot be read
        /// back through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        object GeometrySelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Uses the same enum type as GeometryDefineBy, and the two are set independently.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType ExclusionDefineBy { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(13)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(13)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// DispId 15 is declared before 14. As with 11 and 12, only the declaration order has to
        /// match the native vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        Melmedex.Common.Interop.DSObjectTypes.DSBoundaryConditionSelectionType BoundaryConditionSelection { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(15)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(15)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Set-only IDispatch, like GeometrySelection. Assigning null sends a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        object ExclusionGeometrySelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// The bool is marshaled as a VARIANT_BOOL in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        bool Suppressed { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(16)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(16)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// A plain int with get and set, mirroring ComponentSelection under DispId 17.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        int ExclusionComponentSelection { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(17)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(17)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Carries no DispId attribute, unlike its neighbours, yet managed calls still reach it by
        /// slot. The getter returns the IAnsIntColl interface directly rather than a VARIANT or
        /// IDispatch.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl ExclusionScopedToBCs { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        /// <summary>
        /// Like AddFigure, takes nothing and returns the new child as an IDispatch wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(31)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();

        /// <summary>
        /// The argument must be marshalable as IDispatch, meaning a wrapper or a COM-visible
        /// managed object, and null becomes a null pointer. The new child returns as an IDispatch
        /// wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddExclusionRegion([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// The enum crosses as its underlying integer under DispId 35.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        Melmedex.Common.Interop.DSObjectTypes.DSOptimizationType OptimizationType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(35)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(35)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(36)]
        Melmedex.Common.Interop.DSObjectTypes.DSLatticeType LatticeType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(36)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(36)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Doubles pass as 8-byte floats without conversion. The managed side does not check that
        /// MinDensity stays below MaxDensity, so any ordering rule lives in the native setters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        double MinDensity { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(37)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(37)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(38)]
        double MaxDensity { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(38)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(38)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(39)]
        double LatticeSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(39)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(39)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Takes no arguments and returns nothing. It runs only when called, because no setter
        /// declared here invokes it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(40)]
        void RenameOptimizationRegionBasedOnType();

        /// <summary>
        /// No member uses DispId 41 between the previous method and this property, and slot binding
        /// is unaffected by the gap.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        double ExclusionThickness { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(42)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(42)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// MoveLimitControl, under DispId 49, is a separate enum-typed property, and nothing in
        /// this interface links the two when either is set.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        double MoveLimit { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(43)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(43)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(44)]
        double MaxCumulatedDisplacement { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(44)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(44)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(45)]
        double TotalMeshDeformationTolerance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(45)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(45)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// A method rather than a property, returning a double through the retval slot. Each call
        /// crosses into native code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(46)]
        double GetAverageMeshSize();

        /// <summary>
        /// The enum crosses as its underlying integer and is paired with InitializationHoleSize
        /// only by name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(47)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoInitializationModifier InitializationModifier { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(47)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(47)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(48)]
        double InitializationHoleSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(48)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(48)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(49)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoPropertyControl MoveLimitControl { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(49)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(49)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(50)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoPropertyControl MaxCumulatedDisplacementControl { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(50)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(50)] [param: System.Runtime.InteropServices.In] set; }

        [System.Runtime.InteropServices.DispId(51)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoPropertyControl MeshDeformationToleranceControl { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(51)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(51)] [param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// Takes a signed int named dispid, the same integer type as the DispId values above, and
        /// returns an int. The three ByDispid methods each take this single argument, so one value
        /// can be passed to all of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(52)]
        int get_UnitTypeByDispid([System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// The BSTR result is converted to a managed string, and a null BSTR arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(53)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_UnitStringByDispid([System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// The last declared member, so it holds the highest slot. Adding members after it keeps
        /// every earlier slot in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(54)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.In] int dispid);
    }
}
