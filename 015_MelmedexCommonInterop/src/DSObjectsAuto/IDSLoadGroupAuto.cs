/*
 * Declares the managed view of a COM load-group object. Through it .NET code can read and set the
 * group's name, state, geometry selection, coil and winding values, tags and external-data link
 * settings, and can create child loads, comments, figures and images. The interface is imported
 * and dual, so an early-bound call goes through the COM vtable slot given by the member's position
 * in this declaration. Late-bound IDispatch callers reach the same member by its DispId.
 * Collections and created objects come back as plain objects wrapping IDispatch pointers, and no
 * concrete interface is declared for them here.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// ComImport with this fixed GUID binds the declaration to an existing COM interface. Each
    /// member's vtable slot is fixed by its position here, so reordering, inserting or removing a
    /// member would route calls to the wrong native method.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("C5C5D55C-A434-4331-9A1B-3E0B9B2BFBE7")]
    public interface IDSLoadGroupAuto
    {
        /// <summary>
        /// The getter and setter share DispId 1 as one COM property with get and put accessors, and
        /// the string is marshalled as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        /// <summary>
        /// Parent, Children and Parameters are read-only and return untyped objects around
        /// IDispatch pointers, so callers must know the concrete interface they expect.
        /// </summary>
        [DispId(4)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(5)]
        object Children { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
        [DispId(6)]
        object Parameters { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }
        [DispId(7)]
        DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        /// <summary>
        /// DispIds here are not ascending: 19 and 20 are declared before 10. Vtable order follows
        /// declaration order, so sorting these members by DispId would break binding.
        /// </summary>
        [DispId(19)]
        DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] set; }
        [DispId(20)]
        int ComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] set; }
        /// <summary>
        /// This property has only a setter, so a selection passed in cannot be read back through
        /// this interface.
        /// </summary>
        [DispId(10)]
        object GeometrySelection { [param: In, MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] set; }
        [DispId(11)]
        bool HasValidGeoSelection { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The selection manager is passed as an IDispatch pointer and the load type as an unsigned
        /// code, and the result comes back as an IDispatch object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        object AddLoad([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint loadType);

        [DispId(13)]
        object Loads { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; }

        [DispId(14)]
        object Comments { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }

        [DispId(15)]
        object Figures { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        /// <summary>
        /// DispIds switch to hexadecimal from here. 0x11 is 17 and 0x10 is 16, so AddComment and
        /// AddFigure are also declared in the reverse of their DispId order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        object AddFigure();

        /// <summary>
        /// This value is unsigned, so a negative count cannot reach the native side. A C# int must
        /// be cast first, and that cast is only range-checked in a checked context.
        /// </summary>
        [DispId(0x12)]
        uint NumberTurns { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x15)]
        double CoilCurrent { [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] set; }

        [DispId(0x16)]
        double PhaseAngle { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] set; }

        [DispId(0x17)]
        int loadGroupType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; }

        [DispId(0x18)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
            set; }

        [DispId(0x19)]
        bool IsConductorSolid { [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// UnmanagedType.Struct marshals this return as a VARIANT rather than an IDispatch pointer.
        /// The object received is whatever the marshaller converts the VARIANT's content into.
        /// </summary>
        [DispId(0x1a)]
        object Prototypes { [return: MarshalAs(UnmanagedType.Struct)] [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(8)]
        object ParameterSet { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }

        [DispId(0x1b)]
        object Images { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// These three members are declared as plain methods with get_ prefixes, so C# callers
        /// invoke them as methods. DispId 30 on the next one is decimal and equals 0x1e, which sits
        /// between 0x1d here and 0x1f after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        int get_UnitTypeByDispid([In] int dispid);

        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        string get_ParamNameByDispid([In] int dispid);

        [DispId(0x21)]
        double ConductingArea { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] get; [param: In] [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x23)]
        double CoilResistanceTotal { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] set; }

        [DispId(0x24)]
        double CoilLengthTotal { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] set; }

        [DispId(0x25)]
        uint SymmetryMultiplier { [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x20)]
        uint SourceConductorType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] set; }

        [DispId(0x22)]
        uint WindingPropertyType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] set; }

        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716, forming one indexed COM property. It is split
        /// into two methods because C# interfaces cannot declare a named indexed property, and the
        /// index is unsigned.
        /// </summary>
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag (0x2713), RemoveTag (0x2714) and get_IsTagInUse (0x2715) each take the tag text
        /// as a BSTR.
        /// </summary>
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount at 0x2712, which is 10002, starts a contiguous block that the tag members
        /// continue through 0x2716. That block is declared here out of numeric order.
        /// </summary>
        [DispId(0x2712)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }

        /// <summary>
        /// All three arguments are marshalled as BSTRs. AddExternalLinkInfo below takes only the
        /// file name and data identifier, without the solver type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        void InitializeWithExternalLinkInfo([In, MarshalAs(UnmanagedType.BStr)] string bsSolverType, [In, MarshalAs(UnmanagedType.BStr)] string bsFileName, [In, MarshalAs(UnmanagedType.BStr)] string bsDataIdentifier);

        [DispId(0x27)]
        uint PrirezaSolutionId { [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DispId 40 is decimal and equals 0x28, filling the gap between 0x27 above and 0x29 below.
        /// </summary>
        [DispId(40)]
        DSObjectTypes.DSLoadGroupStatus LoadGroupStatus { [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x29)]
        DSObjectTypes.DSLoadGroupUpdateOptions OnDataRefreshOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] get; [param: In] [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        void GenerateRemoteLoads();

        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)]
        void AddExternalLinkInfo([In, MarshalAs(UnmanagedType.BStr)] string bsFileName, [In, MarshalAs(UnmanagedType.BStr)] string bsDataIdentifier);

        /// <summary>
        /// This is a read-write boolean marshalled with the default interop conversion for bool,
        /// since no MarshalAs is given.
        /// </summary>
        [DispId(0x2c)]
        bool RemotePointsInternalOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] set; }

        [DispId(0x2d)]
        DSObjectTypes.DSLoadGroupDataTypeOptions ImportedDataTypeOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)] get; [param: In] [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// This property has only a setter, so the cell id cannot be read back through this
        /// interface.
        /// </summary>
        [DispId(0x2e)]
        string ExternalDataCellId { [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x2f)]
        uint FrequencyPoints { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)] set; }

        /// <summary>
        /// The string is marshalled as a BSTR for both reading and writing.
        /// </summary>
        [DispId(0x30)]
        string TransferFile { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// This is the last vtable slot. Any member added to match a newer native interface must be
        /// appended after it, never inserted earlier.
        /// </summary>
        [DispId(0x31)]
        bool IsAutomatic { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] get; }
    }
}
