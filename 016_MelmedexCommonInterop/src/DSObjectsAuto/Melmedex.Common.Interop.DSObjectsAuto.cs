/*
 * Declares three dual COM interfaces that managed code uses to call native objects through
 * runtime-callable wrappers. One has four read/write values, one has load-related queries,
 * commands and dispid-keyed property access, and one lists, selects, queries and edits associated
 * references. Every member carries InternalCall inside a ComImport interface, so the runtime sends
 * each call to the native vtable slot that matches its declaration position after the seven
 * IUnknown and IDispatch slots, while DispId values serve late-bound callers. Failing HRESULTs
 * surface as exceptions, and declared return values come from the native retval parameter.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{

    /// <summary>
    /// The runtime passes this GUID to QueryInterface when a wrapper is cast to this interface, so
    /// it must equal the native IID or the cast throws InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("fb25de30-b414-47f0-bdec-a28669aede6b")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IDSGeneralLoadEntry
    {
        
        /// <summary>
        /// Dispid 1 sits on the property and on both accessors, so late-bound get and put use the
        /// same dispid; the value crosses as a BSTR either way, and a null string goes as a null
        /// BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name { [System.Runtime.InteropServices.DispIdAttribute(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// The getter and setter take consecutive vtable slots in that order; the int travels as a
        /// plain 32-bit value, and nothing here limits its range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int UnitType { [System.Runtime.InteropServices.DispIdAttribute(2)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispIdAttribute(2)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Value marshals as a VARIANT both ways, so the setter accepts any convertible object, for
        /// example a boxed double becomes VT_R8 and a string becomes VT_BSTR. The getter returns
        /// whatever VARIANT type the native side holds, so callers must check the runtime type
        /// before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        object Value { [System.Runtime.InteropServices.DispIdAttribute(3)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.InteropServices.DispIdAttribute(3)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }
        
        /// <summary>
        /// Declared last, so its accessors take the final two slots; inserting a member anywhere
        /// above shifts the slots of everything below it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int UnitSystem { [System.Runtime.InteropServices.DispIdAttribute(4)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispIdAttribute(4)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// No member of this interface carries a DispId, so each member's vtable slot comes purely from
    /// its position in this list, and the order must match the native interface exactly.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("b2606e0c-3553-42ac-89cf-8ca39b79f5f7")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IDSGeneralLoadExtended
    {

        /// <summary>
        /// Only a getter slot is declared, so assigning this from C# does not compile; the bool
        /// crosses as VARIANT_BOOL, the default for COM interface members.
        /// </summary>
        bool WithWorksheet { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// The page text arrives as a BSTR converted to a managed string; a null BSTR becomes null.
        /// </summary>
        string WorksheetHTMLPage { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// Unsigned 32-bit value, with the getter slot before the setter slot.
        /// </summary>
        uint LoadCLSIDType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        int AddinLoadType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// This is a separate member from IDSGeneralLoadEntry.UnitType: it is read-only and bound
        /// to this interface's vtable, so it is reached only through a cast to this interface.
        /// </summary>
        int UnitType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// The argument goes as an IDispatch pointer, so it must be a COM object or a managed
        /// object exposable through IDispatch; the result also arrives as IDispatch inside a
        /// wrapper that callers can cast to any interface the object answers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object CopyExternalLoad([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pGLDisp);

        /// <summary>
        /// The uint goes by value and nothing comes back, so success shows only as the absence of
        /// an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NotifyCopy([System.Runtime.InteropServices.In] uint idSourceGL);

        /// <summary>
        /// A get_ method with an argument stands for a parameterized property, which C# cannot
        /// declare by name; it still occupies one slot at this position and returns its flag
        /// through the retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_canParent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDispEnv);

        /// <summary>
        /// Both strings go in as BSTRs, and the VARIANT_BOOL result comes back through the retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool OnButtonClick([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string btnName);

        /// <summary>
        /// Has the same shape as OnButtonClick, except that the second argument is a VARIANT_BOOL
        /// flag instead of a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool OnActivateProperty([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName, [System.Runtime.InteropServices.In] bool activate);

        /// <summary>
        /// The progress object goes as an interface pointer for IAnsProgress; a managed
        /// implementation is exposed through a COM-callable wrapper, which must answer
        /// QueryInterface for that IID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Import([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        /// <summary>
        /// Takes no arguments and returns no result; a failure appears only as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clean();

        /// <summary>
        /// Read-only VARIANT_BOOL getter, like canDelete below; calls bind by slot and not by name,
        /// so the lower-case spelling of canDelete has no effect on binding.
        /// </summary>
        bool CanGenerateData { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        bool canDelete { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The enum is passed by reference, so the native side receives a pointer to the caller's
        /// variable, which C# requires to be definitely assigned first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateAfterSimulationTypeChange([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.DSObjectTypes.DSSimulationType previousType);

        /// <summary>
        /// The flag comes from the retval; a failing HRESULT throws instead of yielding false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsObjectValid();
        
        /// <summary>
        /// Twelve out parameters are filled in one call: two flags, then two groups of five with
        /// the same shape, each a name, a reference type and three IAnsUINTColl collections, first
        /// for the reference side and then for the mobile side. They are passed by position, so
        /// their order must match the native parameter list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetBodyViewData([System.Runtime.InteropServices.Out] out bool showBodyView, [System.Runtime.InteropServices.Out] out bool bodyToBody, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string referenceName, [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.idlDSLibrary.DSRefType refTypesReference, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl referenceIds, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl referenceSecondaryIds, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl referenceParts, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string mobileName, [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.idlDSLibrary.DSRefType refTypesMobile, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mobileIds, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mobileSecondaryIds, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mobileParts);
        
        /// <summary>
        /// The flag comes back through an out parameter rather than the retval, so callers read it
        /// from the variable they pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetWantsToShowBodyView([System.Runtime.InteropServices.Out] out bool wantsToShowBodyView);

        /// <summary>
        /// Read-only BSTR getter; a null BSTR reaches managed code as null.
        /// </summary>
        string AddinLoadName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// The result is a VARIANT whose runtime type depends on the dispid requested, so callers
        /// must check it before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetPropertyValueById([System.Runtime.InteropServices.In] int dispid);
        
        /// <summary>
        /// Counterpart of GetPropertyValueById; the boxed type the caller supplies, for instance
        /// int or double, decides which VARIANT type the native side receives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPropertyValueById([System.Runtime.InteropServices.In] int dispid, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVar);
    }
    
    /// <summary>
    /// IID used for QueryInterface when a wrapper is cast to this interface; a mismatch makes the
    /// cast throw.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("d320a1f7-06bb-40ff-9309-c3499cb814db")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IDSGeomBasedAssocData
    {

        /// <summary>
        /// The dispids below are not in declaration order (11 and 32 come before 12), so sorting
        /// members by dispid would change their vtable slots even though the dispids stay the same.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        bool Visible { [System.Runtime.InteropServices.DispId(1)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Rows go as an IAnsIntColl interface pointer, so callers build that collection before the
        /// call and get no result back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReassociateSelectedItems([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pRows);

        /// <summary>
        /// The index is a plain int passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRefIdForSubDataDisplay([System.Runtime.InteropServices.In] int iIndex);
        /// <summary>
        /// Read/write flag; dispid 12 sits on the property and on both accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        bool EditMode { [System.Runtime.InteropServices.DispId(12)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only unsigned count. A loop over it with an int counter needs a conversion, because
        /// the row methods below take int indexes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        uint NumEntries { [System.Runtime.InteropServices.DispId(33)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Takes an int row index and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CollectDetailDataForSelectedEntry([System.Runtime.InteropServices.In] int rowIdx);

        /// <summary>
        /// A parameterized getter indexed by uint while its neighbours take int, so callers must
        /// convert; an unchecked cast of -1 yields 4294967295 here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_GeometryAssociativityStateForIndex([System.Runtime.InteropServices.In] uint dataIndex);

        /// <summary>
        /// This member has no DispId, unlike its neighbours; it takes the row and then the column,
        /// both int, and returns a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_DataAsString([System.Runtime.InteropServices.In] int rowindex, [System.Runtime.InteropServices.In] int iColumn);

        /// <summary>
        /// Takes an int row index and returns an unsigned id through the retval.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint get_DSId([System.Runtime.InteropServices.In] int rowindex);
        
        /// <summary>
        /// Read-only unsigned count with dispid 18 on both the property and its getter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        uint DetailedReferenceCount { [System.Runtime.InteropServices.DispId(18)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The DSRefType enum crosses as its underlying integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.idlDSLibrary.DSRefType get_ReferenceTypeForItem([System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Paired with get_DetailReferenceId below; both take the same int detail index and return
        /// different values for it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_DetailReferenceState([System.Runtime.InteropServices.In] int detailIndex);

        [System.Runtime.InteropServices.DispId(37)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint get_DetailReferenceId([System.Runtime.InteropServices.In] int detailIndex);
        
        /// <summary>
        /// Takes a uint index, unlike the int detail indexes of the two methods above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_NumberofMatchesForDetailItem([System.Runtime.InteropServices.In] uint index);

        /// <summary>
        /// Has the same IAnsIntColl row argument as ReassociateSelectedItems.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveSelectedItems([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pRows);

        /// <summary>
        /// Passes the row collection in the same way as RemoveSelectedItems, as an interface
        /// pointer with no result.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetActiveIndices([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pRows);
        /// <summary>
        /// Read/write VARIANT_BOOL flag with dispid 27.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        bool ShowBoundingBox { [System.Runtime.InteropServices.DispId(27)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The enum property crosses as its underlying integer in both accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeomAssocAnnotationType AnnotationDisplayType { [System.Runtime.InteropServices.DispId(14)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(14)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Read/write flag with dispid 30, declared last of the three display properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        bool ShowGeomTessellation { [System.Runtime.InteropServices.DispId(30)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The count is written through a pointer to the caller's uint, which C# requires to be
        /// assigned before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getReferenceCount(ref uint uiVal);

        /// <summary>
        /// The query object travels both ways as an IUnknown pointer, and matchType is also passed
        /// by reference. The two list wrappers go in as plain interface pointers and are not ref,
        /// so the call cannot replace them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getQueryData(uint objectId, int refId, int subset, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] ref object piQueryData, ref Melmedex.Common.Interop.DSObjectTypes.DSInvalidRefMatchType matchType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pDSRefListPossibleMatches, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPartIdList);

        /// <summary>
        /// Has the same ref uint shape as getReferenceCount but occupies its own vtable slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getReferenceCountForDisplay(ref uint uiVal);

        /// <summary>
        /// Its parameter list matches getQueryData exactly, so only the slot position tells the two
        /// apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getQueryDataForDisplay(uint objectId, int refId, int subset, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] ref object piQueryData, ref Melmedex.Common.Interop.DSObjectTypes.DSInvalidRefMatchType matchType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pDSRefListPossibleMatches, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPartIdList);
        
        /// <summary>
        /// Uses the first five parameters of getQueryData without the two list wrappers; the node
        /// comes back as an IUnknown inside a wrapper that callers cast to the interface they need.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getScenegraphNode(uint objectId, int refId, int subset, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] ref object piScenegraphNode, ref Melmedex.Common.Interop.DSObjectTypes.DSInvalidRefMatchType matchType);

        /// <summary>
        /// Parameterized getter with a uint index that returns a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_QueryString([System.Runtime.InteropServices.In] uint index);

        /// <summary>
        /// The ids go in as an IAnsIntColl pointer and nothing comes back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSelectedRefIds([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl refIds);

        /// <summary>
        /// Same argument shape as SetSelectedRefIds, but with its own dispid and slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveItems([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl objIds);

        /// <summary>
        /// Same argument shape as RemoveItems, with dispid 41.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReassociateItems([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl objIds);

        /// <summary>
        /// Takes an int index and returns a VARIANT_BOOL through the retval; a failing HRESULT
        /// throws.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_DoesRefHaveQueryData([System.Runtime.InteropServices.In] int index);
    }
}
#pragma warning restore 1591
