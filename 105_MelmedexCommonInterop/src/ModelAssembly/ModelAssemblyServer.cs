/*
 * Declares the enums, attribute-key constants and imported COM interfaces used to assemble models
 * from several sources. The two flag enums are bit sets whose members combine with bitwise OR. The
 * alignment action is a plain choice among three codes. The options interface exposes read-only
 * settings through dual dispatch. The id-mapping interface translates part, reference, node and
 * element ids one at a time, or returns whole maps as unmanaged arrays. None of the behaviour
 * lives here: every call goes to the native object behind each interface GUID.
 */
namespace Melmedex.Common.Interop.ModelAssembly
{
    using global::System;
    using global::System.CodeDom.Compiler;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;


    /// <summary>
    /// OrthogonalSymmetry takes the next implicit value, 2, so the two members occupy separate bits
    /// and a value of 3 means both transforms at once.
    /// </summary>
    [Flags]
    public enum ModelAssemblerTransformType
    {
        RotationAndTranslation = 1,
        OrthogonalSymmetry,
    }


    /// <summary>
    /// Each named source is its own power of two, so AcmoPmdbPair | MechDb is 3. UnknownSource is
    /// 0, and HasFlag(UnknownSource) is true for every value, so test for it with == 0.
    /// </summary>
    [Flags]
    public enum ModelAssemblyInputSourceType
    {
        UnknownSource = 0,
        AcmoPmdbPair = 1,
        MechDb = 2,
        FromMechanical = 4,
        FromExternalModel = 8,
        FromAIMPhysics = 16,
        FromOblalioMeshing = 32,
    }


    /// <summary>
    /// It has no Flags attribute and its members are numbered 1 to 3 in sequence, so they are
    /// alternatives rather than combinable bits, and 0 has no named member.
    /// </summary>
    public enum ModelAssemblyAlignmentAction
    {
        SetRigidTransforms = 1,
        SetRigidTransformsAndPreview = 2,
        SetRigidTransformsAndRefresh = 3,
    }


    /// <summary>
    /// These are compile-time constants, 700001 to 700004, so their values are copied into every
    /// assembly that uses them, and a change only takes effect once those callers are rebuilt.
    /// </summary>
    public static class ModelAssemblyConstants
    {
        public const int ATTR_MA_MAX_NODEID = 700001;
        public const int ATTR_MA_MAX_ELEMID = 700002;
        public const int ATTR_MA_PARTMESH_TRANSFER_ID = 700003;
        public const int ATTR_MA_BODYMESH_TRANSFER_ID = 700004;
    }
    /// <summary>
    /// Being dual, the getters sit in vtable slots after the IDispatch methods and are also
    /// reachable late-bound through their DispId values, so both the member order and the DispIds
    /// must match the native side.
    /// </summary>
    [ComImport, Guid("65894D03-8E60-4DC5-875E-069CAE774611"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IModelAssemblyOptions
    {
        [DispId(1)]
        Melmedex.Common.Interop.DSPartMgr.eUnitType UnitSystem { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        bool GroupObjectsBySource { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        bool PreviewMode { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }


    [ComImport, Guid("e81c9943-377a-4f79-8642-1c0837c099f4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IModelAssemblyIdMapping
    {
        /// <summary>
        /// In an imported COM interface the declaration order fixes each method's vtable slot, so
        /// inserting or reordering members here shifts every later call onto the wrong native
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetNewPartId([In] uint iOldPartId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetNewReferenceId([In] uint iOldRefId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetNewNodeId([In] uint iOldNodeId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetNewElementId([In] uint iOldElementId);
        /// <summary>
        /// Each map comes back as a count and two raw pointers into unmanaged memory, so managed
        /// code must copy the values out, for example with Marshal.Copy. The signature records
        /// neither the element type nor who frees the buffers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPartIdMapAsArray(out int pNumIds, out IntPtr pOldIds, out IntPtr pNewIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRefIdMapAsArray(out int pNumIds, out IntPtr pOldIds, out IntPtr pNewIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNodeIdMapAsArray(out int pNumIds, out IntPtr pOldIds, out IntPtr pNewIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetElementIdMapAsArray(out int pNumIds, out IntPtr pOldIds, out IntPtr pNewIds);
    }
}
