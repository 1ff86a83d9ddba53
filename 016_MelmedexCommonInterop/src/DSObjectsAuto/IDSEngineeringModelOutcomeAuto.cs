/*
 * Declares the managed view of a COM dual interface for an engineering-model outcome object,
 * forwarding every call to the COM implementation by vtable slot or by DispId. It repeats the
 * common identity, tree and tag members with the same DispIds as the operation interface, then
 * adds the outcome settings: type, text, suppression, status, three double performance values,
 * scope and size-field strings, failure codes and enclosure method and pattern strings. Strings
 * cross as BSTRs, bools as VARIANT_BOOLs, and the parent and children come back as late-bound
 * IDispatch objects; nothing is validated on the managed side.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IDSEngineeringModelOutcome
    /// </summary>
    [Guid("8279e44d-120e-4630-b642-beabc2255ae8")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSEngineeringModelOutcomeAuto
    {
        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Name
        /// accessor also implies the Name mutator.
        /// </summary>
        [DispId(0x1)]
        string Name
        {
            // Name uses the same DispId 1 as Name on the operation interface, so late-bound code
            // that reads Name by id works on either object; the getter and setter must keep
            // sharing it.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The BSTR is built for this call only, and In means no value is copied back to the
            // caller.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// ID, like Class below, has only a getter, so it cannot be assigned through this
        /// interface.
        /// </summary>
        [DispId(0x2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2)]
            get;
        }
        [DispId(0x3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3)]
            get;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Parent
        /// accessor returns the parent object.
        /// </summary>
        [DispId(0x4)]
        object Parent
        {
            // The parent is returned through IDispatch, so the caller gets a late-bound object and
            // must cast it or use late binding to reach its members.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4)] [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x5)]
        object Children
        {
            // Children is marshaled the same way as Parent and comes back untyped; this
            // declaration does not fix its element type.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5)] [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(0x7)]
        eObjectState State
        {
            // The eObjectState value crosses as its underlying integer.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7)]
            get;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.get_Tag
        /// method.
        /// </summary>
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        /// <summary>
        /// set_Tag pairs with get_Tag under DispId 0x2716 to form one indexed Tag property for
        /// IDispatch callers; index is not checked against TagCount here.
        /// </summary>
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag, RemoveTag, get_IsTagInUse and TagCount use DispIds 0x2713, 0x2714, 0x2715 and
        /// 0x2712, the same as on the operation interface, so shared tag code can dispatch by id on
        /// either object.
        /// </summary>
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2714), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// The get_ prefix plus a string argument makes this a parameterized, read-only IsTagInUse
        /// property for late-bound callers; the bool result is a VARIANT_BOOL.
        /// </summary>
        [DispId(0x2715), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        uint TagCount
        {
            // TagCount is an unsigned count, so with 0 tags the expression TagCount - 1 wraps to
            // 4294967295; loop with index < TagCount instead.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)]
            get;
        }

        #region IDSEngineeringModelOutcome Members (Properties)

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.OutcomeType
        /// accessor also implies the OutcomeType mutator.
        /// </summary>
        [DispId(0xa)]
        EngineeringModelOutcomeType OutcomeType
        {
            // Declaration order sets the vtable slots of a ComImport dual interface, so
            // reordering, inserting or removing members in this region shifts every later slot and
            // sends early-bound calls to the wrong native method.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa)]
            [param: In]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.OutcomeString
        /// accessor also implies the OutcomeString mutator.
        /// </summary>
        [DispId(0xb)]
        string OutcomeString
        {
            // OutcomeString is DispId 0xb here, while DispId 0xb on the operation interface is
            // get_Controls, so ids outside the shared range cannot be reused from one interface on
            // the other.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Suppressed
        /// accessor also implies the Suppressed mutator.
        /// </summary>
        [DispId(0xc)]
        bool Suppressed
        {
            // Suppressed is DispId 0xc here but 0xd on the operation interface, and Status is 0xd
            // here but 0xe there, so late-bound callers must look ids up per interface rather than
            // cache them by name.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc)]
            [param: In]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Status
        /// accessor also implies the Status mutator.
        /// </summary>
        [DispId(0xd)]
        EngineeringModelObjectStatusType Status
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd)]
            get;
            // The setter passes the enum by value only; nothing is returned through the parameter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd)]
            [param: In]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Performance_ElapsedTime
        /// accessor also implies the Performance_ElapsedTime mutator.
        /// </summary>
        [DispId(0xe)]
        double Performance_ElapsedTime
        {
            // The three Performance_ values are plain doubles, which need no MarshalAs; this
            // declaration does not set their units.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe)]
            [param: In]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Performance_PeakProcessMemory
        /// accessor also implies the Performance_PeakProcessMemory mutator.
        /// </summary>
        [DispId(0xf)]
        double Performance_PeakProcessMemory
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf)]
            [param: In]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Performance_FinalProcessMemory
        /// accessor also implies the Performance_FinalProcessMemory mutator.
        /// </summary>
        [DispId(0x10)]
        double Performance_FinalProcessMemory
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
            [param: In]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Scope_Method
        /// accessor also implies the Scope_Method mutator.
        /// </summary>
        [DispId(0x11)]
        string Scope_Method
        {
            // Scope_Method, Scope_Pattern and Scope_MaterialPointName are independent BSTR
            // properties under DispIds 0x11 to 0x13; nothing here ties one value to another.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Scope_Pattern
        /// accessor also implies the Scope_Pattern mutator.
        /// </summary>
        [DispId(0x12)]
        string Scope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Scope_MaterialPointName
        /// accessor also implies the Scope_MaterialPointName mutator.
        /// </summary>
        [DispId(0x13)]
        string Scope_MaterialPointName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.SizeField_Name
        /// accessor also implies the SizeField_Name mutator.
        /// </summary>
        [DispId(20)]
        string SizeField_Name
        {
            // DispId 20 is written in decimal and equals 0x14, so it continues the sequence 0x11,
            // 0x12, 0x13; the getter and setter must stay on the same value.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.FailureInfo_Initialized
        /// accessor also implies the FailureInfo_Initialized mutator.
        /// </summary>
        [DispId(0x15)]
        bool FailureInfo_Initialized
        {
            // FailureInfo_Initialized is a VARIANT_BOOL flag, with true crossing as -1 and false
            // as 0; it and the three failure-code strings that follow are separate properties,
            // each read and written on its own.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
            [param: In]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.FailureInfo_FMFailureCode
        /// accessor also implies the FailureInfo_FMFailureCode mutator.
        /// </summary>
        [DispId(0x16)]
        string FailureInfo_FMFailureCode
        {
            // Each failure code is typed as a string, so it crosses as a BSTR rather than as an
            // integer.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.FailureInfo_PrimeMeshFailureCode
        /// accessor also implies the FailureInfo_PrimeMeshFailureCode mutator.
        /// </summary>
        [DispId(0x17)]
        string FailureInfo_PrimeMeshFailureCode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.FailureInfo_WBFailureCode
        /// accessor also implies the FailureInfo_WBFailureCode mutator.
        /// </summary>
        [DispId(0x18)]
        string FailureInfo_WBFailureCode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Enclosure_InternalMethod
        /// accessor also implies the Enclosure_InternalMethod mutator.
        /// </summary>
        [DispId(0x19)]
        string Enclosure_InternalMethod
        {
            // The four Enclosure_ strings use DispIds 0x19 to 0x1c and take the last vtable slots,
            // so new members belong after them to keep the existing slots unchanged.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Enclosure_InternalPattern
        /// accessor also implies the Enclosure_InternalPattern mutator.
        /// </summary>
        [DispId(0x1a)]
        string Enclosure_InternalPattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Enclosure_ExternalMethod
        /// accessor also implies the Enclosure_ExternalMethod mutator.
        /// </summary>
        [DispId(0x1b)]
        string Enclosure_ExternalMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelOutcomeAuto.Enclosure_ExternalPattern
        /// accessor also implies the Enclosure_ExternalPattern mutator.
        /// </summary>
        [DispId(0x1c)]
        string Enclosure_ExternalPattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter shares DispId 0x1c, the highest id in this interface, with its getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        #endregion
    }
}
