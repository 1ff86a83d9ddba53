/*
 * Declares IAnsFeatureMgr, the managed view of a COM dual interface, so .NET code can read
 * features, bodies, body groups, instances, universes and lattices from the native object behind
 * it. Most groups pair a read-only count property with a get_ method that takes an index and
 * returns the item as a late-bound IDispatch object. Because the interface is ComImport and dual,
 * declaration order fixes the vtable slots and each DispId fixes the dispatch ID, so neither may
 * change unless the native side changes too.
 */
using System;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.AGApplet
{
    /// <summary>
    /// The GUID must equal the IID the native object accepts in QueryInterface, since casting a COM
    /// object to this interface asks for that IID and fails on a mismatch.
    /// </summary>
    [
        Guid("39eba009-4cab-45a8-b7a1-6e2f6eac67cb"),
        ComImport()
    ]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFeatureMgr
    {
        /// <summary>
        /// Each count repeats its DispId on the getter; the feature, body, body group and instance
        /// counts and indexes are signed I4.
        /// </summary>
        [DispId(1)]
        int FeatureCount
        {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(1)]
            get;
        }
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Feature([
            MarshalAs(UnmanagedType.I4),
            In]
                    int index);
        [DispId(3)]
        int BodyCount
        {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(3)]
            get;
        }
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Body([
            MarshalAs(UnmanagedType.I4),
            In]
                    int index);
        [DispId(5)]
        int BodyGroupCount
        {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(5)]
            get;
        }
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_BodyGroup([
            MarshalAs(UnmanagedType.I4),
            In]
                     int index);
        [DispId(7)]
        int InstanceCount
        {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(7)]
            get;
        }
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Instance([
            MarshalAs(UnmanagedType.I4),
            In]
                    int index);
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FeatureID([
                MarshalAs(UnmanagedType.IDispatch),
                In]
                    object pFeature);
        /// <summary>
        /// Universe and lattice counts and indexes are unsigned U4, so loops over them use uint
        /// rather than int.
        /// </summary>
        [DispId(10)]
        uint UniverseCount
        {
            [return: MarshalAs(UnmanagedType.U4)]
            [DispId(10)]
            get;
        }
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Universe(
                [MarshalAs(UnmanagedType.U4),
                In]
                    uint index);
        /// <summary>
        /// The uid here is a signed I4, while HasUniverse takes an unsigned U4, so one ID passes
        /// through different types in the two calls.
        /// </summary>
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_UniverseFromID(
                [MarshalAs(UnmanagedType.I4),
                In]
                    int uid);
        /// <summary>
        /// VariantBool turns the native VARIANT_BOOL into bool, with zero read as false and nonzero
        /// as true.
        /// </summary>
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool HasUniverse(
                [MarshalAs(UnmanagedType.U4),
                In]
                    uint uid);
        [DispId(14)]
        uint LatticeCount
        {
            [return: MarshalAs(UnmanagedType.U4)]
            [DispId(14)]
            get;
        }
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Lattice(
                [MarshalAs(UnmanagedType.U4),
                In]
                    uint index);
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool HasLattice(
                [MarshalAs(UnmanagedType.U4),
                In]
                    uint uid);
        [DispId(17)]
        int ShareTopoFeatIndex
        {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(17)]
            get;
        }
        [DispId(18)]
        int TotalFeatureCount
        {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(18)]
            get;
        }
    };
}
