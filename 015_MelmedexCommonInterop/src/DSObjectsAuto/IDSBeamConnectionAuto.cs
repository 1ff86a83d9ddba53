/*
 * Declares the managed view of a COM dual interface for a beam connection object, so that .NET
 * code can read and write its settings through a runtime callable wrapper. Most settings come in
 * mirrored pairs, one with a Reference prefix and one with a Mobile prefix. No member has a
 * managed body. The runtime forwards each accessor and method to the COM object, either
 * early-bound through its vtable or late-bound through IDispatch using the DispId values. Strings
 * cross as BSTRs, object results come back as IDispatch pointers or VARIANTs, enums cross as their
 * integer values, and parameterized members such as the tag accessors appear as plain get_/set_
 * methods.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid binds the interface to a COM IID, so casting a COM object to it
    /// issues QueryInterface and throws InvalidCastException if the object lacks that IID. Because
    /// the interface is dual, its vtable slots follow the order in which members are declared here,
    /// not their DispId numbers. Reordering, inserting or removing a member shifts every later
    /// slot, and early-bound calls would then reach the wrong native method.
    /// </summary>
    [ComImport]
    [Guid("87356BB8-16DB-40E9-8DE9-F471E705152F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSBeamConnectionAuto
    {
        /// <summary>
        /// The getter converts the returned BSTR into a managed string. The setter passes the
        /// string as a BSTR marked In, so no changed value is copied back to the caller.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

        /// <summary>
        /// Parent and Children arrive as IDispatch pointers typed as object. Callers must cast them
        /// to a known interface or use late binding before they can call members on them.
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        eObjectState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }

        /// <summary>
        /// Enum-typed properties cross the boundary as their underlying integers. A value that
        /// matches no named enum member still passes through unchanged, because nothing here
        /// validates it.
        /// </summary>
        [DispId(10)]
        DSSpringScopingType ScopingType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [param: In] set; }

        [DispId(11)]
        DSGeometryDefineByType ReferenceGeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] [param: In] set; }

        [DispId(12)]
        DSGeometryDefineByType MobileGeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] [param: In] set; }

        /// <summary>
        /// The selection values are unsigned 32-bit integers, so managed callers cannot pass a
        /// negative number.
        /// </summary>
        [DispId(13)]
        uint ReferenceRemotePointSelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [param: In] set; }

        [DispId(14)]
        uint MobileRemotePointSelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [param: In] set; }

        [DispId(15)]
        DSLoadBehavior ReferenceBehavior { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [param: In] set; }

        [DispId(16)]
        DSLoadBehavior MobileBehavior { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [param: In] set; }

        [DispId(17)]
        int ReferenceCoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] [param: In] set; }

        [DispId(18)]
        int MobileCoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] [param: In] set; }

        [DispId(19)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] [param: In] set; }

        /// <summary>
        /// ReferenceSet and MobileSet have only a setter, so managed code can assign them but can
        /// never read them back. The assigned object is marshaled as an IDispatch pointer.
        /// </summary>
        [DispId(20)]
        object ReferenceSet { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(21)]
        object MobileSet { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(22)]
        string ReferenceBodyName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(23)]
        string MobileBodyName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(24)]
        int ReferenceComponent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] [param: In] set; }

        [DispId(25)]
        int MobileComponent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] [param: In] set; }

        [DispId(26)]
        double ReferenceLocationX { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)] [param: In] set; }

        [DispId(27)]
        double ReferenceLocationY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(27)] [param: In] set; }

        [DispId(28)]
        double ReferenceLocationZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(28)] [param: In] set; }

        [DispId(29)]
        double MobileLocationX { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(29)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(29)] [param: In] set; }

        [DispId(30)]
        double MobileLocationY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] [param: In] set; }

        [DispId(31)]
        double MobileLocationZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(31)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(31)] [param: In] set; }

        /// <summary>
        /// These location selections follow the same write-only pattern. The resolved coordinates
        /// can be read and written separately as doubles through the X, Y and Z properties above.
        /// </summary>
        [DispId(32)]
        object ReferenceLocationSelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(32)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(33)]
        object MobileLocationSelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(33)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(34)]
        double ReferencePinballSize { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(34)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(34)] [param: In] set; }

        [DispId(36)]
        double MobilePinballSize { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(36)] [param: In] set; }

        /// <summary>
        /// CrossSectionType uses the nested BeamEnums.eBeamType rather than a top-level enum, and
        /// it is marshaled as an integer like the other enum properties.
        /// </summary>
        [DispId(37)]
        BeamEnums.eBeamType CrossSectionType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(37)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(37)] [param: In] set; }

        [DispId(38)]
        double Radius { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(38)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(38)] [param: In] set; }

        /// <summary>
        /// Each Add method returns the newly created item as an IDispatch object. Because
        /// PreserveSig is not set, a failing HRESULT from the COM object is thrown as an exception
        /// instead of being returned.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCommandEditor();

        /// <summary>
        /// The four collection getters have DispIds 41, 42, 39 and 40 but are declared after the
        /// Add methods numbered 43 to 46. Their vtable position depends on this declaration order,
        /// so sorting them by DispId would break early-bound calls.
        /// </summary>
        [DispId(41)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(41)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(42)]
        object CommandEditors { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(42)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(39)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(39)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(40)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(40)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(47)]
        string MaterialName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(47)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(47)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(48)]
        bool Hidden { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(48)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(48)] [param: In] set; }

        /// <summary>
        /// UnmanagedType.Struct on an object return means the value arrives as a VARIANT. The
        /// result may therefore be an array, a boxed scalar or null, and callers should check its
        /// runtime type before using it.
        /// </summary>
        [DispId(51)]
        object Prototypes { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(51)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(52)]
        bool SuppressedForSolve { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] get; }

        [DispId(53)]
        int NumReference { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)] get; }

        [DispId(54)]
        int NumMobile { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(54)] get; }

        /// <summary>
        /// get_PrototypesForSubset also returns a VARIANT but takes an int subset argument, so COM
        /// treats it as a parameterized property getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_PrototypesForSubset([In] int subset);

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, which makes them the getter and setter of one
        /// indexed Tag property on the COM side. C# declares them as two methods because an
        /// interface cannot declare a named indexed property. TagCount, with DispId 10002, is the
        /// matching count.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        /// <summary>
        /// set_Tag passes both the uint index and the new BSTR value as input-only arguments, so
        /// nothing is copied back.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag and RemoveTag both identify a tag by its string value rather than by index, and
        /// each passes that value as an input-only BSTR.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The bool result uses default COM marshaling, which maps it to a VARIANT_BOOL rather than
        /// a 4-byte Win32 BOOL.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10002)] get; }

        [DispId(56)]
        string EDAMaterialTransferId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(56)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(57)]
        DSRemoteApplicationType ReferenceAppliedBy { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(57)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(57)] [param: In] set; }

        [DispId(58)]
        DSRemoteApplicationType MobileAppliedBy { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(58)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(58)] [param: In] set; }

        [DispId(59)]
        string ReferenceBeamMaterialName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(59)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(59)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(61)]
        string MobileBeamMaterialName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// UncheckRemotePointRelatedParameters takes no arguments and returns nothing, so a caller
        /// learns of a failure only through the exception raised from a failing HRESULT.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UncheckRemotePointRelatedParameters();

        /// <summary>
        /// The three ByDispid methods each take an int named dispid. They return, in order, an int
        /// unit type, a BSTR unit string and a BSTR parameter name.
        /// </summary>
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid([In] int dispid);

        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);

        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// MobileBeamRadius, with DispId 62, is declared before ReferenceBeamRadius, with DispId
        /// 60. This order fixes their vtable slots and must be kept as it stands.
        /// </summary>
        [DispId(62)]
        double MobileBeamRadius { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(62)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(62)] [param: In] set; }

        [DispId(60)]
        double ReferenceBeamRadius { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)] [param: In] set; }

        /// <summary>
        /// BeamElementName occupies the last vtable slot of the interface. Any new member must be
        /// appended after it so that every earlier slot keeps its position.
        /// </summary>
        [DispId(68)]
        string BeamElementName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(68)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(68)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
