namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;






    /// <summary>
    ///   <para>The CoClass _DSGeneralLoadEntryClass.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("6518d373-b982-4a12-a801-82f9f8b5fec9")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSGeneralLoadEntryClass : Melmedex.Common.Interop.DSObjectsAuto.IDSGeneralLoadEntry {

        /// <summary>
        ///   <para>Gets or sets the Name property. </para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        public virtual extern string Name {
            // The accessor repeats DispId 1 from the property. Late-bound callers dispatch by this
            // number, so both must stay equal to the native member's id. Renaming the property in
            // C# is harmless; changing the id is not.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter passes the string in as a BSTR. A null reference crosses as a null BSTR,
            // and the native side decides what that means for Name.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        ///   <para>Gets or sets the UnitType property. </para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        public virtual extern int UnitType {
            // UnitType travels as a plain 32-bit int with no enum mapping here. Any range of valid
            // codes is enforced only on the native side, so callers must pass the codes it
            // expects.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The [In] marshalling sends the value one way only. The native object does not report
            // a changed or clamped value through this call, so read the property back to see what
            // was stored.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        ///   <para>Gets or sets the Value property. </para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        public virtual extern object Value {
            // Value is marshalled as a VARIANT (UnmanagedType.Struct). The getter can return any
            // boxed type the native side stored, or null for an empty variant, so callers must
            // check the runtime type before casting.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
            get;
            // The managed object is converted to a VARIANT on the way in. Types with no VARIANT
            // mapping fail during marshalling, before the native setter runs.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        ///   <para>Gets or sets the UnitSystem property. </para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        public virtual extern int UnitSystem {
            // UnitSystem uses DispId 4 even though it is declared after Value (3). The ids, not
            // the order in the source, bind each accessor to its native member.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // As with UnitType, this int is not checked on the managed side.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }

    /// <summary>
    ///   <para>The CoClass _DSGeomBasedAssocDataClass.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("b7596ac4-18ce-4d3c-b7a8-701fcc1c4715")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSGeomBasedAssocDataClass : Melmedex.Common.Interop.DSObjectsAuto.IDSGeomBasedAssocData {

        /// <summary>
        ///   <para>Gets or sets the Visible property. </para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        public virtual extern bool Visible {
            // The bool marshals with the default for a COM method, a 16-bit VARIANT_BOOL. Any
            // nonzero native value reads as true.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Setting Visible crosses into native code on every assignment. Nothing here caches
            // the value, so repeated sets are not filtered out.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        ///   <para>reassociateSelectedItems</para>
        /// </summary>
        /// <param name="pRows">
        ///   <para>pRows [in,retval]</para>
        /// </param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReassociateSelectedItems(
            [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pRows);

        /// <summary>
        ///   <para>SetRefIdForSubDataDisplay</para>
        /// </summary>
        /// <param name="iIndex">
        ///   <para>iIndex [in]</para>
        /// </param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(32)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRefIdForSubDataDisplay(
            [In()]
            int iIndex);

        /// <summary>
        ///   <para>Gets or sets the EditMode property. </para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
        public virtual extern bool EditMode {
            // EditMode shares the Visible pattern: DispId 12 must match on the property and on
            // both accessors.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The [In] setter only hands the flag over. Whatever the native object does on
            // entering or leaving edit mode happens inside this call.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        ///   <para>Gets the NumEntries property. </para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(33)))]
        public virtual extern uint NumEntries {
            // NumEntries is get-only and unsigned, so it can be zero but never negative. Row-index
            // methods on this class take int, so convert with care when looping up to this count.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(33)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        ///   <para>CollectDetailDataForSelectedEntry</para>
        /// </summary>
        /// <param name="rowIdx">
        ///   <para>rowIdx [in]</para>
        /// </param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(17)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CollectDetailDataForSelectedEntry(
            [In()]
            int rowIdx);

        /// <summary>
        ///   <para>(POSITION : 15, PUTGET : (PROPERTY_GET))</para>
        /// </summary>
        /// <param name="dataIndex">
        ///   <para>dataIndex [in]</para>
        /// </param>
        /// <returns>
        ///   <para>iVal [out,retval]</para>
        /// </returns>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_GeometryAssociativityStateForIndex(
            [In()]
            uint dataIndex);

        /// <summary>
        ///   <para>getDataForRow</para>
        /// </summary>
        /// <param name="rowindex">
        ///   <para>rowindex [in]</para>
        /// </param>
        /// <param name="iColumn">
        ///   <para>iColumn [in]</para>
        /// </param>
        /// <returns>
        ///   <para>pRowData [out,retval]</para>
        /// </returns>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_DataAsString(
            [In()]
            int rowindex,
            [In()]
            int iColumn);

        /// <summary>
        ///   <para>(POSITION : 35, PUTGET : (PROPERTY_GET))</para>
        /// </summary>
        /// <param name="rowindex">
        ///   <para>rowindex [in]</para>
        /// </param>
        /// <returns>
        ///   <para>iVal [out,retval]</para>
        /// </returns>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(35)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_DSId(
            [In()]
            int rowindex);

        /// <summary>
        ///   <para>Gets the DetailedReferenceCount property. </para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(18)))]
        public virtual extern uint DetailedReferenceCount {
            // DetailedReferenceCount is a uint. The detail-index methods on this class take a
            // signed int, so a count above int.MaxValue could not be addressed through them.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(18)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        ///   <para>(POSITION : 25, PUTGET : (PROPERTY_GET))</para>
        /// </summary>
        /// <param name="index">
        ///   <para>index [in]</para>
        /// </param>
        /// <returns>
        ///   <para>DSRefType [out,retval]</para>
        /// </returns>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(25)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.idlDSLibrary.DSRefType get_ReferenceTypeForItem(
            [In()]
            int index);

        /// <summary>
        ///   <para>(POSITION : 36, PUTGET : (PROPERTY_GET))</para>
        /// </summary>
        /// <param name="detailIndex">
        ///   <para>detailIndex [in]</para>
        /// </param>
        /// <returns>
        ///   <para>iVal [out,retval]</para>
        /// </returns>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(36)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_DetailReferenceState(
            [In()]
            int detailIndex);

        /// <summary>
        ///   <para>(POSITION : 37, PUTGET : (PROPERTY_GET))</para>
        /// </summary>
        /// <param name="detailIndex">
        ///   <para>detailIndex [in]</para>
        /// </param>
        /// <returns>
        ///   <para>uiVal [out,retval]</para>
        /// </returns>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(37)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_DetailReferenceId(
            [In()]
            int detailIndex);

        /// <summary>
        ///   <para>(POSITION : 22, PUTGET : (PROPERTY_GET))</para>
        /// </summary>
        /// <param name="index">
        ///   <para>index [in]</para>
        /// </param>
        /// <returns>
        ///   <para>iVal [out,retval]</para>
        /// </returns>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(22)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_NumberofMatchesForDetailItem(
            [In()]
            uint index);

        /// <summary>
        ///   <para>removeSelectedItems</para>
        /// </summary>
        /// <param name="pRows">
        ///   <para>pRows [in,retval]</para>
        /// </param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(31)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveSelectedItems(
            [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pRows);

        /// <summary>
        ///   <para>SetActiveIndices</para>
        /// </summary>
        /// <param name="pRows">
        ///   <para>pRows [in,retval]</para>
        /// </param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(38)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetActiveIndices(
            [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pRows);

        /// <summary>
        ///   <para>Gets or sets the ShowBoundingBox property. </para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(27)))]
        public virtual extern bool ShowBoundingBox {
            // ShowBoundingBox is a display toggle read straight from the native object. Each get
            // is a cross-boundary call, so hoist it out of tight loops.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(27)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The bool is sent as a VARIANT_BOOL. Setting it has no return value, so a rejected
            // change is only visible by reading the property again.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(27)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        ///   <para>Gets or sets the AnnotationDisplayType property. </para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeomAssocAnnotationType AnnotationDisplayType {
            // The getter returns the DSGeomAssocAnnotationType enum marshalled as its underlying
            // integer. A native value outside the declared members still arrives as that enum
            // type, unnamed.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // No range check happens before the value is sent. Casting an arbitrary int to
            // DSGeomAssocAnnotationType passes it through unchanged.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        ///   <para>Gets or sets the ShowGeomTessellation property. </para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(30)))]
        public virtual extern bool ShowGeomTessellation {
            // ShowGeomTessellation follows the same pattern as ShowBoundingBox, under DispId 30.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(30)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // This setter, like the others, must keep DispId 30 in step with the property above
            // it.
            [System.Runtime.InteropServices.DispIdAttribute(((int)(30)))]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        ///   <para>getReferenceCount</para>
        /// </summary>
        /// <param name="uiVal">
        ///   <para>uiVal [out,retval]</para>
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getReferenceCount(ref uint uiVal);

        /// <summary>
        ///   <para>getQueryData</para>
        /// </summary>
        /// <param name="objectId">
        ///   <para>objectId [in]</para>
        /// </param>
        /// <param name="refId">
        ///   <para>refId [in]</para>
        /// </param>
        /// <param name="subset">
        ///   <para>subset [in]</para>
        /// </param>
        /// <param name="piQueryData">
        ///   <para>piQueryData [out,retval]</para>
        /// </param>
        /// <param name="matchType">
        ///   <para>matchType [out]</para>
        /// </param>
        /// <param name="pDSRefListPossibleMatches">
        ///   <para>pDSRefListPossibleMatches [out]</para>
        /// </param>
        /// <param name="pPartIdList">
        ///   <para>pPartIdList [out]</para>
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getQueryData(
            uint objectId, 
            int refId, 
            int subset, 
            [MarshalAs(UnmanagedType.IUnknown)]
            ref object piQueryData, 
            ref Melmedex.Common.Interop.DSObjectTypes.DSInvalidRefMatchType matchType, 
            [MarshalAs(UnmanagedType.Interface)]
            Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pDSRefListPossibleMatches, 
            [MarshalAs(UnmanagedType.Interface)]
            Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPartIdList);

        /// <summary>
        ///   <para>getReferenceCountForDisplay</para>
        /// </summary>
        /// <param name="uiVal">
        ///   <para>uiVal [out,retval]</para>
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getReferenceCountForDisplay(ref uint uiVal);

        /// <summary>
        ///   <para>getQueryDataForDisplay</para>
        /// </summary>
        /// <param name="objectId">
        ///   <para>objectId [in]</para>
        /// </param>
        /// <param name="refId">
        ///   <para>refId [in]</para>
        /// </param>
        /// <param name="subset">
        ///   <para>subset [in]</para>
        /// </param>
        /// <param name="piQueryData">
        ///   <para>piQueryData [out,retval]</para>
        /// </param>
        /// <param name="matchType">
        ///   <para>matchType [out]</para>
        /// </param>
        /// <param name="pDSRefListPossibleMatches">
        ///   <para>pDSRefListPossibleMatches [out]</para>
        /// </param>
        /// <param name="pPartIdList">
        ///   <para>pPartIdList [out]</para>
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getQueryDataForDisplay(
            uint objectId, 
            int refId, 
            int subset, 
            [MarshalAs(UnmanagedType.IUnknown)]
            ref object piQueryData, 
            ref Melmedex.Common.Interop.DSObjectTypes.DSInvalidRefMatchType matchType, 
            [MarshalAs(UnmanagedType.Interface)]
            Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pDSRefListPossibleMatches, 
            [MarshalAs(UnmanagedType.Interface)]
            Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPartIdList);

        /// <summary>
        ///   <para>getScenegraphNode</para>
        /// </summary>
        /// <param name="objectId">
        ///   <para>objectId [in]</para>
        /// </param>
        /// <param name="refId">
        ///   <para>refId [in]</para>
        /// </param>
        /// <param name="subset">
        ///   <para>subset [in]</para>
        /// </param>
        /// <param name="piScenegraphNode">
        ///   <para>piScenegraphNode [out,retval]</para>
        /// </param>
        /// <param name="matchType">
        ///   <para>matchType [out]</para>
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getScenegraphNode(
            uint objectId, 
            int refId, 
            int subset, 
            [MarshalAs(UnmanagedType.IUnknown)]
            ref object piScenegraphNode, 
            ref Melmedex.Common.Interop.DSObjectTypes.DSInvalidRefMatchType matchType);

        /// <summary>
        ///   <para>(POSITION : 26, PUTGET : (PROPERTY_GET))</para>
        /// </summary>
        /// <param name="index">
        ///   <para>index [in]</para>
        /// </param>
        /// <returns>
        ///   <para>pVal [out,retval]</para>
        /// </returns>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(26)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_QueryString(
            [In()]
            uint index);


        /// <summary>
        ///   <para>SetSelectedRefIds</para>
        /// </summary>
        /// <param name="refIds">
        ///   <para>refIds [in]</para>
        /// </param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(39)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSelectedRefIds(
            [In()]
            [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl refIds);

        /// <summary>
        ///   <para>RemoveItems</para>
        /// </summary>
        /// <param name="objIds">
        ///   <para>objIds [in]</para>
        /// </param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(40)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveItems(
            [In()]
            [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl objIds);

        /// <summary>
        ///   <para>ReassociateItems</para>
        /// </summary>
        /// <param name="objIds">
        ///   <para>objIds [in]</para>
        /// </param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(41)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReassociateItems(
            [In()]
            [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl objIds);

        /// <summary>
        ///   <para>(POSITION : 42, PUTGET : (PROPERTY_GET))</para>
        /// </summary>
        /// <param name="index">
        ///   <para>index [in]</para>
        /// </param>
        /// <returns>
        ///   <para>bHasQueryData [out,retval]</para>
        /// </returns>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(42)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_DoesRefHaveQueryData(
            [In()]
            int index);
    }
}
