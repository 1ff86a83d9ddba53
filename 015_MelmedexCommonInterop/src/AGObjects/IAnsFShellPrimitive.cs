/*
 * Declares the managed view of a COM dual interface that .NET code uses to read and write an
 * object's dimension values, yes/no switches, integer type codes and placement values, and to call
 * its status, preview and parameter methods. The runtime implements every member by forwarding the
 * call to the COM object: strings cross as BSTRs, object references as IDispatch pointers or
 * VARIANTs, and a failing HRESULT surfaces as a managed exception. Enum-typed members use types
 * from the agmTypes interop namespace. A base plane or base object is handed over as an IDispatch
 * object through a Put method and read back through separate members. Child objects are reached by
 * index through Child, alongside the count in NumChildren.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is the interface ID used in QueryInterface when a COM object is cast to this type;
    /// if the COM object does not answer to it, the cast throws InvalidCastException. Because the
    /// interface is dual, early-bound callers reach members through vtable slots that follow the
    /// declaration order below, and late-bound callers reach them through IDispatch by DispId.
    /// Members must therefore not be reordered, inserted or renumbered.
    /// </summary>
    [Guid("513ce358-1505-4bf1-99df-f1c27fa574c2")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFShellPrimitive
    {
        /// <summary>
        /// Getter and setter share DispId 1; IDispatch tells them apart by the property-get or
        /// property-put flag, while the vtable gives each accessor its own slot in declaration
        /// order. The value is marshaled as a BSTR in both directions, and the managed string is a
        /// copy.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Only a getter is declared, so assigning BasePlane does not compile. The base plane is
        /// set through PutBasePlane, which takes an IDispatch object. This string and the object
        /// from GetBasePlane are separate reads under different DispIds.
        /// </summary>
        [DispId(2)]
        string BasePlane { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The operation is typed by valteFenType from the agmTypes interop assembly. The values
        /// are defined there, so any set must use a value of that enum.
        /// </summary>
        [DispId(3)]
        Melmedex.Common.Interop.agmTypes.valteFenType Operation { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// A plain int rather than an agmTypes enum, so any integer compiles and the COM object
        /// alone decides which values it accepts.
        /// </summary>
        [DispId(4)]
        int EndType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// DispIds do not follow declaration order: this member uses 6, while DispId 5 belongs to
        /// LcOrAlpha much further down, so counting positions gives the wrong number for late
        /// binding.
        /// </summary>
        [DispId(6)]
        double Rf { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(7)]
        double Rs { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(8)]
        double Rc { [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// GdRayon (14) and PtRayon (15) are declared before Hc (9) and Ef (10). Their vtable
        /// positions come before those members even though their DispIds are higher. Each also has
        /// a GetXxxIUO method under its own DispId, and nothing here ties that method's result to
        /// this getter.
        /// </summary>
        [DispId(14)]
        double GdRayon { [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(15)]
        double PtRayon { [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// DispId 9 follows 14 and 15 in declaration order, a case where vtable order and DispId
        /// order part ways; early-bound code uses this position, late-bound code the number 9.
        /// </summary>
        [DispId(9)]
        double Hc { [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(10)]
        double Ef { [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// global::Melmedex.Common.Interop.agmTypes.melvirenYN flag from agmTypes. The same type is used for the other Presence and S-prefixed
        /// switches below, which appear to enable the dimension properties that follow them.
        /// </summary>
        [DispId(16)]
        Melmedex.Common.Interop.agmTypes.melvirenYN ThickDiff { [DispId(16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Rsp and Esp take DispIds 17 and 18, right after the ThickDiff switch at 16, while 19
        /// goes to Lc far below.
        /// </summary>
        [DispId(17)]
        double Rsp { [DispId(17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(18)]
        double Esp { [DispId(18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Rgb, Lgb and Egb take DispIds 20 to 22 and Rpb, Lpb and Epb take 23 to 25, two runs of
        /// three with matching letter patterns. The melvirenYN switches Sgb and Spb further down
        /// carry the same suffixes.
        /// </summary>
        [DispId(20)]
        double Rgb { [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(21)]
        double Lgb { [DispId(21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(22)]
        double Egb { [DispId(22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(23)]
        double Rpb { [DispId(23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(24)]
        double Lpb { [DispId(24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(25)]
        double Epb { [DispId(25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// DispId 5 fills the numbering gap between EndType (4) and Rf (6) but sits here in the
        /// vtable. It is an int, while Alpha (26) and Lc (19) declared just after it are doubles.
        /// </summary>
        [DispId(5)]
        int LcOrAlpha { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(26)]
        double Alpha { [DispId(26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(19)]
        double Lc { [DispId(19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(27)]
        double Ec { [DispId(27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Link flags for the cone bases are ints, not global::Melmedex.Common.Interop.agmTypes.melvirenYN like the other switches, so they may
        /// take more than two values; which values are allowed is not shown here.
        /// </summary>
        [DispId(0x1f)]
        int LinkLargeBaseCone { [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// 0x20 and 0x21 are 32 and 33, directly after LinkLargeBaseCone at 0x1f (31).
        /// LinkSmallBaseCone, Rtp and Etp below use the lower run 0x1c to 0x1e (28 to 30), so that
        /// block is numbered before this one although it is declared after it.
        /// </summary>
        [DispId(0x20)]
        double Rtg { [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x21)]
        double Etg { [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// 0x44 is 68; the next two members use 0x45 (69) and 70 written in decimal, which is 0x46,
        /// so the run stays contiguous despite the mixed notation.
        /// </summary>
        [DispId(0x44)]
        Melmedex.Common.Interop.agmTypes.melvirenYN Sgb { [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x45)]
        double Lsg { [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(70)]
        double Esg { [DispId(70), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(70), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// 0x4a to 0x4c are 74 to 76, and the Spb block declared later uses 0x47 to 0x49 (71 to
        /// 73). DispIds 68 to 79 are thus shared by four groups of three, a switch followed by two
        /// doubles, that interleave rather than follow declaration order.
        /// </summary>
        [DispId(0x4a)]
        Melmedex.Common.Interop.agmTypes.melvirenYN SCgb { [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x4b)]
        double Lcg { [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x4c)]
        double Ecg { [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// 0x1c is 28, so this int and the two doubles after it sit below the large-base block (31
        /// to 33) in numbering.
        /// </summary>
        [DispId(0x1c)]
        int LinkSmallBaseCone { [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x1d)]
        double Rtp { [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x1e)]
        double Etp { [DispId(0x1e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x1e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x47)]
        Melmedex.Common.Interop.agmTypes.melvirenYN Spb { [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x48)]
        double Lsp { [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x49)]
        double Espb { [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// 0x4d to 0x4f are 77 to 79, the last of the 68 to 79 run; SliceEnd below drops back to
        /// 0x22 (34).
        /// </summary>
        [DispId(0x4d)]
        Melmedex.Common.Interop.agmTypes.melvirenYN SCpb { [DispId(0x4d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x4d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x4e)]
        double Lcp { [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x4f)]
        double Ecp { [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// SliceEnd (0x22, 34) and Trace (0x23, 35) are melvirenYN values, so assignments must use
        /// members of that agmTypes enum, not plain integers.
        /// </summary>
        [DispId(0x22)]
        Melmedex.Common.Interop.agmTypes.melvirenYN SliceEnd { [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x23)]
        Melmedex.Common.Interop.agmTypes.melvirenYN Trace { [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Read-only string. The base object is set through PutBaseObject (0x79) with an IDispatch
        /// argument, and unlike the base plane, this interface declares no method that returns the
        /// base object as an object.
        /// </summary>
        [DispId(0x24)]
        string BaseObject { [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// 0x25 is 37; PickingOn uses 40 in decimal (0x28) yet is declared before DistE (0x26, 38)
        /// and DistD (0x27, 39), so the declared order of DispIds here runs 37, 40, 38, 39.
        /// </summary>
        [DispId(0x25)]
        double AngleA { [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// An int, while TracePicking (0x39) is a melvirenYN, so values must not be carried from
        /// one to the other on the assumption that they share an encoding.
        /// </summary>
        [DispId(40)]
        int PickingOn { [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x26)]
        double DistE { [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x27)]
        double DistD { [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// 0x2d and 0x2e are 45 and 46, declared ahead of Orientation at 0x29 (41) through
        /// PositionP at 0x2c (44).
        /// </summary>
        [DispId(0x2d)]
        double AngleA1 { [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x2e)]
        double AngleA2 { [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// A plain int; which codes are valid is settled by the COM object, and a rejected value
        /// comes back as an exception from the setter.
        /// </summary>
        [DispId(0x29)]
        int Orientation { [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x2a)]
        double InclinaisonXY { [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x2b)]
        double InclinaisonXZ { [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x2c)]
        double PositionP { [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Rp, Hp and Ep take 0x2f to 0x31 (47 to 49), and PresenceFond continues at 50 in decimal,
        /// which is 0x32.
        /// </summary>
        [DispId(0x2f)]
        double Rp { [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x30)]
        double Hp { [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x31)]
        double Ep { [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(50)]
        Melmedex.Common.Interop.agmTypes.melvirenYN PresenceFond { [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x33)]
        double Efo { [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x34)]
        Melmedex.Common.Interop.agmTypes.melvirenYN PresenceBride { [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x35)]
        double Lb { [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x36)]
        double Eb { [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// TypePiquage (0x37, 55) and TypeJonction (0x40, 64) are ints rather than agmTypes enums,
        /// so the compiler does not limit their values.
        /// </summary>
        [DispId(0x37)]
        int TypePiquage { [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x38)]
        double Lp { [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x39)]
        Melmedex.Common.Interop.agmTypes.melvirenYN TracePicking { [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x3a)]
        Melmedex.Common.Interop.agmTypes.melvirenYN PresenceRBase { [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x3b)]
        double Hr { [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// DispId 60 is 0x3c, written in decimal between 0x3b and 0x3d, so the 0x3a to 0x3f run is
        /// unbroken.
        /// </summary>
        [DispId(60)]
        double Er { [DispId(60), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(60), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x3d)]
        Melmedex.Common.Interop.agmTypes.melvirenYN PresenceABase { [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x3e)]
        double La { [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x3f)]
        double Ea { [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x40)]
        int TypeJonction { [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// State and ShellPrimitiveType have only getters, so managed code can read these agmTypes
        /// values but never set them through this interface.
        /// </summary>
        [DispId(0x41)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State { [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x42)]
        Melmedex.Common.Interop.agmTypes.ansShellPrimitiveType ShellPrimitiveType { [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// 0x43 is 67. With no setter, assigning Height does not compile, and the value is whatever
        /// the COM object reports.
        /// </summary>
        [DispId(0x43)]
        double Height { [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// DispId 80 is 0x50. This count is read-only and is the only count this interface offers
        /// next to the index taken by Child.
        /// </summary>
        [DispId(80)]
        int NumChildren { [DispId(80), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Methods start at 0x65 (101). The returned BSTR is copied into a managed string, and the
        /// marshaler frees the native one.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        /// <summary>
        /// This and the other is/Is queries return int, not bool, so no bool conversion happens;
        /// the caller gets the raw integer and has to test it against the COM object's convention.
        /// </summary>
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsGenerated();
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FeatureType();
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ModelState();
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isDeleteable();
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isSuppressible();
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isSuppressed();
        /// <summary>
        /// getChange and setChange are a method pair under 0x6c and 0x6d rather than one property,
        /// so reading back after a set takes two separate COM calls.
        /// </summary>
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getChange();
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setChange([In] int change);
        /// <summary>
        /// DispId 110 is 0x6e, in decimal between 0x6d and 0x6f.
        /// </summary>
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsActive();
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isEditable();
        /// <summary>
        /// The BSTR is passed by reference but marked only [In], so the marshaler does not copy any
        /// change back and the caller's variable keeps its value. Because it is ref, the caller
        /// must pass a variable, not a literal.
        /// </summary>
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        /// <summary>
        /// Takes propname the same way as isApplyCancel, so the same rules apply: a variable is
        /// required and nothing flows back into it.
        /// </summary>
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        /// <summary>
        /// Takes no arguments and returns nothing, so the only sign of failure is an exception
        /// raised from a failing HRESULT.
        /// </summary>
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Preview();
        /// <summary>
        /// The argument crosses as an IDispatch pointer, so it has to be an object that can expose
        /// IDispatch. BasePlane and GetBasePlane read the plane back through their own DispIds.
        /// </summary>
        [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutBasePlane([In, MarshalAs(UnmanagedType.IDispatch)] object bObj);
        [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetBasePlane();
        /// <summary>
        /// Returns int like the is/Is queries, with the same need to test the raw value.
        /// </summary>
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int probGeomPresent();
        /// <summary>
        /// Marshaled as a VARIANT, so the runtime converts the result to whatever managed type
        /// matches the VARIANT's type tag. The caller must check the object's runtime type before
        /// casting, and GetLOC returns its result the same way.
        /// </summary>
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetGLO();
        [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLOC();
        /// <summary>
        /// DispId 120 is 0x78. The child comes back as an IDispatch object, and casting it to a
        /// specific interface runs QueryInterface, which throws InvalidCastException if the child
        /// does not support it.
        /// </summary>
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutBaseObject([In, MarshalAs(UnmanagedType.IDispatch)] object bObj);
        /// <summary>
        /// The eleven GetXxxIUO methods, 0x7a to 0x84 (122 to 132), return their double through an
        /// out parameter on a void method. Callers therefore write GetRfIUO(out var v) rather than
        /// assigning a result.
        /// </summary>
        [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetRfIUO(out double v);
        [DispId(0x7b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetRsIUO(out double v);
        [DispId(0x7c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetHcIUO(out double v);
        [DispId(0x7d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetEfIUO(out double v);
        [DispId(0x7e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetRcIUO(out double v);
        /// <summary>
        /// From here on the out parameter is named pVal instead of v. That matters only to callers
        /// passing it by name; the COM signature is unchanged.
        /// </summary>
        [DispId(0x7f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetGdRayonIUO(out double pVal);
        [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetPtRayonIUO(out double pVal);
        [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetLcIUO(out double pVal);
        /// <summary>
        /// DispId 130 is 0x82, written in decimal between 0x81 and 0x83.
        /// </summary>
        [DispId(130), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetRgbIUO(out double pVal);
        [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetEgbIUO(out double pVal);
        [DispId(0x84), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetEcIUO(out double pVal);
        /// <summary>
        /// The attribute order differs from the other methods but has no effect. 0xc9 to 0xcb are
        /// 201 to 203, a separate block from the 101-based methods. Here propname is passed by
        /// value, unlike in isApplyCancel and isCheckable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReference([In, MarshalAs(UnmanagedType.BStr)] string propname);
        /// <summary>
        /// Takes eight BSTR arguments and one int, matched by position on the COM side, so the
        /// order of arguments at the call matters more than their names. Minimum and maximum values
        /// go across as strings. The int is named _checked because checked is a C# keyword.
        /// </summary>
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string propName, [In, MarshalAs(UnmanagedType.BStr)] string dimName, [In, MarshalAs(UnmanagedType.BStr)] string typeName, [In, MarshalAs(UnmanagedType.BStr)] string minDef, [In, MarshalAs(UnmanagedType.BStr)] string minVal, [In, MarshalAs(UnmanagedType.BStr)] string maxDef, [In, MarshalAs(UnmanagedType.BStr)] string maxVal, [In, MarshalAs(UnmanagedType.BStr)] string paramName, [In] int _checked);
        /// <summary>
        /// Takes propname by value like GetDimensionReference, and returns a BSTR that is copied
        /// into a managed string.
        /// </summary>
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReferenceType([In, MarshalAs(UnmanagedType.BStr)] string propname);
    }
}
