/*
 * Declares the managed side of a native COM interface that builds a topology model. The creation
 * calls return uint ids for vertices, edges, faces, volumes, uses and frames, and the other calls
 * attach geometry, bounding boxes or tessellation to an id passed as topoId. The interface is
 * ComImport and IUnknown-based, so each call goes straight to the native vtable slot matching its
 * declaration position, and a failing HRESULT reaches the caller as an exception rather than a
 * return code. Points and vectors cross as idlDSGePoint3d and idlDSGeVector3d structs, box corners
 * as three-value arrays, parameter ranges as two-value arrays, and complex curves and surfaces as
 * evaluator or data-holder interfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    /// <summary>
    /// The GUID must equal the native interface's IID, because the runtime uses it in
    /// QueryInterface when a COM object is cast to this type; with a mismatch the cast throws
    /// InvalidCastException.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("8a7d00e0-d920-44a6-bf72-61b177ab3a8a")]
    public interface IAnsBRepCreatorCOM
    {
        /// <summary>
        /// Methods map to native slots purely by order after the three IUnknown methods, so
        /// inserting, removing or reordering any declaration here sends every later call to the
        /// wrong native function; the uint result is the native out-retval value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint CreateVertex();

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint CreateEdge();

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint CreateFace();

        /// <summary>
        /// Callers that omit massProperty pass -1.0, and C# compiles that default into each call
        /// site, so changing it here only affects callers once they are rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint CreateVolume([In] MelmedexBRepTypes.eABrTopoType vType, [In] double massProperty = -1.0);

        /// <summary>
        /// Each corner array is read natively as exactly three doubles, so min and max must each
        /// hold three values; the volume overload below takes the same layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBoundingBoxForEdge([In] uint topoId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBoundingBoxForVolume([In] uint topoId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        /// <summary>
        /// The point struct is passed by reference to avoid a copy, and [In] stops any native
        /// change from being copied back into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreatePoint([In] uint topoId, [In] ref idldsgelib.idlDSGePoint3d location);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateNoGeometryCurve([In] uint topoId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateLine([In] uint topoId, [In] ref idldsgelib.idlDSGePoint3d start, [In] ref idldsgelib.idlDSGePoint3d end);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateCircle([In] uint topoId, [In] ref idldsgelib.idlDSGePoint3d center, [In] ref idldsgelib.idlDSGeVector3d zDirection, double radius, [In] ref idldsgelib.idlDSGePoint3d startPoint, [In] ref idldsgelib.idlDSGePoint3d endPoint, [In] int orientation);

        /// <summary>
        /// IAnsNurbsCurveData has only setters, so the caller fills the curve description through
        /// it and hands it over here as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateNurbsCurve([In] uint topoId, [In, MarshalAs(UnmanagedType.Interface)] IAnsNurbsCurveData curveData, [In] int orientation);
        
        /// <summary>
        /// This and CreateCalculatedCurve take identical arguments, so choosing between them only
        /// changes which native routine handles the evaluator over sMin to sMax.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateNurbsCurveByFitting([In] uint topoId, [In] double sMin, [In] double sMax, [In, MarshalAs(UnmanagedType.Interface)] IABrEvaluator cadCurve, [In] int orientation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateCalculatedCurve([In] uint topoId, [In] double sMin, [In] double sMax, [In, MarshalAs(UnmanagedType.Interface)] IABrEvaluator cadCurve, [In] int orientation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateNoGeometrySurface([In] uint topoId);
        
        /// <summary>
        /// Every analytic surface call ends with the same two three-value box corners, and each
        /// WithXDirection variant only adds an xDirection vector before the remaining arguments.
        /// The variants are separate methods with separate vtable slots, not overloads of one
        /// native function.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreatePlane([In] uint topoId, [In] ref idldsgelib.idlDSGePoint3d origin, [In] ref idldsgelib.idlDSGeVector3d normal, [In] int orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreatePlaneWithXDirection([In] uint topoId, [In] ref idldsgelib.idlDSGePoint3d origin, [In] ref idldsgelib.idlDSGeVector3d normal, [In] ref idldsgelib.idlDSGeVector3d xDirection, [In] int orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateCylinder([In] uint topoId, [In] ref idldsgelib.idlDSGePoint3d origin, [In] ref idldsgelib.idlDSGeVector3d axis, [In] double radius, [In] int orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateCylinderWithXDirection([In] uint topoId, [In] ref idldsgelib.idlDSGePoint3d origin, [In] ref idldsgelib.idlDSGeVector3d axis, [In] ref idldsgelib.idlDSGeVector3d xDirection, [In] double radius, [In] int orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        /// <summary>
        /// The cone's half angle arrives as a sine and cosine pair rather than one angle, so both
        /// values are passed separately and neither is derived from the other here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateCone([In] uint topoId, [In] ref idldsgelib.idlDSGePoint3d origin, [In] ref idldsgelib.idlDSGeVector3d axis, [In] double radius, [In] double halfSine, [In] double halfCosine, [In] int orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateConeWithXDirection([In] uint topoId, [In] ref idldsgelib.idlDSGePoint3d origin, [In] ref idldsgelib.idlDSGeVector3d axis, [In] ref idldsgelib.idlDSGeVector3d xDirection, [In] double radius, [In] double halfSine, [In] double halfCosine, [In] int orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateSphere([In] uint topoId, [In] ref idldsgelib.idlDSGePoint3d origin, [In] double radius, [In] int orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateSphereWithXDirection([In] uint topoId, [In] ref idldsgelib.idlDSGePoint3d origin, [In] ref idldsgelib.idlDSGeVector3d xDirection, [In] ref idldsgelib.idlDSGeVector3d zDirection, [In] double radius, [In] int orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateTorus([In] uint topoId, [In] ref idldsgelib.idlDSGePoint3d origin, [In] ref idldsgelib.idlDSGeVector3d axis, [In] double majorRadius, [In] double minorRadius, [In] int orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateTorusWithXDirection([In] uint topoId, [In] ref idldsgelib.idlDSGePoint3d origin, [In] ref idldsgelib.idlDSGeVector3d xDirection, [In] ref idldsgelib.idlDSGeVector3d zDirection, [In] double majorRadius, [In] double minorRadius, [In] int orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        /// <summary>
        /// The trimmed and untrimmed calls share one signature, carrying both an evaluator and a
        /// surface-data object. sMinMax and tMinMax must each hold two values, and the box corners
        /// three each.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateUntrimmedNurbsSurface([In] uint topoId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] tMinMax, [In, MarshalAs(UnmanagedType.Interface)] IABrEvaluator cadSurface, [In, MarshalAs(UnmanagedType.Interface)] IAnsNurbsSurfaceData surfaceData, [In] int orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateTrimmedNurbsSurface([In] uint topoId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] tMinMax, [In, MarshalAs(UnmanagedType.Interface)] IABrEvaluator cadSurface, [In, MarshalAs(UnmanagedType.Interface)] IAnsNurbsSurfaceData surfaceData, [In] int orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateCalculatedSurface([In] uint topoId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] tMinMax, [In, MarshalAs(UnmanagedType.Interface)] IABrEvaluator cadSurface, [In] int orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boundingBoxMax);

        /// <summary>
        /// SizeParamIndex counts parameters from zero, so numIndices sets how many indexList
        /// entries are marshalled and numPoints does the same for vertexList. For example,
        /// numIndices 5 marshals five indices. Native code receives the counts separately, so each
        /// must match its array's length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTesselationForEdge([In] uint topoId, [In] uint numIndices, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] uint[] indexList, [In] uint numPoints, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] idldsgelib.idlDSGePoint3d[] vertexList);

        /// <summary>
        /// numPoints sizes both vertexList and normalList, so there must be exactly one normal per
        /// vertex. For example, two facets over four points means numFacets 2 with two
        /// AnsFacetIndex entries, and numPoints 4 with four vertices and four normals.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTesselationForFace([In] uint topoId, [In] uint numFacets, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] MelmedexBRepTypes.AnsFacetIndex[] indexList, [In] uint numPoints, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] idldsgelib.idlDSGePoint3d[] vertexList, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] idldsgelib.idlDSGeVector3d[] normalList);

        /// <summary>
        /// The edge alignment calls take their parameter range as two scalars, while the face
        /// alignment calls below take two-value arrays for s and t. IABrEvaluator is fully
        /// qualified here but is the same type used by the other methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeSureEdgeAlignsWithCircle([In] uint topoId, double sMin, double sMax, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator cadCurve);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeSureEdgeAlignsWithNurbsCurve([In] uint topoId, double sMin, double sMax, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator cadCurve);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeSureFaceAlignsWithPlane([In] uint topoId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] tMinMax, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator cadSurface);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeSureFaceAlignsWithCylinder([In] uint topoId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] tMinMax, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator cadSurface);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeSureFaceAlignsWithCone([In] uint topoId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] tMinMax, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator cadSurface);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeSureFaceAlignsWithSphere([In] uint topoId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] tMinMax, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator cadSurface);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeSureFaceAlignsWithTorus([In] uint topoId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] tMinMax, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator cadSurface);

        /// <summary>
        /// Returns a new uint id linking parentId to childId. frameId has the same uint type that
        /// CreateTopoFrame returns, and eClass selects the kind of use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint CreateTopoUse([In] uint parentId, [In] uint childId, [In] uint frameId, [In] int orientation, [In] MelmedexBRepTypes.eABrUseClass eClass);

        /// <summary>
        /// Returns a frame id under parentId, in the uint form that CreateTopoUse accepts as
        /// frameId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint CreateTopoFrame([In] uint parentId, [In] MelmedexBRepTypes.eABrFrameClass eClass);
    }
}
