/*
 * COM interop declarations for an exporter's curves, surfaces and export control, used from
 * managed code as runtime-callable wrappers with no managed implementation. IBrExport is the main
 * entry point: callers set plain int, double and enum option properties, pass parts, assemblies,
 * entities or bodies as COM objects or uint arrays to the Export methods, then read ErrorCode and
 * the BSTR collections of failed or partly handled bodies. Curve and surface data travel either
 * through collection-returning properties on dual interfaces or through raw count-plus-buffer
 * methods on the IUnknown-only Custom interfaces. IBCurveColl and IEnumBCurves give two ways to
 * walk a set of IBCurve objects.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.agmTypes;
using Melmedex.Common.Interop.exportTypes;

namespace Melmedex.Common.Interop.PMExporter
{
    /// <summary>
    /// Collection of IBCurve objects; because it is dual, C# binds through the vtable while
    /// late-bound clients use the DispIds, so both member order and DispIds must stay matched to
    /// the native interface.
    /// </summary>
    [ComImport]
    [Guid("c6f1aa74-a7a1-4f97-88dc-464c08ef9e8f")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBCurveColl : IEnumerable
    {
        /// <summary>
        /// Unsigned, so a count can never be negative; use it as the upper bound when indexing with
        /// the uint indexer below.
        /// </summary>
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// The argument is marshaled as a COM interface pointer, so only an object that implements
        /// IBCurve can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.Interface)] IBCurve piPCurve);

        /// <summary>
        /// DispId 0 is the COM default member, which makes this the indexer for late-bound callers
        /// too; the shown code does not say whether indexes start at 0 or 1.
        /// </summary>
        [DispId(0)]
        IBCurve this[[In] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard new-enumerator id; the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, which is what lets C# foreach walk the collection, and
        /// the new keyword hides IEnumerable.GetEnumerator so this marshaled version is the one
        /// that is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }


    /// <summary>
    /// Vtable-only interface: the DispId attributes play no part in calls here, so binding depends
    /// entirely on declaration order, and inserting or reordering members would call the wrong
    /// native slot.
    /// </summary>
    [ComImport]
    [Guid("71ef6126-8ca7-47bd-aabf-36cc1e9b0ef7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBCurveCustom
    {
        /// <summary>
        /// The count is passed by reference in both directions, so the callee can read it and
        /// change it; the pointer is passed by value, so any data returned must go into memory the
        /// caller has already allocated and sized.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetIntegerDataAsArray(
            [In][Out] ref int nI,
            [Out] IntPtr pIArray);

        /// <summary>
        /// The ref int marshals as a pointer to one int; to pass an array, pass ref to its first
        /// element and keep niSize no larger than the array length, or the native side can read
        /// past its end.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SetIntegerData(
            [In] int niSize,
            [In] ref int pIArray);

        /// <summary>
        /// Same in/out count plus caller-owned buffer pattern as GetIntegerDataAsArray, with the
        /// buffer read as doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetDoubleDataAsArray(
            [In][Out] ref int nD,
            [Out] IntPtr pDoubles);

        /// <summary>
        /// Pass ref to the first element of a double array, with nD at most the array length, just
        /// as for SetIntegerData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SetDoubleData(
            [In] int nD,
            [In] ref double pDoubles);

        /// <summary>
        /// Both values come back through out parameters; a failing HRESULT is raised as an
        /// exception before they can be used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void GetCurveData(
            [Out] out int sense,
            [Out] out gType type);

        /// <summary>
        /// Takes an extra eId that GetCurveData does not return, so what this call sets cannot all
        /// be read back through this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SetCurveData(
            [In] uint eId,
            [In] int sense,
            [In] gType cType);
    }

    /// <summary>
    /// Dual surface interface exposing the surface type as a read-write property and its integer
    /// and double data as read-only collection properties.
    /// </summary>
    [ComImport]
    [Guid("2ab8ae34-9bfe-4f53-9823-0226bffe2ebc")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBSurface
    {
        /// <summary>
        /// The same DispId on getter and setter makes this one property to late-bound callers.
        /// </summary>
        [DispId(12)]
        gType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }

        /// <summary>
        /// Get-only: the property itself cannot be replaced, and its values are reached through the
        /// returned IAnsUINTColl.
        /// </summary>
        [DispId(21)]
        IAnsUINTColl IntegerData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Get-only, like IntegerData, returning the double values as an IAnsDoubleColl.
        /// </summary>
        [DispId(22)]
        IAnsDoubleColl DoubleData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Vtable-only counterpart to IBSurface with raw buffer transfer; as with IBCurveCustom, member
    /// order fixes which native slot each call reaches.
    /// </summary>
    [ComImport]
    [Guid("216e7867-6890-44f0-864c-0a9c50b6f3d4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBSurfaceCustom
    {
        /// <summary>
        /// Read-only here: this interface has no matching setter for the surface type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void GetSurfaceType(
            [Out] out gType sType);

        /// <summary>
        /// In/out count with a by-value buffer pointer: the caller allocates the buffer, and the
        /// callee may update the count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetIntegerDataAsArray(
            [In][Out] ref int nI,
            [Out] IntPtr pIArray);

        /// <summary>
        /// Pass ref to the first array element with niSize no greater than the array length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void SetIntegerData(
            [In] int niSize,
            [In] ref int pIArray);

        /// <summary>
        /// Caller-allocated double buffer, with the count passed by reference so the callee can
        /// change it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetDoubleDataAsArray(
            [In][Out] ref int nD,
            [Out] IntPtr pDoubles);

        /// <summary>
        /// Pass ref to the first element of a double array, with nD not exceeding its length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void SetDoubleData(
            [In] int nD,
            [In] ref double pDoubles);
    }

    /// <summary>
    /// Export control interface: option properties are set on it, export methods are called, and
    /// results are read back from ErrorCode and the body-name collections.
    /// </summary>
    [ComImport]
    [Guid("21504702-3c68-4a8f-b47b-c7a2fdf3a5c2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBrExport
    {
        /// <summary>
        /// Marshaled as IDispatch both ways, so the object assigned must expose IDispatch, not just
        /// IUnknown.
        /// </summary>
        [DispId(1)]
        object PartManager
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Write-only: no getter is declared, so the value cannot be read back through this
        /// interface; the same holds for ExportName, Output, Type, ExportStructure, Frustrum,
        /// LargeModelSupportEnabled, Version and FeatureVersion.
        /// </summary>
        [DispId(2)]
        string DocName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(3)]
        string ExportName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(4)]
        eXpExpOut Output
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(5)]
        eXpExpType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }

        /// <summary>
        /// Declared as int, so the marshaler passes any value through unchanged; any range checking
        /// for this and the other int options is left to the native side.
        /// </summary>
        [DispId(6)]
        int ExportStructure
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }

        /// <summary>
        /// The void return means a failing HRESULT is thrown as a COMException rather than
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void Export(
            [In] eXpExpOut expType);

        /// <summary>
        /// The part is marshaled as plain IUnknown, so any COM object can be passed and no
        /// interface type is checked on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void ExportPart(
            [In][MarshalAs(UnmanagedType.IUnknown)] object piPart,
            [In] eXpExpOut eType);

        /// <summary>
        /// The default of 0 is compiled into each call site that omits the argument, and it differs
        /// from ExportPart2's default of 1, so leaving exportUnit out gives different values in the
        /// two methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void ExportAssembly(
            [In][MarshalAs(UnmanagedType.IUnknown)] object piAsm,
            [In] eXpExpOut eType,
            [In] double exportUnit = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void ExportEntity(
            [In][MarshalAs(UnmanagedType.IUnknown)] object piTopo,
            [In][MarshalAs(UnmanagedType.IUnknown)] object piParentPart,
            [In] eXpExpOut eType);

        /// <summary>
        /// entityArray is a pointer to the first of nEntities uint values: pass ref to element 0 of
        /// an array at least nEntities long.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void ExportEntities(
            [In] int nEntities,
            [In] ref uint entityArray,
            [In][MarshalAs(UnmanagedType.IUnknown)] object piParentPart,
            [In] eXpExpOut eType);

        /// <summary>
        /// Same count-plus-first-element pattern as ExportEntities, applied to body handles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void ExportBodies(
            [In] int nBodies,
            [In] ref uint bodyArray,
            [In][MarshalAs(UnmanagedType.IUnknown)] object piParentPart,
            [In] eXpExpOut eType);

        /// <summary>
        /// The value comes back through an out parameter, which holds a valid result only if no
        /// exception is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void GetPartAttDef(
            [Out] out uint pPartAttDef);

        [DispId(21)]
        IAnsUINTColl PartList
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Unlike the other export methods, this one returns its result as an ITrimmedSurface
        /// instead of only writing output.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITrimmedSurface ExportFaceAsBody(
            [In][MarshalAs(UnmanagedType.IUnknown)] object piFace,
            [In] eXpExpOut expType,
            [In] int unitType);

        /// <summary>
        /// Read-only; check it after an export call together with FailedBodies.
        /// </summary>
        [DispId(41)]
        int ErrorCode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
        }

        /// <summary>
        /// Get-only collection of body names as BSTRs; PartiallyImportedBodies and
        /// FaceByFaceImportedBodies below follow the same pattern.
        /// </summary>
        [DispId(42)]
        IAnsBSTRColl FailedBodies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(43)]
        int Healing
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            [param: In]
            set;
        }

        [DispId(44)]
        int Cleaning
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [param: In]
            set;
        }

        [DispId(45)]
        int GeomSimplification
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            [param: In]
            set;
        }

        [DispId(46)]
        ansCleanLevel CleanLevel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            [param: In]
            set;
        }

        [DispId(51)]
        int Frustrum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param: In]
            set;
        }

        [DispId(52)]
        IAnsBSTRColl PartiallyImportedBodies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(53)]
        IAnsBSTRColl FaceByFaceImportedBodies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(54)]
        int LargeModelSupportEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [param: In]
            set;
        }

        [DispId(55)]
        uint Version
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: In]
            set;
        }

        [DispId(56)]
        uint FeatureVersion
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [param: In]
            set;
        }

        [DispId(57)]
        int LineBodies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            [param: In]
            set;
        }

        [DispId(60)]
        int AutoHealing
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [param: In]
            set;
        }

        [DispId(61)]
        int TolerantStitch
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            [param: In]
            set;
        }

        /// <summary>
        /// Option values are plain doubles, so NaN or negative numbers pass the marshaler
        /// unchecked.
        /// </summary>
        [DispId(62)]
        double TolerantStitch_Tolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            [param: In]
            set;
        }

        [DispId(63)]
        int TolerantStitch_StopAfterError
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [param: In]
            set;
        }

        [DispId(64)]
        int GeomSimplification_DoCurves
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            [param: In]
            set;
        }

        [DispId(65)]
        int GeomSimplification_DoSurfaces
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            [param: In]
            set;
        }

        [DispId(66)]
        double GeomSimplification_Tolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            [param: In]
            set;
        }

        [DispId(67)]
        double GeomSimplification_MaxRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            [param: In]
            set;
        }

        [DispId(68)]
        int TightenGaps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            [param: In]
            set;
        }

        [DispId(69)]
        double TightenGaps_Tolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            [param: In]
            set;
        }

        [DispId(70)]
        int CheckLevel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            [param: In]
            set;
        }

        [DispId(71)]
        int BodyTypeChangeAllowed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            [param: In]
            set;
        }

        /// <summary>
        /// Same arguments as ExportPart plus an optional exportUnit whose compiled-in default is 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        void ExportPart2(
            [In][MarshalAs(UnmanagedType.IUnknown)] object piPart,
            [In] eXpExpOut eType,
            [In] double exportUnit = 1);

        /// <summary>
        /// Read-write enum property; the enum's underlying value is passed directly to the native
        /// call.
        /// </summary>
        [DispId(73)]
        eXpFileFormat FileFormat
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            [param: In]
            set;
        }

        [DispId(74)]
        int ExportAsNURBS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            [param: In]
            set;
        }
    }


    /// <summary>
    /// Vtable-only enumerator over IBCurve objects; calls bind by declaration order.
    /// </summary>
    [ComImport]
    [Guid("1a56f1ba-7ba4-4cfe-a63d-a1328cb73b40")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumBCurves
    {
        /// <summary>
        /// The signature returns void, so failing HRESULTs become exceptions while success codes
        /// are dropped, which leaves pcFetched as the only way to tell how many curves came back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next(
            [In] uint ulNum,
            [Out][MarshalAs(UnmanagedType.Interface)] out IBCurve piNext,
            [Out] out uint pcFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip(
            [In] uint ulNum);

        /// <summary>
        /// Resets this enumerator only; any enumerator made with Clone is a separate object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone(
            [Out][MarshalAs(UnmanagedType.Interface)] out IEnumBCurves pEnum);
    }
}
