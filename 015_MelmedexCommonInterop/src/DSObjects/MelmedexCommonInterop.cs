/*
 * Exposes native objects to managed code through COM interfaces that are bound by GUID and laid
 * out as IUnknown-based vtables. Calls go straight through the runtime's COM wrapper, so the slot
 * each method occupies is set purely by its position in the declaration, and reordering, inserting
 * or removing members shifts every later slot. Most getters hand their results back through ref
 * parameters. Where a method has a managed return value, the native method returns an HRESULT and
 * the value travels as its last pointer argument. A failing HRESULT surfaces as a managed
 * exception. No managed state is kept here; every value lives on the native object.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// Slots follow declaration order, so the get/set pairs must stay interleaved exactly as
    /// written to line up with the native vtable.
    /// </summary>
    [ComImport]
    [Guid("865a4746-1060-4615-b3ef-8e72e0adb5bd")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGasket
    {
        /// <summary>
        /// A ref BSTR sends the caller's current string in and replaces the variable with the BSTR
        /// that comes back, which the marshaler converts into a new managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getName([MarshalAs(UnmanagedType.BStr)] ref string ps);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setName([MarshalAs(UnmanagedType.BStr)] string s);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMeshMethod(ref int pmeshMethod);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMeshMethod(int meshMethod);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFaceMeshType(ref int pFaceMeshType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setFaceMeshType(int FaceMeshType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSrcTrgSelection(ref DSObjectTypes.DSSourceTargetSelection pSrcTrgSelection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSrcTrgSelection(DSObjectTypes.DSSourceTargetSelection SrcTrgSelection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementOrder(ref DSObjectTypes.DSElementOrder pElementOrder);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setElementOrder(DSObjectTypes.DSElementOrder ElementOrder);

        /// <summary>
        /// The out object arrives as an IDispatch pointer wrapped in a runtime callable wrapper, so
        /// the caller reaches its members by casting it to a COM interface or by late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGasketMeshControl([MarshalAs(UnmanagedType.IDispatch)] ref object ppGasketControl);
    }
    /// <summary>
    /// Unlike IDSGasket, the name here comes back as a return value. That makes getName's native
    /// signature an HRESULT with a trailing BSTR pointer rather than a BSTR in/out parameter.
    /// </summary>
    [ComImport]
    [Guid("05a0cc86-8ef5-403f-b3df-3c9c3859f3ea")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGenPlaneStrain
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSystem(ref int pUnitSystem);

        /// <summary>
        /// The string return maps to the native method's last out argument. A failed call throws
        /// instead of returning null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getName();

        /// <summary>
        /// sbyte keeps this flag one byte wide. Switching it to bool would marshal a two-byte
        /// VARIANT_BOOL instead and change what the native side reads and writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        /// <summary>
        /// The call fills two outputs at once: the state enumeration value and a separate unsigned
        /// error value. Callers need both variables initialised because they are passed by ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefinedState(ref DSObjectTypes.eObjectState pVal, ref uint error);

        /// <summary>
        /// The double array is blittable, so the native side gets a pointer into the pinned managed
        /// array and writes land directly in the caller's buffer. The declared size is three
        /// elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRefPointCoordinates([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] refPointCoord, int unitsFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBoundaryConditionAlongFiber(ref DSObjectTypes.DSBoundCondAlongFiber pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMagnitudeAlongFiber(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBoundaryConditionRotationX(ref DSObjectTypes.DSBoundCondRotation pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMagnitudeRotationX(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBoundaryConditionRotationY(ref DSObjectTypes.DSBoundCondRotation pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMagnitudeRotationY(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemSelection(ref uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCoordinateSystemSelection(uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFiberLengthChange(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setFiberLengthChange(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRotationComponentX(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setRotationComponentX(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRotationComponentY(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setRotationComponentY(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReactionForce(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setReactionForce(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMomentComponentX(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMomentComponentX(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMomentComponentY(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMomentComponentY(double newVal);

        /// <summary>
        /// Takes the same one-byte flag form as isSuppressed, not a managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSolveStatus(sbyte bIsSolved);
    }
    /// <summary>
    /// Suppression and solve-related calls mix flag widths: isSuppressed and setSuppressedState use
    /// one-byte sbyte values, while isExternalObjectBased uses bool, which COM interop marshals as
    /// a two-byte VARIANT_BOOL.
    /// </summary>
    [ComImport]
    [Guid("3df3f8db-0818-46e2-9718-c181d0c0d417")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGeneralLoad
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getColor(ref uint pxcol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComponentSelection(ref uint ComponentSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setComponentSelection(uint ComponentSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemSelection(ref uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCoordinateSystemSelection(uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLinkedFile([MarshalAs(UnmanagedType.BStr)] ref string ps);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setLinkedFile([MarshalAs(UnmanagedType.BStr)] string s);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSolutionState(DSObjectTypes.eObjectState state);

        /// <summary>
        /// The bool here marshals as a VARIANT_BOOL, unlike the sbyte flags elsewhere in this
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isExternalObjectBased(ref bool isExt);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void removeAllAttachedReferences2(int subset, sbyte bFireEvent);

        /// <summary>
        /// Returns two results together: an IDispatch-wrapped object and a bool telling whether
        /// that object is present.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPersistentAnsBC([MarshalAs(UnmanagedType.IDispatch)] ref object pAnsBC, ref bool hasPersistentBC);
    }
    [ComImport]
    [Guid("8e938b60-7407-4173-b8b8-21948749fc06")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGeometryFileContainer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
    }
    /// <summary>
    /// Each property accessor is its own vtable slot, taken in declaration order. That gives four
    /// getters and one setter, with the setter right after the HasProjectSchematicCell getter.
    /// </summary>
    [ComImport]
    [Guid("c15e68e4-e664-46e9-9089-686705ff5fbe")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGeometryImport
    {
        bool IsPrimarySource
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        bool HasProjectSchematicCell
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        bool IsUserInteractable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Marshalled as a plain IUnknown pointer, so the caller has to cast the result to a
        /// specific interface, which triggers a QueryInterface on the native object.
        /// </summary>
        object GeometryImportData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
    }
    [ComImport]
    [Guid("4e1449aa-17db-4955-8786-e81c41dc9bb6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGeometryImportGroup
    {
        /// <summary>
        /// The returned interface pointer is wrapped as IDSGeometryImport. Callers reach the new
        /// object's properties through that wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSGeometryImport addGeometryImport();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void createPrimarySource();

        /// <summary>
        /// The bool result is the native call's trailing out argument and is marshalled as a
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool getPrimarySourcePromotion();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void updatePrimarySource();
    }
    /// <summary>
    /// Holds numbered sets of doubles. init takes a count, getNumSets reports one back, and setSet
    /// and getSet address individual sets by index.
    /// </summary>
    [ComImport]
    [Guid("1cb1412f-bd23-4c59-b512-f4968a9dc751")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGlobalResults
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void init(int num);

        /// <summary>
        /// Passing ref double gives the native side the address of the caller's variable, so it can
        /// read from it and write to it during the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSet(int index, ref double _set);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumSets(ref int num);

        /// <summary>
        /// Takes a raw pointer, so the caller owns the memory and must keep it valid and large
        /// enough for whatever the native side writes. The attribute hides this member from editor
        /// completion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getSet(int index, IntPtr _set);
    }
    [ComImport]
    [Guid("272e3ae0-9b41-4638-9861-7e16e4491db6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGuiTool2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getToolType(ref uint type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isUpToDate(ref sbyte pBool);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetUpToDate();
    }
    /// <summary>
    /// COM interop does not lay out inherited interface members in a derived interface's vtable.
    /// The three IDSGuiTool2 methods are therefore declared again here so they fill the first
    /// slots, ahead of the harmonic-specific ones.
    /// </summary>
    [ComImport]
    [Guid("d0849600-9be0-4d4c-a68c-a40cd46d768d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSHarmonicTool : IDSGuiTool2
    {
        /// <summary>
        /// These repeated base members must stay first and in the same order as in IDSGuiTool2.
        /// Otherwise every later slot of this interface is misaligned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getToolType(ref uint type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isUpToDate(ref sbyte pBool);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetUpToDate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getForcingFrequencyMin(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setForcingFrequencyMin(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getForcingFrequencyMax(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setForcingFrequencyMax(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSolutionIntervals(ref int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSolutionIntervals(int newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSolutionIntervalsWithClustering(ref int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSolutionIntervalsWithClustering(int newVal);

        /// <summary>
        /// bool parameters in this interface marshal as VARIANT_BOOL, while the inherited
        /// isUpToDate flag stays a single sbyte.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getClusterResults(ref bool pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setClusterResults(bool newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getConstantDampingValue(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setConstantDampingValue(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStepLoading(ref bool pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setStepLoading(bool newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSolutionMethod(ref DSObjectTypes.DSHarmonicMethod pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSolutionMethod(DSObjectTypes.DSHarmonicMethod newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBetaDampingBeta(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setBetaDampingBeta(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUseModalFrequencyRangeType(ref DSObjectTypes.DSModalFrequencyRangeType pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUseModalFrequencyRangeType(DSObjectTypes.DSModalFrequencyRangeType newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUseModalFrequencyRangeMinValue(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUseModalFrequencyRangeMinValue(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUseModalFrequencyRangeMaxValue(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUseModalFrequencyRangeMaxValue(double newVal);
    }
    /// <summary>
    /// The single method takes an _eUpdateCause value, which is passed through to the native object
    /// unchanged.
    /// </summary>
    [ComImport]
    [Guid("3d95725f-6a5d-48db-96a0-efb1469e4c4e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSHasDependentObjects
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void updateDependentItems(_eUpdateCause eCauseVal);
    }
    /// <summary>
    /// Objects are addressed by unsigned ids paired with an unsigned relative-type value. Single
    /// results come back through ref uint, and lists come back through caller-supplied
    /// IDSListWrapper objects.
    /// </summary>
    [ComImport]
    [Guid("02c3e761-ed8c-4545-bae2-7454e6d38207")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSHierarchyObject
    {
            /// <summary>
            /// The found id is written into relativeId. The caller's variable keeps its prior value
            /// only if the native side leaves it untouched.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            void getRelative(
                uint relativeType,
                ref uint relativeId);

            /// <summary>
            /// The wrapper is not passed by ref, so the only way this call can hand ids back is by
            /// filling the list object the caller supplies. The caller creates that list before the
            /// call.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            void getRelativeList(
                uint relativeType, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper relativeIdList);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void addRelative(
                uint relativeType,
                uint relativeId);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void removeRelative(
                uint relativeType,
                uint relativeId);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void addChild(
                uint relativeType,
                uint relativeId);

            /// <summary>
            /// The argument order here is relative type, then prototype id. addGeneratedData and
            /// removeGeneratedData take prototype id first, so positional arguments have to follow
            /// each signature exactly.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            void getGeneratedData(
                uint relativeType,
                uint protoId,
                ref uint relativeId);

            /// <summary>
            /// Takes the prototype id first, unlike getGeneratedData. Two adjacent uint arguments
            /// swapped by mistake would compile without complaint.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            void addGeneratedData(
                uint protoId,
                uint relativeType,
                uint relativeId);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void removeGeneratedData(
                uint protoId,
                uint relativeType,
                uint relativeId);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void getId(
                ref uint objId);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void getClsid(
                ref uint clsid);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void getChildList(
                [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper relativeIdList);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void getDescendantList(
                [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper relativeIdList);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void rawListLookup(
                uint relativeType,
                [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper relativeIdList);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void getParent(
                ref uint relativeId);

            /// <summary>
            /// Same two-output shape as IDSGenPlaneStrain.getDefinedState: a state value plus a
            /// separate unsigned error.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            void getDefinedState(
            ref DSObjectTypes.eObjectState pVal, ref uint error);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void getOldPrototypeIdsFromModel(
                uint modelId,
                [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper protoList);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void switchActiveData(
                uint dataType);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void hasGeneratedData(
                uint relativeType,
                ref bool vbHasData);

            /// <summary>
            /// The path comes back through a ref BSTR, so whatever string the caller passes in is
            /// sent to the native side as the initial value.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            void getHierarchyPath(
                [MarshalAs(UnmanagedType.BStr)] ref string bsPath);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void getOldInitialConditionIdFromEnvironment(
                uint modelId,
                ref uint idInitCond);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void getOldChildObjectIdsFromParentObject(
                uint childClassId,
                uint parentId,
                [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper objectIdList);

            /// <summary>
            /// Takes a one-byte flag, the same as the other sbyte switches.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            void setPauseCache(
                sbyte bFlag);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void findFirstNonTreeGroupParent(
                ref uint parentId);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void getDescendantListByClsid(
                uint clsid,
                [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper relativeIdList);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void isInTreeGroupingFolder(
                ref bool vbIsGrouped);

            /// <summary>
            /// Two caller-supplied lists are filled in the same call: one for descendant ids and
            /// one for their classes.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            void getValidModelDescendantsWithChildren(
                uint modelId,
                [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper desList,
                [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper desClassList);

            /// <summary>
            /// The answer is written as a one-byte flag, while hasGeneratedData and
            /// isInTreeGroupingFolder answer through bool, which marshals as VARIANT_BOOL.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            void hasDescendantOfClsid(
                uint clsid,
                ref sbyte pbHasClsid);

            [MethodImpl(MethodImplOptions.InternalCall)]
            void hasChildOfClsid(
                uint clsid,
                ref sbyte pbHasClsid);

            /// <summary>
            /// Returned as a bare IUnknown, so using the folder requires casting to an interface,
            /// which QueryInterfaces the native object. A failing HRESULT throws rather than
            /// returning null.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            object getGroupingFolder ();
    }
}
