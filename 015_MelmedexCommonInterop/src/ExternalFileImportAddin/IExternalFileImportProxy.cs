/*
 * Declares the vtable-bound COM interface through which managed code drives a native external-file
 * import proxy: saving it to and resuming it from a stream, interpolating an input file into an
 * output file while reporting progress, and reading or writing import settings, per-sequence layer
 * and via tables, and coordinate-system data. The runtime maps each member, in declaration order,
 * onto a native slot and converts values at each call: strings become BSTRs, objects become
 * IUnknown or IDispatch pointers, and fixed three-element double arrays become C arrays. Sequence,
 * column-key, layer and via data each pair a count member with an indexed getter.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSFieldInterpolation;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ExternalFileImportAddin
{
    /// <summary>
    /// InterfaceIsIUnknown means every call goes straight through the vtable with no IDispatch
    /// lookup, so adding, removing or reordering members shifts every later slot and sends calls to
    /// the wrong native method. The Guid must match the IID the native object accepts in
    /// QueryInterface, or casting to this interface fails.
    /// </summary>
    [ComImport]
    [Guid("2995f123-e3b0-40a4-bd01-42230b5ec414")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExternalFileImportProxy : IDSFieldInterpolationProxy
    {
        /// <summary>
        /// The stream is typed as object so any COM object can be passed, and the marshaler hands
        /// the native side its IUnknown pointer.
        /// </summary>
        void Save([MarshalAs(UnmanagedType.IUnknown), In] object pUnkAnsMultiplatformStream);
        void Resume([MarshalAs(UnmanagedType.IUnknown), In] object pUnkAnsMultiplatformStream);
        /// <summary>
        /// A property takes two consecutive slots in the order its accessors are written here, so
        /// swapping get and set changes the layout.
        /// </summary>
        object DSExternalLoad { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [return: MarshalAs(UnmanagedType.BStr)]
        string AddinInputs([In] int rowIndex);
        void Interpolate([In, MarshalAs(UnmanagedType.BStr)] string InputFile, [In, MarshalAs(UnmanagedType.BStr)] string DiagnosticFile, [In, MarshalAs(UnmanagedType.BStr)] string OutputFile, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        string FEModelName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string FEModelUnits { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string FieldName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string FieldLocation { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string FieldUnits { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        IAnsDoubleColl TimeColl { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        void ShallowCopy([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnk);
        uint AvailableColumns { get; }
        void HandleMigration([In, MarshalAs(UnmanagedType.IDispatch)] object pIDisp);
        void UpdateProxyOnLoadStepChange();
        void PreImportTasks();
        /// <summary>
        /// Same as Interpolate but with two extra directory strings placed before the progress
        /// sink, so it occupies a separate slot.
        /// </summary>
        void Interpolate2([In, MarshalAs(UnmanagedType.BStr)] string InputFile, [In, MarshalAs(UnmanagedType.BStr)] string DiagnosticFile, [In, MarshalAs(UnmanagedType.BStr)] string OutputFile, [In, MarshalAs(UnmanagedType.BStr)] string bsInsDir, [In, MarshalAs(UnmanagedType.BStr)] string bsAnsRootDir, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        void PostImportTasks();

        void UpdateProxyOnSolveChange();
        void SetModelDirectory([MarshalAs(UnmanagedType.BStr)] string bsStr);

        void CleanupMesh();

        int ExternalFileSequenceInfoSize { get; }
        /// <summary>
        /// The marshaler turns the returned BSTR into a managed string and frees the native copy.
        /// </summary>
        void get_ExternalFileSequenceInfoItem([In] int iItem, [Out, MarshalAs(UnmanagedType.BStr)] out string bsData);

        IAnsBSTRColl DataCollIDs { [return: MarshalAs(UnmanagedType.Interface)] get; }
        int Column2KeySize { get; }
        /// <summary>
        /// Each index yields one key/value pair through two out ints, with Column2KeySize as the
        /// count beside it.
        /// </summary>
        void get_Column2KeyItem([In] int iItem, out int pKey, out int pVal);
        bool BoolSettings { get; }
        IAnsBSTRColl StringSettings { [return: MarshalAs(UnmanagedType.Interface)] get; }
        int ShellOffset { get; }
        int ExternalData { get; }
        double MembraneOffset { get; }
        double Scale { get; }
        double Offset { get; }
        /// <summary>
        /// These setters are separate methods rather than property accessors, so each takes its own
        /// slot after the getter-only properties above.
        /// </summary>
        void Put_ExternalData([In] int pVal);
        void Put_ShellOffset([In] int pdVal);
        void Put_MembraneOffset([In] double pdVal);
        void Put_Scale([In] double dVal);
        void Put_Offset([In] double dVal);
        IAnsBSTRColl SecondaryDataCollIDs { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Unlike the Put_ methods, these are real setters whose slots follow directly after their
        /// getters.
        /// </summary>
        double UnmappedDataValue { get; [param: In] set; }
        int DefineByType { get; }
        int TargetCoordinateSystem { get; [param: In] set; }
        void get_ExternalFileSequenceLayerInfoSize([In] int sequenceIdx, out int pVal);
        /// <summary>
        /// Out bool parameters marshal as VARIANT_BOOL, the COM interop default for bool, not as
        /// single bytes.
        /// </summary>
        void get_ExternalFileSequenceLayerInfoItem([In] int sequenceIdx, [In] int layerIdx, [Out, MarshalAs(UnmanagedType.BStr)] out string bsName, out double dThickness, out bool pvbActive, out uint traceMatId, out uint dielectricMatId);
        int TraceMaterialModel { get; [param: In] set; }
        
        /// <summary>
        /// The mesh is passed as an IDispatch pointer, so the object given must expose IDispatch.
        /// </summary>
        void updateSourceCoordinateSystem([MarshalAs(UnmanagedType.IDispatch), In] object piMeshDisp);
        void GetUnitCategoriesForMaterialFields([MarshalAs(UnmanagedType.Interface)] out IAnsIntColl pVal);
        void GetFieldVariableNames([MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl pVal);

        void get_ExternalFileSequenceViaInfoSize([In] int sequenceIdx, out int pVal);
        void get_ExternalFileSequenceViaInfoItem([In] int sequenceIdx, [In] int viaGrpIdx, [Out, MarshalAs(UnmanagedType.BStr)] out string bsName, out int start, out int end, out double dDiameter, out double dThickness, out bool pvbFilled, out uint traceMatId, out uint dielectricMatId);
        /// <summary>
        /// This mirrors the via getter above argument for argument, but every value is passed in.
        /// </summary>
        void put_ExternalFileSequenceViaInfoItem([In] int sequenceIdx, [In] int viaGrpIdx, [In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] int start, [In] int end, [In] double dDiameter, [In] double dThickness, [In] bool pvbFilled, [In] uint traceMatId, [In] uint dielectricMatId);
        void get_ExternalFileSequenceWaveInputInfo([In] int sequenceIdx, out double dAmplitude, out double dPhaseAngle, [Out, MarshalAs(UnmanagedType.BStr)] out string bsPeriod, [Out, MarshalAs(UnmanagedType.BStr)] out string bsDirection);
        int AppliedByType { get; }
        void SetViaPlatingMaterial([In, MarshalAs(UnmanagedType.BStr)] string bsVal);
        void SetViaFillMaterial([In, MarshalAs(UnmanagedType.BStr)] string bsVal);
        /// <summary>
        /// The IntPtr is passed through without marshaling, so the runtime neither converts nor
        /// releases what it points to.
        /// </summary>
        System.IntPtr VolumeFractionInterpolation { get; }
        void CSChange([In] int csId);
        /// <summary>
        /// The caller must allocate each array with at least three elements; SizeConst fixes the
        /// native length at three, and the marshaler copies those three values back after the call.
        /// </summary>
        void GetCoordinateSystemInfo([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] xAxis, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] yAxis, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] zAxis, out DSObjectTypes.DSCoordinateSystemType eCSysType);
        void GetInternalRigidTransformCoordinateSystemInfo([In]uint cSIndex, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] xAxis, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] yAxis, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] zAxis, out DSObjectTypes.DSCoordinateSystemType eCSysType);
        /// <summary>
        /// inputCoords sends three doubles in and outputCoords receives three, so both arrays need
        /// at least three elements.
        /// </summary>
        void DynamicTransformNode([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] inputCoords, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] outputCoords);
        /// <summary>
        /// Results come back through out bools rather than return values, so callers pass a local
        /// by out.
        /// </summary>
        void HasCoordinateSystem(out bool bCoordinateSystem);
        void HasRigidTransformByCoordinateSystem(out bool bRigidTransformCS);
    }
}
