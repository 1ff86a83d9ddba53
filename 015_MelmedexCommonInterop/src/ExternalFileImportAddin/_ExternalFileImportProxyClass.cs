/*
 * Exposes a native COM class, identified by its GUID, to managed code as a class that `new` can
 * create and whose members all forward to the native object. The class is marked ComImport and
 * every member is extern with InternalCall, so the runtime supplies the bodies. Each call goes
 * through the IExternalFileImportProxy or IDSFieldInterpolationProxy interface to the native
 * implementation, and the MarshalAs attributes decide how strings, interfaces and arrays cross
 * that boundary. No field is declared, so all state (names, units, settings, sequence data) lives
 * in the native object and is shared by every member. The enum at the end lists numeric property
 * ids from 10000 to 10013 under names that echo several of the class's properties.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSFieldInterpolation;
using Melmedex.Common.Interop.DSObjectTypes;
#pragma warning disable 1591

/// <summary>
/// Contains interfaces, classes, and other types related to ExternalFileImportAddin.
/// </summary>
namespace Melmedex.Common.Interop.ExternalFileImportAddin
{
    /// <summary>
    /// The external file import proxy class.
    /// </summary>
    [ComImport()]
    [Guid("A162521D-CDA5-412B-822B-A93CCB91809A")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _ExternalFileImportProxyClass : IExternalFileImportProxy
        , IDSFieldInterpolationProxy
    {
        /// <summary>
        /// (ExternalFileImportProxy) Save implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void Save([In, MarshalAs(UnmanagedType.IUnknown)] object pUnkAnsMultiplatformStream);

        /// <summary>
        /// (ExternalFileImportProxy) Resume implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void Resume([In, MarshalAs(UnmanagedType.IUnknown)] object pUnkAnsMultiplatformStream);

        /// <summary>
        /// (ExternalFileImportProxy) DSExternalLoad property get/set implementation.
        /// </summary>

        virtual public extern object DSExternalLoad
        {
            // MethodImpl targets methods, and a property's get and set are separate methods, so
            // each accessor carries its own InternalCall attribute. The getter returns the native
            // object typed only as object. Casting it to a specific interface is what asks the
            // native side for that interface, and a cast the object does not support fails with
            // InvalidCastException.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            // The setter passes the given object as an IUnknown pointer. A purely managed object
            // is first exposed through a runtime-made COM wrapper, so the native side always
            // receives a COM pointer.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// (ExternalFileImportProxy) AddinInputs implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        virtual public extern string AddinInputs([In] int rowIndex);

        /// <summary>
        /// (ExternalFileImportProxy) Interpolate implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void Interpolate([In, MarshalAs(UnmanagedType.BStr)] string InputFile, [In, MarshalAs(UnmanagedType.BStr)] string DiagnosticFile, [In, MarshalAs(UnmanagedType.BStr)] string OutputFile, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

        /// <summary>
        /// (ExternalFileImportProxy) FEModelName property get/set implementation.
        /// </summary>

        virtual public extern string FEModelName
        {
            // The returned BSTR is copied into a new managed string. A null BSTR comes back as
            // null rather than as an empty string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The value is copied into a BSTR for the call, and null goes across as a null BSTR.
            // Because of In, nothing is copied back into the managed string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// (ExternalFileImportProxy) FEModelUnits property get/set implementation.
        /// </summary>

        virtual public extern string FEModelUnits
        {
            // The units string is marshaled the same way as FEModelName: a BSTR is copied into a
            // managed string, and a null BSTR yields null.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Only the string's content crosses the boundary. Later changes to the caller's
            // variable do not reach the native object unless the setter is called again.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// (ExternalFileImportProxy) FieldName property get/set implementation.
        /// </summary>

        virtual public extern string FieldName
        {
            // The getter asks the native object for the field name on every read, so two reads can
            // differ if native code changed the value in between.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter is one-way because of In. Any normalising the native side applies becomes
            // visible only through the getter.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// (ExternalFileImportProxy) FieldLocation property get/set implementation.
        /// </summary>

        virtual public extern string FieldLocation
        {
            // The location is exchanged as free text. The managed side does no parsing or
            // validation, so any string, including null, is passed through unchanged.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // This follows the same BSTR rules as the other string setters: a copy goes in and
            // nothing comes back.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// (ExternalFileImportProxy) FieldUnits property get/set implementation.
        /// </summary>

        virtual public extern string FieldUnits
        {
            // Field units are held separately from FEModelUnits. Each getter reads its own native
            // value and neither derives from the other here.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter copies the string into a BSTR, and a null argument is sent as a null
            // BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// (ExternalFileImportProxy) TimeColl property get/set implementation.
        /// </summary>

        virtual public extern IAnsDoubleColl TimeColl
        {
            // The result is a runtime callable wrapper around the native interface pointer, not a
            // managed array. Each access to the collection's values is therefore another call
            // across the COM boundary.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // Only the interface pointer is handed over, marked In. The native object receives a
            // reference to the caller's collection rather than a list of numbers.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// (ExternalFileImportProxy) ShallowCopy implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void ShallowCopy([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnk);

        /// <summary>
        /// (ExternalFileImportProxy) AvailableColumns property get implementation.
        /// </summary>

        virtual public extern uint AvailableColumns
        {
            // The count is unsigned, so it can never be negative. Comparing it with int values
            // such as indices needs an explicit conversion, which fails or wraps if the count
            // exceeds int.MaxValue.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) HandleMigration implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void HandleMigration([In, MarshalAs(UnmanagedType.IDispatch)] object pIDisp);

        /// <summary>
        /// (ExternalFileImportProxy) UpdateProxyOnLoadStepChange implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void UpdateProxyOnLoadStepChange();

        /// <summary>
        /// (ExternalFileImportProxy) PreImportTasks implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void PreImportTasks();

        /// <summary>
        /// (ExternalFileImportProxy) Interpolate2 implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void Interpolate2([In, MarshalAs(UnmanagedType.BStr)] string InputFile, [In, MarshalAs(UnmanagedType.BStr)] string DiagnosticFile, [In, MarshalAs(UnmanagedType.BStr)] string OutputFile, [In, MarshalAs(UnmanagedType.BStr)] string bsInsDir, [In, MarshalAs(UnmanagedType.BStr)] string bsAnsRootDir, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

        /// <summary>
        /// (ExternalFileImportProxy) PostImportTasks implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void PostImportTasks();

        /// <summary>
        /// (ExternalFileImportProxy) UpdateProxyOnSolveChange implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void UpdateProxyOnSolveChange();

        /// <summary>
        /// (ExternalFileImportProxy) SetModelDirectory implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void SetModelDirectory([MarshalAs(UnmanagedType.BStr)] string bsStr);

        /// <summary>
        /// (ExternalFileImportProxy) CleanupMesh implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void CleanupMesh();

        /// <summary>
        /// (ExternalFileImportProxy) ExternalFileSequenceInfoSize property get implementation.
        /// </summary>

        virtual public extern int ExternalFileSequenceInfoSize
        {
            // This count pairs with get_ExternalFileSequenceInfoItem, which takes an int item
            // index and returns one BSTR per call through its out parameter. Read the count first,
            // then fetch the items one index at a time.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) get_ExternalFileSequenceInfoItem implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void get_ExternalFileSequenceInfoItem([In] int iItem, [MarshalAs(UnmanagedType.BStr)] out string bsData);

        /// <summary>
        /// (ExternalFileImportProxy) DataCollIDs property get implementation.
        /// </summary>

        virtual public extern IAnsBSTRColl DataCollIDs
        {
            // The getter returns the native ID collection as an interface with no setter. The only
            // way to reach its contents from here is through the returned IAnsBSTRColl.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) Column2KeySize property get implementation.
        /// </summary>

        virtual public extern int Column2KeySize
        {
            // This count pairs with get_Column2KeyItem, which returns one key and one value per
            // index through two int out parameters. For example, a count of 2 means callers ask
            // for items one at a time, each yielding a key/value pair.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) get_Column2KeyItem implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void get_Column2KeyItem([In] int iItem, out int pKey, out int pVal);

        /// <summary>
        /// (ExternalFileImportProxy) BoolSettings property get implementation.
        /// </summary>

        virtual public extern bool BoolSettings
        {
            // Over COM interop a bool return is marshaled as VARIANT_BOOL by default, where true
            // is -1. The marshaler turns any nonzero value into true, so callers only ever see
            // true or false.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) StringSettings property get implementation.
        /// </summary>

        virtual public extern IAnsBSTRColl StringSettings
        {
            // This is a read-only string collection, like DataCollIDs, exposed as an interface
            // wrapper rather than copied into managed memory.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) ShellOffset property get implementation.
        /// </summary>

        virtual public extern int ShellOffset
        {
            // The property has no setter. Writes go through Put_ShellOffset, which also takes an
            // int, so a value read here can be written back without conversion.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) ExternalData property get implementation.
        /// </summary>

        virtual public extern int ExternalData
        {
            // ExternalData is read here and written with Put_ExternalData. Both use a plain int,
            // so any int value crosses unchanged in either direction.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) MembraneOffset property get implementation.
        /// </summary>

        virtual public extern double MembraneOffset
        {
            // The membrane offset is a double that is read here and written only through
            // Put_MembraneOffset. Being blittable, it needs no MarshalAs.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) Scale property get implementation.
        /// </summary>

        virtual public extern double Scale
        {
            // Scale is likewise get-only, with its write path in Put_Scale, which takes a double.
            // For example, reading 2.5 and passing it to Put_Scale writes back 2.5 exactly.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) Offset property get implementation.
        /// </summary>

        virtual public extern double Offset
        {
            // Offset is read-only here, and Put_Offset is the matching writer. The managed side
            // applies no range limits in either direction.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) Put_ExternalData implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void Put_ExternalData([In] int pVal);

        /// <summary>
        /// (ExternalFileImportProxy) Put_ShellOffset implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void Put_ShellOffset([In] int pdVal);

        /// <summary>
        /// (ExternalFileImportProxy) Put_MembraneOffset implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void Put_MembraneOffset([In] double pdVal);

        /// <summary>
        /// (ExternalFileImportProxy) Put_Scale implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void Put_Scale([In] double dVal);

        /// <summary>
        /// (ExternalFileImportProxy) Put_Offset implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void Put_Offset([In] double dVal);

        /// <summary>
        /// (ExternalFileImportProxy) SecondaryDataCollIDs property get implementation.
        /// </summary>

        virtual public extern IAnsBSTRColl SecondaryDataCollIDs
        {
            // This collection has the same shape as DataCollIDs but is a separate getter. Both
            // return their own IAnsBSTRColl from the native object, and neither is derived from
            // the other here.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) UnmappedDataValue property get/set implementation.
        /// </summary>

        virtual public extern double UnmappedDataValue
        {
            // The double is returned by value with no conversion. Whatever the native side stores,
            // including NaN or infinity, arrives unchanged.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The setter passes the double one way, marked In. This class has no separate Put_
            // method for it, so writes use this accessor.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// (ExternalFileImportProxy) DefineByType property get implementation.
        /// </summary>

        virtual public extern int DefineByType
        {
            // DefineByType has neither a setter nor a Put_ method in this class. Managed code can
            // read it, but only native code changes it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) TargetCoordinateSystem property get/set implementation.
        /// </summary>

        virtual public extern int TargetCoordinateSystem
        {
            // The coordinate system is exchanged as a raw int with no enum type attached. No
            // managed check limits which numbers are valid.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Any int is passed straight through. Rejecting an unknown id, if it happens at all,
            // is left to the native object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// (ExternalFileImportProxy) get_ExternalFileSequenceLayerInfoSize implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void get_ExternalFileSequenceLayerInfoSize([In] int sequenceIdx, out int pVal);

        /// <summary>
        /// (ExternalFileImportProxy) get_ExternalFileSequenceLayerInfoItem implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void get_ExternalFileSequenceLayerInfoItem([In] int sequenceIdx, [In] int layerIdx, [MarshalAs(UnmanagedType.BStr)] out string bsName, out double dThickness, out bool pvbActive, out uint traceMatId, out uint dielectricMatId);

        /// <summary>
        /// (ExternalFileImportProxy) TraceMaterialModel property get/set implementation.
        /// </summary>

        virtual public extern int TraceMaterialModel
        {
            // The trace material model is a raw int in both directions, like
            // TargetCoordinateSystem.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The setter is one-way (In) and forwards the int unchanged.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// (ExternalFileImportProxy) updateSourceCoordinateSystem implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void updateSourceCoordinateSystem([In, MarshalAs(UnmanagedType.IDispatch)] object piMeshDisp);

        /// <summary>
        /// (ExternalFileImportProxy) GetUnitCategoriesForMaterialFields implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void GetUnitCategoriesForMaterialFields([MarshalAs(UnmanagedType.Interface)] out IAnsIntColl pVal);

        /// <summary>
        /// (ExternalFileImportProxy) GetFieldVariableNames implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void GetFieldVariableNames([MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl pVal);

        /// <summary>
        /// (ExternalFileImportProxy) get_ExternalFileSequenceViaInfoSize implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void get_ExternalFileSequenceViaInfoSize([In] int sequenceIdx, out int pVal);

        /// <summary>
        /// (ExternalFileImportProxy) get_ExternalFileSequenceViaInfoItem implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void get_ExternalFileSequenceViaInfoItem([In] int sequenceIdx, [In] int viaGrpIdx, [MarshalAs(UnmanagedType.BStr)] out string bsName, out int start, out int end, out double dDiameter, out double dThickness, out bool pvbFilled, out uint traceMatId, out uint dielectricMatId);

        /// <summary>
        /// (ExternalFileImportProxy) put_ExternalFileSequenceViaInfoItem implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void put_ExternalFileSequenceViaInfoItem([In] int sequenceIdx, [In] int viaGrpIdx, [In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] int start, [In] int end, [In] double dDiameter, [In] double dThickness, [In] bool pvbFilled, [In] uint traceMatId, [In] uint dielectricMatId);

        /// <summary>
        /// (ExternalFileImportProxy) get_ExternalFileSequenceWaveInputInfo implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void get_ExternalFileSequenceWaveInputInfo([In] int sequenceIdx, out double dAmplitude, out double dPhaseAngle, [MarshalAs(UnmanagedType.BStr)] out string bsPeriod, [MarshalAs(UnmanagedType.BStr)] out string bsDirection);

        /// <summary>
        /// (ExternalFileImportProxy) AppliedByType property get implementation.
        /// </summary>

        virtual public extern int AppliedByType
        {
            // AppliedByType is read-only, like DefineByType. No writer for it exists among this
            // class's members.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) SetViaPlatingMaterial implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void SetViaPlatingMaterial([In, MarshalAs(UnmanagedType.BStr)] string bsVal);

        /// <summary>
        /// (ExternalFileImportProxy) SetViaFillMaterial implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void SetViaFillMaterial([In, MarshalAs(UnmanagedType.BStr)] string bsVal);

        /// <summary>
        /// (ExternalFileImportProxy) VolumeFractionInterpolation property get implementation.
        /// </summary>

        virtual public extern IntPtr VolumeFractionInterpolation
        {
            // The value comes back as a raw IntPtr, so the runtime does no marshaling and no
            // reference counting on it. What it points to, and how long it stays valid, is
            // governed by the native side.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// (ExternalFileImportProxy) CSChange implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void CSChange([In] int csId);

        /// <summary>
        /// (ExternalFileImportProxy) GetCoordinateSystemInfo implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void GetCoordinateSystemInfo([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] xAxis, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] yAxis, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] zAxis, out DSCoordinateSystemType eCSysType);

        /// <summary>
        /// (ExternalFileImportProxy) GetInternalRigidTransformCoordinateSystemInfo implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void GetInternalRigidTransformCoordinateSystemInfo([In] uint cSIndex, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] xAxis, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] yAxis, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] zAxis, out DSCoordinateSystemType eCSysType);

        /// <summary>
        /// (ExternalFileImportProxy) DynamicTransformNode implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void DynamicTransformNode([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] inputCoords, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] outputCoords);

        /// <summary>
        /// (ExternalFileImportProxy) HasCoordinateSystem implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void HasCoordinateSystem(out bool bCoordinateSystem);

        /// <summary>
        /// (ExternalFileImportProxy) HasRigidTransformByCoordinateSystem implementation.
        /// </summary>

        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void HasRigidTransformByCoordinateSystem(out bool bRigidTransformCS);
    }

    /// <summary>
    /// kPropId_ExternalFileImportProxy Property Container.
    /// </summary>
    public enum kPropId_ExternalFileImportProxy
    {
        /// <summary>
        /// Every value is explicit, and they are consecutive from 10000 up to 10013. Reordering
        /// members therefore never changes an id, and a new entry needs an unused number, the next
        /// being 10014.
        /// </summary>
        PROPID_DefineByType = 10000,
        /// <summary>
        /// Display has no like-named member in the proxy class, unlike DefineByType just above.
        /// </summary>
        PROPID_Display = 10001,
        /// <summary>
        /// The name matches the ExternalData property and its Put_ExternalData writer, but nothing
        /// here links the id to either.
        /// </summary>
        PROPID_ExternalData = 10002,
        PROPID_ShellOffset = 10003,
        /// <summary>
        /// The id is named UserMembraneOffset, while the class property and its writer say
        /// MembraneOffset, so searching for one name will not find the other.
        /// </summary>
        PROPID_UserMembraneOffset = 10004,
        /// <summary>
        /// This id follows the Scale and Offset pair, each holding its own value: 10005 here and
        /// 10006 next.
        /// </summary>
        PROPID_Scale = 10005,
        PROPID_Offset = 10006,
        /// <summary>
        /// The name matches the UnmappedDataValue property, which here has both a getter and a
        /// setter.
        /// </summary>
        PROPID_UnmappedDataValue = 10007,
        /// <summary>
        /// The name matches the TargetCoordinateSystem property, which the class exposes as a raw
        /// int in both directions.
        /// </summary>
        PROPID_TargetCoordinateSystem = 10008,
        /// <summary>
        /// The four ids from 10009 to 10012 share the ExternalDataTrace prefix and run in sequence,
        /// with no gaps.
        /// </summary>
        PROPID_ExternalDataTraceMaterial = 10009,
        /// <summary>
        /// The id says TraceMaterialModeling, while the class property is TraceMaterialModel, so
        /// the two names differ by suffix.
        /// </summary>
        PROPID_ExternalDataTraceMaterialModeling = 10010,
        /// <summary>
        /// The X and Y discretization ids have no like-named member in the proxy class.
        /// </summary>
        PROPID_ExternalDataTraceDiscretizationX = 10011,
        PROPID_ExternalDataTraceDiscretizationY = 10012,
        /// <summary>
        /// AppliedByType holds the highest id, 10013, and matches the read-only AppliedByType
        /// property.
        /// </summary>
        PROPID_AppliedByType = 10013,

    }
}
