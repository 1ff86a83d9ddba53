/*
 * Declares the managed view of a COM dual interface for an engineering-model operation object, so
 * .NET code can call an existing COM implementation either through its vtable or through IDispatch
 * using the DispId on each member. The members cover identity and tree links (name, ID, class,
 * parent, children, state), an indexed tag list and the operation settings, plus reads and adds
 * for the control and outcome collections. No logic runs in managed code: the runtime forwards
 * every call, strings cross as BSTRs and child objects come back as late-bound IDispatch objects.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IDSEngineeringModelOperation
    /// </summary>
    [Guid("86efa58f-56b2-45ef-b05b-41049e605b93")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSEngineeringModelOperationAuto
    {
        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.Name
        /// accessor also implies the Name mutator.
        /// </summary>
        [DispId(0x1)]
        string Name
        {
            // The getter and setter both carry DispId 1, so IDispatch callers see one read-write
            // property; the returned BSTR is converted to a managed string and the native copy is
            // freed by the marshaler.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // In marks the value as one-way, so a BSTR is allocated for the call and nothing is
            // copied back into the caller's string.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-only: with no setter declared, managed code cannot assign ID through this
        /// interface; the int crosses as a plain 32-bit value and needs no MarshalAs.
        /// </summary>
        [DispId(0x2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2)]
            get;
        }
        /// <summary>
        /// Class has the same read-only 32-bit shape as ID, under DispId 3.
        /// </summary>
        [DispId(0x3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3)]
            get;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.Parent
        /// accessor returns the parent object.
        /// </summary>
        [DispId(0x4)]
        object Parent
        {
            // IDispatch marshaling hands back an untyped, late-bound object, so callers must cast
            // it to a known interface or use late binding to reach its members.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4)] [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(0x5)]
        object Children
        {
            // Children is marshaled the same way as Parent; this declaration does not fix what
            // kind of collection or element type it returns.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5)] [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(0x7)]
        eObjectState State
        {
            // The enum crosses as its underlying integer, so the eObjectState declaration must
            // keep the numeric values the COM side uses.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7)]
            get;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.get_Tag
        /// method.
        /// </summary>
        [DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string get_Tag([In] uint index);
        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716, so together they form one indexed Tag property
        /// for IDispatch callers; C# cannot declare a named indexed property, hence two methods.
        /// Nothing here checks index against TagCount, so an out-of-range index is left to the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.AddTag
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.RemoveTag
        /// method.
        /// </summary>
        [DispId(0x2714)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.IsTagInUse
        /// method.
        /// </summary>
        [DispId(0x2715)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.TagCount
        /// accessor returns a <see cref="[T:System.UInt32]"/> object.
        /// </summary>
        [DispId(0x2712)]
        uint TagCount
        {
            // TagCount is unsigned, so with 0 tags the expression TagCount - 1 wraps to
            // 4294967295; loop upward with index < TagCount instead of counting down.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)]
            get;
        }

        #region IDSEngineeringModelOperationAuto Interface

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.OperationType
        /// accessor also implies the OperationType mutator.
        /// </summary>
        [DispId(0xa)]
        EngineeringModelOperationType OperationType
        {
            // In a ComImport dual interface, declaration order fixes the vtable slots, so the
            // members in this region must stay in this order, after the common members, for
            // early-bound calls to reach the right native method.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa)]
            get;
            // The setter takes the enum by value; In is already the default for value types and
            // only states it.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa)]
            [param: In]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.OperationString
        /// accessor also implies the OperationString mutator.
        /// </summary>
        [DispId(0xc)]
        string OperationString
        {
            // OperationString is a read-write BSTR property; its getter and setter must keep the
            // same DispId, 0xc, or late-bound reads and writes would target different members.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.Suppressed
        /// accessor also implies the Suppressed mutator.
        /// </summary>
        [DispId(0xd)]
        bool Suppressed
        {
            // In COM interop a bool defaults to VARIANT_BOOL, so true crosses as -1 and false as
            // 0.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd)]
            [param: In]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.Status
        /// accessor also implies the Status mutator.
        /// </summary>
        [DispId(0xe)]
        EngineeringModelObjectStatusType Status
        {
            // Status is a separate enum from State (DispId 7), and unlike State it can also be
            // set.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe)]
            [param: In]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.Controls
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Controls([In] bool bIgnoreSuppressed);

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.GetApplicableControlTypes
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIntColl GetApplicableControlTypes();

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.AddControl
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddControl();

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.AddMaestroControl
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        void AddMaestroControl([In] Melmedex.Common.Interop.DSObjectTypes.EngineeringModelControlType controlType);

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.Outcomes
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Outcomes([In] bool bIgnoreSuppressed);

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.GetApplicableOutcomeTypes
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIntColl GetApplicableOutcomeTypes();

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.AddOutcome
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddOutcome();

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOperationAuto.AddMaestroOutcome
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        void AddMaestroOutcome([In] EngineeringModelOutcomeType outcomeType);

        #endregion
    }
}
