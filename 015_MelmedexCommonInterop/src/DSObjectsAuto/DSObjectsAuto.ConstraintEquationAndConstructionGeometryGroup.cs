/*
 * Declares two COM interfaces that managed code uses to call native objects, one for constraint
 * equations and one for construction geometry groups. Every accessor and method carries
 * InternalCall, so the runtime forwards each call through COM and no managed logic runs here. Both
 * interfaces are dual: callers can bind early through the vtable, in declaration order, or late
 * through IDispatch using the DispId numbers. Both share a leading block of identity members and
 * the same tag members at DispIds 10002 to 10006. Created items and child collections come back as
 * IDispatch objects that callers cast or call late-bound.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.WBUnitTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Guid is the interface identifier requested through QueryInterface when an object is cast
    /// to this type, so it must match the native declaration or the cast fails at run time. Under
    /// ComImport the member order below fixes the vtable slots, so members must not be sorted or
    /// reordered even though their DispIds are out of sequence.
    /// </summary>
    [Guid("f24e0b5e-29c6-43a8-b42f-27c3537afc8a")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSConstraintEquationAuto
    {
        /// <summary>
        /// Getter and setter share DispId 1; IDispatch tells them apart by the property-get or
        /// property-put invoke flag, not by number.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // The returned BSTR is copied into a managed string and freed by the marshaler, so the
            // caller holds no native string afterwards.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // With [In], the new name travels one way as a BSTR built from the managed string for
            // the duration of the call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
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
        /// Parent and Children are typed only as IDispatch objects, so callers either cast them to
        /// a known ComImport interface, which triggers QueryInterface, or use late binding.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer value.
        /// </summary>
        [DispId(7)]
        eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// Figures (DispId 11) is declared before Comments (DispId 10); swapping them would shift
        /// the vtable slots of every later member.
        /// </summary>
        [DispId(11)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(10)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddComment and AddFigure take no arguments and hand back the created item as an
        /// IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [DispId(14)]
        double ConstantValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }

        /// <summary>
        /// AddEquationTerm returns nothing; the per-term members shown below all address a term by
        /// an int index, with NumTerms giving the count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void AddEquationTerm();

        [DispId(16)]
        int NumTerms
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }

        /// <summary>
        /// Coefficient, RemotePoint and DOF are indexed properties split into get_ and set_ methods
        /// that share one DispId each. The index goes straight to the native object with no managed
        /// range check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        double get_Coefficient([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void set_Coefficient([In] int index, [In] double newVal);

        /// <summary>
        /// The remote point is an unsigned 32-bit value, unlike the signed index that selects the
        /// term.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        uint get_RemotePoint([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void set_RemotePoint([In] int index, [In] uint newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        DSKinematicDOF get_DOF([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void set_DOF([In] int index, [In] DSKinematicDOF newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void DeleteEquationTerm([In] int index);

        /// <summary>
        /// Units are read-only per term and use their own DispId 21, separate from Coefficient's
        /// 17.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        WBUnitCategoryType get_UnitsForCoefficient([In] int index);

        /// <summary>
        /// The three ByDispid lookups take a dispatch id as an int instead of a member name; the
        /// unit type comes back as a plain int while the name and unit string come back as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        int get_UnitTypeByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);

        /// <summary>
        /// With no MarshalAs, bool on a COM interface member marshals as VARIANT_BOOL, where true
        /// is -1 and false is 0.
        /// </summary>
        [DispId(25)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [param: In]
            set;
        }

        [DispId(26)]
        bool IsMBD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
        }

        [DispId(27)]
        DSJointCondition JointCondition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes a uint id and a DSKinematicDOF, the same types get_RemotePoint and get_DOF return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        bool get_IsJointDOFValid([In] uint jointId, [In] DSKinematicDOF dof);

        /// <summary>
        /// The tag members use the same DispIds in both interfaces, so late-bound code can call
        /// them by number on either object. The tag index is unsigned, matching the uint TagCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse identify a tag by its string value rather than by
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// Declared last, so adding members before it would move its vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCommandEditor();
    }

    /// <summary>
    /// A separate IID from the constraint-equation interface, so an object answers to this
    /// interface only if the native side implements it.
    /// </summary>
    [ComImport]
    [Guid("f31ee502-bcc3-4408-b45d-44f7ea837489")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSConstructionGeometryGroupAuto
    {
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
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

        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Parameters (DispId 6) and ParameterSet (DispId 8) have no counterpart on the
        /// constraint-equation interface.
        /// </summary>
        [DispId(6)]
        object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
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
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(10)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(11)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(12)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddComment and AddFigure use DispIds 20 and 21 here, not the 12 and 13 of the
        /// constraint-equation interface, so late-bound callers cannot share these numbers across
        /// the two types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// The object parameter is marshaled as an IDispatch pointer, so whatever the caller passes
        /// must expose IDispatch; AddSurface, AddSolid, AddStl, AddConstructionLine and
        /// AddConstructionPoint take the same kind of argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddPath([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// Sits between DispIds 23 and 24 in declaration order; its vtable slot follows that
        /// position, not its DispId 27.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddPathFromResult([In] uint resultId);

        /// <summary>
        /// Returns the created item as an IDispatch object, like the other Add methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddSurface([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// Marshaled as VARIANT_BOOL, like the other bool members.
        /// </summary>
        [DispId(25)]
        bool ShowMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [param: In]
            set;
        }

        [DispId(26)]
        object Paths
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddSolid([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// UpdateSolids takes its ids as a single IDispatch object, while UpdateAllSolids takes no
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        void UpdateSolids([In][MarshalAs(UnmanagedType.IDispatch)] object pIds);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void UpdateAllSolids();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddStl([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddConstructionLine([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// Takes no arguments and returns nothing, so a caller sees any result only through later
        /// reads such as Paths or Children.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        void RefreshConstructionLines();

        /// <summary>
        /// DesignpointUpdateFlag has a low DispId (13) but a late vtable slot; moving it next to
        /// the other low numbers would break early-bound callers.
        /// </summary>
        [DispId(13)]
        bool DesignpointUpdateFlag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            set;
        }

        /// <summary>
        /// Declared last; its vtable slot depends on every member above keeping its place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddConstructionPoint([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
    }
}
