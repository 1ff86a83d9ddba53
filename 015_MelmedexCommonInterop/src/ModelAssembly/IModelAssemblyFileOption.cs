/*
 * Exposes the settings of one input file as read-only properties: its path, source, copy count,
 * unit system, source and transform kinds, plus per-copy ID mappings and transforms. The interface
 * is declared InterfaceIsIUnknown, so calls bind only through the vtable in member declaration
 * order and the DispId attributes take no part in dispatch; moving a member shifts every later
 * slot.
 */
namespace Melmedex.Common.Interop.ModelAssembly
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.WBUnitTypes;
    using Melmedex.Common.Interop.DSPartMgr;
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("ce4140d7-8a4d-4809-83db-e8f79d2b84cf")]
    public interface IModelAssemblyFileOption
    {
        [DispId(1)]
        string FilePath { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }

        [DispId(2)]
        string Source { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }

        [DispId(3)]
        string SourcePersistenceId { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }

        [DispId(4)]
        int NumberOfCopies { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; }

        [DispId(5)]
        bool TransformOriginal { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; }

        /// <summary>
        /// UnitSystem is a WBUnitSystemType while GetTransform takes an eUnitType, so these are
        /// separate enum types and a value of one cannot be passed as the other without a cast.
        /// </summary>
        [DispId(6)]
        WBUnitSystemType UnitSystem { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; }

        /// <summary>
        /// SourceType is a [Flags] enum, so the result can combine bits, for example 0x01 | 0x40 =
        /// 0x41; test single bits with &amp; rather than ==.
        /// </summary>
        [DispId(7)]
        ModelAssemblyInputSourceType SourceType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; }

        [DispId(8)]
        int LastAssemblyVersion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] get; }

        [DispId(9)]
        string FileIdentifier { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] get; }

        [DispId(10)]
        string TransferDirectory { [return: MarshalAs(UnmanagedType.BStr)] [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(11)]
        ModelAssemblerTransformType TransformType { [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(12)]
        bool UseKelvin { [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IModelAssemblyIdMapping GetModelAssemblyIdMapping([In] int copyIdx);
        /// <summary>
        /// GetTransform takes both a unit system and copyIdx, so the same copy can be requested in
        /// different units.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTransformColl GetTransform([In] eUnitType unitSystem, [In] int copyIdx);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CleanModelAssemblyIdMappings();

        /// <summary>
        /// SlaveModelAssemblyFileOption returns another IModelAssemblyFileOption, so options can
        /// chain; a null interface pointer arrives as null.
        /// </summary>
        [DispId(0x13)]
        IModelAssemblyFileOption SlaveModelAssemblyFileOption { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(20)]
        string FecdbFilePath { [return: MarshalAs(UnmanagedType.BStr)] [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
