/*
 * Declares managed views of six COM interfaces so .NET code can call objects implemented outside
 * the runtime: a table of beam-variable enum values with name and string lookups, two collections
 * (beam variables and domains), a domain with an expression, limits and a function, a plugin, and
 * an enumerator over unique sets. None of the declarations has a body. Each member is marked
 * InternalCall under ComImport, so the runtime forwards every call through the COM interface
 * identified by the type's Guid. Five interfaces are dual, reachable both by vtable slot and by
 * IDispatch id, while IEnumUniqueSets is IUnknown-only. Member order, Guids and signatures must
 * match the native definitions, since calls bind by position and identity rather than by name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// Read-only access to the eBeamVarType values, one getter per value, plus two pairs of
    /// conversions between values and strings. Because the interface is dual, a late-bound client
    /// reaches each getter through its DispId, while an early-bound client reaches it through its
    /// vtable slot, which follows declaration order. Inserting, removing or reordering a property
    /// shifts every later slot and sends calls to the wrong native member.
    /// </summary>
    [ComImport]
    [Guid("2127fada-65c2-48da-99bc-8c0b54933314")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBeamVariableEnums
    {
        /// <summary>
        /// Dispatch ids here run from 1 through 42 in the same order as the properties, and the
        /// four methods continue at 43 to 46; a new member must not reuse an id already taken, or
        /// IDispatch callers reach the wrong member.
        /// </summary>
        [DispId(1)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarUndefined
        {
          // The DispId is repeated on the accessor, and InternalCall means there is no managed
          // body, so the getter goes straight to the COM object; the returned value is whatever
          // the native side reports, not a constant compiled into this assembly.
          [DispId(1)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(2)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarWidth
        {
          [DispId(2)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(3)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarWidth1
        {
          [DispId(3)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(4)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarWidth2
        {
          [DispId(4)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(5)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarWidth3
        {
          [DispId(5)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(6)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarWidth4
        {
          [DispId(6)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(7)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarHeight
        {
          [DispId(7)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(8)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarThick
        {
          [DispId(8)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(9)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarThick1
        {
          [DispId(9)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(10)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarThick2
        {
          [DispId(10)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(11)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarThick3
        {
          [DispId(11)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(12)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarThick4
        {
          [DispId(12)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(13)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarThick5
        {
          [DispId(13)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(14)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarRadius
        {
          [DispId(14)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(15)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarInnerRadius
        {
          [DispId(15)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(16)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarOuterRadius
        {
          [DispId(16)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(17)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarYCoordI
        {
          [DispId(17)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(18)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarZCoordI
        {
          [DispId(18)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(19)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarYCoordJ
        {
          [DispId(19)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(20)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarZCoordJ
        {
          [DispId(20)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(21)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarYCoordK
        {
          [DispId(21)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(22)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarZCoordK
        {
          [DispId(22)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(23)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarYCoordL
        {
          [DispId(23)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(24)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarZCoordL
        {
          [DispId(24)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(25)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarNodeID
        {
          [DispId(25)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(26)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarYCoord
        {
          [DispId(26)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(27)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarZCoord
        {
          [DispId(27)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(28)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarArea
        {
          [DispId(28)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(29)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarCentroidY
        {
          [DispId(29)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(30)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarCentroidZ
        {
          [DispId(30)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(31)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarIYY
        {
          [DispId(31)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(32)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarIYZ
        {
          [DispId(32)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(33)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarIZZ
        {
          [DispId(33)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(34)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarTorsion
        {
          [DispId(34)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(35)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarWarping
        {
          [DispId(35)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(36)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarShearCenterY
        {
          [DispId(36)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(37)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarShearCenterZ
        {
          [DispId(37)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(38)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarShearCorrectionYY
        {
          [DispId(38)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(39)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarShearCorrectionYZ
        {
          [DispId(39)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(40)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarShearCorrectionZZ
        {
          [DispId(40)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(41)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarOffsetY
        {
          [DispId(41)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(42)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType kBeamVarOffsetZ
        {
          [DispId(42)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Looks up an eBeamVarType by name; the in-only string is marshaled as a BSTR built from
        /// the managed string, so nothing the native side does to it flows back to the caller.
        /// </summary>
        [DispId(43)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType getValue([In] [MarshalAs(UnmanagedType.BStr)] string bstrName);
        /// <summary>
        /// Reverse of getValue: the native side returns a BSTR that the marshaler converts to a
        /// managed string and then frees, so the caller only ever holds the managed copy.
        /// </summary>
        [DispId(44)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getString([In] Melmedex.Common.Interop.BeamEnums.eBeamVarType eVal);
        /// <summary>
        /// Same shape as getValue but with its own slot and DispId; which strings it accepts is
        /// decided natively, so a string from getString is not shown to be valid input here, nor
        /// the reverse.
        /// </summary>
        [DispId(45)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.BeamEnums.eBeamVarType getLocaleValue([In] [MarshalAs(UnmanagedType.BStr)] string bstrName);
        [DispId(46)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getLocaleString([In] Melmedex.Common.Interop.BeamEnums.eBeamVarType eVal);
    }

    /// <summary>
    /// Collection of IBeamVariable objects. COM interop lays out a ComImport interface's vtable
    /// from its own declarations, so naming ITemplatedCollection as a base does not place that
    /// interface's members ahead of the slots declared here.
    /// </summary>
    [ComImport]
    [Guid("86f5a7d1-d6af-4213-8a95-8170f4388016")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBeamVariables : ITemplatedCollection
    {
        /// <summary>
        /// Count and indices are unsigned 32-bit, so C# int values need a cast, and a negative int
        /// cast to uint wraps to a large index, for example -1 becomes 4294967295.
        /// </summary>
        [DispId(1)]
        uint Count
        {
          [DispId(1)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// Indexed access is a plain method named get_Item rather than a C# indexer, so callers
        /// write get_Item(i) and receive a runtime callable wrapper typed as IBeamVariable.
        /// </summary>
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBeamVariable get_Item(uint Index);
        /// <summary>
        /// Read-only property returning an interface wrapper; what it yields on an empty collection
        /// is decided by the native side, so check Count first where that matters.
        /// </summary>
        [DispId(4)]
        IBeamVariable LastItem
        {
          [DispId(4)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Add and Remove pass the element as an interface pointer, so the native collection is
        /// handed the same COM object the caller holds, not a copy of its state.
        /// </summary>
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Interface)] IBeamVariable newVal);
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Interface)] IBeamVariable newVal);
        /// <summary>
        /// Takes another IBeamVariables as its only argument and returns nothing, so which of the
        /// two objects receives data is set by the native implementation; IDomains declares no such
        /// member.
        /// </summary>
        [DispId(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] IBeamVariables pVal);
        /// <summary>
        /// Insert takes the unsigned position before the element; any check on the valid range
        /// happens on the native side.
        /// </summary>
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] IBeamVariable pVal);
    }

    /// <summary>
    /// Domain with a string expression, a name, lower and upper double limits, an attached
    /// IFunction and a bool named FunctionValidated. Every property has both accessors, and each
    /// setter passes its value in-only, with strings as BSTR and the function as an interface
    /// pointer.
    /// </summary>
    [ComImport]
    [Guid("b2596812-2f7a-4456-86c8-e846735037fb")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDomain
    {
        [DispId(1)]
        string Expression
        {
          [DispId(1)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.BStr)]
            get;
          // The [param:] target applies In and BStr marshaling to the setter's implicit value
          // parameter, which cannot carry attributes any other way.
          [param: In]
          [param: MarshalAs(UnmanagedType.BStr)]
          [DispId(1)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// The limits are plain doubles with independent setters; nothing in this declaration keeps
        /// LowerLimit below UpperLimit, so any ordering rule lives in the native object.
        /// </summary>
        [DispId(2)]
        double LowerLimit
        {
          [DispId(2)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
          [param: In]
          [DispId(2)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(3)]
        string Name
        {
          [DispId(3)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.BStr)]
            get;
          [param: In]
          [param: MarshalAs(UnmanagedType.BStr)]
          [DispId(3)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(4)]
        double UpperLimit
        {
          [DispId(4)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
          [param: In]
          [DispId(4)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// COM-level comparison with another IDomain; because the parameter type is IDomain, a C#
        /// call a.Equals(b) with b typed as IDomain binds to this method through overload
        /// resolution rather than to object.Equals.
        /// </summary>
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool Equals([In] [MarshalAs(UnmanagedType.Interface)] IDomain _BIDL_NAME_0000);
        /// <summary>
        /// Getting it returns a wrapper for the native function object, and setting it hands over
        /// the interface pointer, so setting null passes a null pointer.
        /// </summary>
        [DispId(6)]
        IFunction Function
        {
          [DispId(6)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
            get;
          [param: In]
          [param: MarshalAs(UnmanagedType.Interface)]
          [DispId(6)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(7)]
        bool FunctionValidated
        {
          [DispId(7)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
          [param: In]
          [DispId(7)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Its dispatch id is 9 while its vtable slot comes right after FunctionValidated; dispatch
        /// ids need not be contiguous, so no member declared here answers to id 8.
        /// </summary>
        [DispId(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setOldPrimaryIndependent();
    }

    /// <summary>
    /// Collection of IDomain objects with the same slots as IBeamVariables up to Remove, then
    /// Insert where IBeamVariables has Clone; the two have separate Guids, so one cannot be cast to
    /// the other even where members look alike.
    /// </summary>
    [ComImport]
    [Guid("7fc33349-97d1-4791-a7a0-0151720269f3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDomains : ITemplatedCollection
    {
        [DispId(1)]
        uint Count
        {
          [DispId(1)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// The index is a uint as in IBeamVariables, so an int loop counter needs a cast, such as
        /// get_Item((uint)i).
        /// </summary>
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDomain get_Item(uint Index);
        [DispId(4)]
        IDomain LastItem
        {
          [DispId(4)]
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Interface)] IDomain newVal);
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Interface)] IDomain newVal);
        /// <summary>
        /// Dispatch id 7 belongs to Insert here but to Clone in IBeamVariables, so late-bound code
        /// that calls by id must use the id of the right interface.
        /// </summary>
        [DispId(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] IDomain pVal);
    }

    /// <summary>
    /// Plugin with two pairs of members, Init with Activate and InitForSAX with ActivateForSAX,
    /// plus string exchange and a unit-system setter. Init and InitForSAX share one signature: an
    /// IDispatch object, a VARIANT and an int object type.
    /// </summary>
    [ComImport]
    [Guid("e071c7b7-e12b-4b1a-a668-b12e89717587")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEDPlugin
    {
        /// <summary>
        /// pDisp is marshaled as an IDispatch pointer, so the object passed must support IDispatch;
        /// vXML is marked Struct, which for an object parameter means a VARIANT, so it can carry
        /// any value that converts to one, such as a string, an array or a COM object.
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Init([In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] [MarshalAs(UnmanagedType.Struct)] object vXML, [In] int iObjectType);
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Activate();
        /// <summary>
        /// The ref BSTR is marshaled both ways: the caller's string goes in, and whatever BSTR the
        /// native side leaves in the slot comes back as a new managed string. C# requires the
        /// variable to be assigned first, even if only to null.
        /// </summary>
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBSTR([MarshalAs(UnmanagedType.BStr)] ref string pVal);
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void putBSTR([MarshalAs(UnmanagedType.BStr)] string pVal);
        /// <summary>
        /// The unit system is a plain int; no enum in this file limits its range.
        /// </summary>
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void putUnitSystem(int iUnitSystem);
        /// <summary>
        /// Same parameters and marshaling as Init, in a separate slot and dispatch id, so swapping
        /// the declaration order of the two would route early-bound calls to the other method
        /// without any error.
        /// </summary>
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void InitForSAX([In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] [MarshalAs(UnmanagedType.Struct)] object vXML, [In] int iObjectType);
        [DispId(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ActivateForSAX();
    }

    /// <summary>
    /// Enumerator over IUniqueSet items. It derives from IUnknown only, so late-bound clients
    /// cannot call it; the DispId attributes take no part in dispatch, and calls bind only by
    /// vtable order.
    /// </summary>
    [ComImport]
    [Guid("5fd2cf9b-33c1-45e3-8966-97e043b589e9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumUniqueSets
    {
        /// <summary>
        /// Takes a requested count and returns an IUniqueSet and a fetched count through out
        /// parameters. With a void return, the runtime turns a failing HRESULT into an exception,
        /// while a success code other than S_OK never reaches the caller, so read pcFetched to
        /// learn how many items came back.
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IUniqueSet ppiParams, out uint pcFetched);
        /// <summary>
        /// Advances by an unsigned count without returning items; as with Next, only a failing
        /// HRESULT reaches the caller, as an exception.
        /// </summary>
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Skip([In] uint ulNum);
        /// <summary>
        /// Takes no arguments and returns nothing to managed code beyond any exception raised from
        /// a failing HRESULT.
        /// </summary>
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Reset();
    }
}
