/*
 * Declares the COM interfaces for field interpolation add-ins. A manager registers add-in objects
 * and, by add-in name, returns their proxies, metadata, capability objects and identifier strings.
 * Alongside it are the add-in, capability, graphics and external load validation interfaces, and
 * an enum whose values are single bits naming worksheet columns. Proxies are keyed by an add-in
 * name plus a uint object id on the manager, and by the uint id alone on an add-in. Members,
 * including property getters, bind to vtable slots in declaration order, and without PreserveSig
 * any failing HRESULT throws.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.LoadVariationEnums;
using Melmedex.Common.Interop.MappingWrapper;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSFieldInterpolation
{
    /// <summary>
    /// The only member takes one value of each of three enum types and returns nothing. Like any
    /// other member, it still occupies a vtable slot.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("d50e8abb-7e2e-45b3-aad9-a05e2ff3fea2")]
    public interface DSFIELDINTERPOLATIONLib
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(kFEType_FieldInterpProxy _BIDL_NAME_0000, kPropId_FieldInterpProxy _BIDL_NAME_0001, kVersion_FieldInterpProxy _BIDL_NAME_0002);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("38443396-c4a0-4dc0-a311-468f9fed53b6")]
    public interface IDSExtLoadValidationInputProvider
    {
        /// <summary>
        /// All three results are out parameters, so one call for a sequence index fills the string
        /// collection, the int collection and the MappingMeshData struct together.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_DataCollIDsForSequenceIndex([In] int sequenceIndex, [MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl pColl, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl pComponentColl, out MappingMeshData meshData);
        /// <summary>
        /// A bool parameter on a COM interface is marshaled by default as a 2-byte VARIANT_BOOL,
        /// not as a 4-byte Win32 BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FillImportedSourceData(bool vbImportInSeparateThread);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSourceTargetIds([In] int sequenceIndex, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl sourceIdColl, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl targetIdColl);
        /// <summary>
        /// Unlike the bool members here, this one reports through a one-byte sbyte that the caller
        /// compares with zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsValidationAllowed(out sbyte pValidationAllowed);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateRigidBodyTransformValues();
    }

    /// <summary>
    /// Each value is a distinct power of two, so columns combine with bitwise OR into one int mask.
    /// For example, Amplitude | Scale is 2 | 64 = 66, and a column is tested with (mask &amp;
    /// column) != 0. The enum carries no Flags attribute, so ToString on a combined value does not
    /// list the column names.
    /// </summary>
    public enum AvailableWorksheetColumns
    {
        kWorksheetColumnSequenceNumber = 1,
        kWorksheetColumnAmplitude = 2,
        kWorksheetColumnExternalFile = 4,
        kWorksheetColumnIndex = 8,
        kWorksheetColumnSourceTime = 16,
        kWorksheetColumnAnalysisTime = 32,
        kWorksheetColumnScale = 64,
        kWorksheetColumnOffset = 128,
        kWorksheetColumnSourceTimeStep = 256,
        kWorksheetColumnActivateDeactivate = 512,
        kWorksheetColumnNormal = 1024,
        kWorksheetColumnXComponent = 2048,
        kWorksheetColumnYComponent = 4096,
        kWorksheetColumnZComponent = 8192,
        kWorksheetColumnTemperature = 16384,
        kWorksheetColumnScale2 = 32768,
        kWorksheetColumnOffset2 = 65536,
        kWorksheetColumnSourceStartTime = 131072,
        kWorksheetColumnSourceEndTime = 262144,
        kWorksheetColumnImaginaryNormal = 524288,
        kWorksheetColumnImaginaryXComponent = 1048576,
        kWorksheetColumnImaginaryYComponent = 2097152,
        kWorksheetColumnImaginaryZComponent = 4194304,
        kWorksheetColumnThickness = 8388608,
        kWorksheetColumnName = 16777216,
        kWorksheetColumnTraceMaterial = 33554432,
        kWorksheetColumnDielectricMaterial = 67108864,
        kWorksheetColumnMechanicalLayerNumber = 134217728,
        kWorksheetColumnMaterialField = 268435456,
        kWorksheetColumnPhase = 536870912,
        kWorksheetColumnPeriod = 1073741824,
        /// <summary>
        /// This is bit 31, the sign bit of the underlying int, so any mask that includes Direction
        /// is negative. Test columns with &amp; rather than comparing the mask's size or sign.
        /// </summary>
        kWorksheetColumnDirection = -2147483648
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("b1d4f7c2-eb91-4bb8-a152-6db194937e4e")]
    public interface IDSFieldInterpolationAddin
    {
        /// <summary>
        /// The getter takes the first vtable slot. It returns a bare IUnknown, and casting the
        /// result to a specific interface makes the runtime perform QueryInterface.
        /// </summary>
        object MetaData { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddProxy([In] uint DSId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetProxy([In] uint DSId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveProxy([In] uint DSId);
        /// <summary>
        /// Because it is declared after RemoveProxy, this getter occupies the slot after the three
        /// proxy methods, and moving it would shift the binding.
        /// </summary>
        object Capability { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("b0b8c939-588c-487c-acc5-bcc52118d097")]
    public interface IDSFieldInterpolationCapability
    {
        /// <summary>
        /// The bool result is the method's retval, marshaled as VARIANT_BOOL, and a failing HRESULT
        /// throws instead of returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool HasCapability([In, MarshalAs(UnmanagedType.BStr)] string bsSolverType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIntColl GetAllowedLoadTypes([In, MarshalAs(UnmanagedType.BStr)] string bsSourcePhysicsType, [In, MarshalAs(UnmanagedType.BStr)] string bsDestinationPhysicsType, DSPhysicsType eDestinationPhysicsType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool UpdateOnLoadStepChange([In, MarshalAs(UnmanagedType.BStr)] string bsSolverTarget);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool UpdateOnSolveChange([In, MarshalAs(UnmanagedType.BStr)] string bsSolverTarget);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("a183f27b-233b-464c-a6f0-62b505365614")]
    public interface IDSFieldInterpolationGraphics
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVariableType(out eLoadVariationVariableType pLoadVariationVariableType);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("60725d46-da21-4662-be0c-d95484d894fc")]
    public interface IDSFieldInterpolationManager
    {
        /// <summary>
        /// This returns the proxy already typed as IDSFieldInterpolationProxy, whereas the add-in's
        /// own GetProxy returns a bare IUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSFieldInterpolationProxy AddProxy([In, MarshalAs(UnmanagedType.BStr)] string bsAddinName, [In] uint idObject);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSFieldInterpolationAddin GetAddin([In, MarshalAs(UnmanagedType.BStr)] string bsFldInterpAddinName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSFieldInterpolationMetaData GetMetaData([In, MarshalAs(UnmanagedType.BStr)] string bsAddinName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl GetNameColl();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProgIDByName([In, MarshalAs(UnmanagedType.BStr)] string bsFldInterpAddinName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCLSIDByName([In, MarshalAs(UnmanagedType.BStr)] string bsFldInterpAddinName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSFieldInterpolationProxy GetProxy([In, MarshalAs(UnmanagedType.BStr)] string bsAddinName, [In] uint idObject);
        /// <summary>
        /// The add-in is passed as a bare IUnknown, and Unregister takes the same kind of argument
        /// to remove it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Register([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnkDSFieldInterpAddin);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveProxy([In, MarshalAs(UnmanagedType.BStr)] string bsAddinName, [In] uint idObject);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Unregister([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnkDSFieldInterpAddin);
        /// <summary>
        /// Count and get_Item together give indexed access to the registered entries through a uint
        /// index. The base of that index is not fixed by this declaration.
        /// </summary>
        uint Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The item comes back as IUnknown, so callers cast it to the interface they need, which
        /// triggers QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object get_Item([In] uint item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSFieldInterpolationCapability GetCapability([In, MarshalAs(UnmanagedType.BStr)] string bsAddinName);
    }


}
