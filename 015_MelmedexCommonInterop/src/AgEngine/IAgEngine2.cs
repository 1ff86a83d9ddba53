/*
 * Declares a COM interface through which managed code drives a native geometry engine. It covers
 * creating primitives, reading surface parameters, running booleans, slices and imprints,
 * attaching and reading attributes on topology, and managing engine-side caches. Most entities
 * cross the boundary as uint handles. Variable-length results come back as a count in a ref int
 * plus an IntPtr to native memory holding that many entries. Vectors are declared as three-element
 * double arrays and labels as 1024-element signed byte buffers, and some calls come in pairs that
 * share engine state, such as starting and ending label caching.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AgEngine
{
    /// <summary>
    /// Because the interface derives from IUnknown only, calls bind by vtable slot, so members must
    /// keep this exact order and signature: inserting, removing or reordering one shifts every
    /// later slot. With PreserveSig unset, the runtime checks each HRESULT and throws on failure,
    /// so out values are meaningful only after a normal return.
    /// </summary>
    [Guid("037c2ce2-5efa-4c5d-82a1-aebb9b525abc")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAgEngine2
    {
        /// <summary>
        /// The array is passed as a pointer to its first element and is declared as three doubles;
        /// the new point's handle comes back in pt.
        /// </summary>
        void createPoint2([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] xyz, out uint pt);
        /// <summary>
        /// The file name is marshaled as a BSTR that the marshaler allocates and frees; pList is a
        /// raw pointer the caller prepares for nParts entries.
        /// </summary>
        void writeAnfFile([In, MarshalAs(UnmanagedType.BStr)] string filename, [In] int nParts, [In] IntPtr pList, [In] int entityCode);
        void getAngleUnitFactor(out double angle);
        /// <summary>
        /// Passing flabel by ref gives native code the address of a single sbyte; prList, vList and
        /// N are unmanaged pointers the caller must fill before the call.
        /// </summary>
        void OldSkin([In] ref sbyte flabel, [In] int nProf, [In] IntPtr prList, [In] IntPtr vList, [In] IntPtr N, [In] int walled, [In] double thIn, [In] double thOut, [In] int newCapLabel, out uint pBody);
        void isEdgeSmooth([In] uint edge, [In] double minAngleDegree, out int isSmooth);
        void extendFaceToPoint([In] uint face, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point, out uint body);
        /// <summary>
        /// n is ref so the engine can report how many entries eList holds; with n = 4 after the
        /// call, four entries are read starting at eList, for example with Marshal.Copy.
        /// </summary>
        void getSolidRegionEdgeList([In] uint region, [In] int outerOnly, [In, Out] ref int n, out IntPtr eList);
        /// <summary>
        /// Uses the same count-and-pointer pattern as the edge list, with vertices returned through
        /// vList.
        /// </summary>
        void getSolidRegionVertexList([In] uint region, [In] int outerOnly, [In, Out] ref int n, out IntPtr vList);
        void orderBodiesForSize([In] int nBody, [In] IntPtr bListIn, out IntPtr bListOut);
        /// <summary>
        /// ref uint hands native code the address of one uint, so a list of n_SmallFaces handles is
        /// passed as a reference to the first element of such an array.
        /// </summary>
        void removeSmallFaceByPSB([In] uint body, [In] int n_SmallFaces, [In] ref uint smallFaces, out IntPtr status);
        void UpgradeGenericAttributes();
        void UpgradeGenericAttribute([In] uint topo);
        /// <summary>
        /// The default of 0 for attachAttr is filled in by the C# compiler at each call site;
        /// native code always receives an explicit int.
        /// </summary>
        void isJointAttributeAttached([In] uint topo, [In, Out] ref int isAttriThere, [In] int attachAttr = 0);
        void GetAllEdgesHavingJointAttribute([In, Out] ref int nEdges, out IntPtr edgeList);
        void ClearJointAttribute([In] uint entity);
        /// <summary>
        /// Paired with endBodyLabelCaching, which follows it to close the caching window this call
        /// opens.
        /// </summary>
        void startBodyLabelCaching();
        void endBodyLabelCaching();
        /// <summary>
        /// Two independent result lists come back, each with its own count: resultBodies with
        /// n_resultBodies and unModifiedTargets with numUnmodifiedTargets. The sliceType default is
        /// applied at compile time, like attachAttr.
        /// </summary>
        void Slice(ref sbyte fid, [In] int nTarget, [In] ref uint targetBodies, [In] int nTool, [In] ref uint toolBodies, [In, Out] ref int n_resultBodies, out IntPtr resultBodies, [In, Out] ref int numUnmodifiedTargets, out IntPtr unModifiedTargets, [In] agmTypes.ansSliceType sliceType = agmTypes.ansSliceType.ANS_SLICE_BY_PLANE);
        /// <summary>
        /// The label buffer is declared as exactly 1024 signed bytes; the matching bodies come back
        /// as nBodies entries at bodyList.
        /// </summary>
        void getDerivedBodiesWithGivenLabelFromMemoryPartition([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] label, [In, Out] ref int nBodies, out IntPtr bodyList);
        /// <summary>
        /// Takes the same 1024-byte label layout as the lookup above.
        /// </summary>
        void clearDerivedBodiesWithGivenLabelFromMemoryPartition([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] label);
        void createRectangularSheetWL([In] double width, [In] double length, [In, Out] ref uint body);
        void getBodiesWithGivenFeatureIDFromMemoryPartition([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] label, [In, Out] ref int nBodies, out IntPtr bodyList);
        void clearBodiesWithGivenFeatureIDFromMemoryPartition([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] label);
        void attachFaultyBodyAttr([In] uint topo);
        void hasBodyFaultyBodyAttr([In] uint topo, [In, Out] ref int isAttriThere);
        /// <summary>
        /// perpendicularVector is In/Out, so the engine's result is copied back into the caller's
        /// three-element array.
        /// </summary>
        void returnPerpendicularVector([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] givenVector, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] perpendicularVector);
        /// <summary>
        /// location and axis are caller-allocated three-element arrays that the engine fills;
        /// radius and halfAngle return through ref.
        /// </summary>
        void iGetConicalSurfaceDetails([In] uint surf, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location, [In, Out] ref double radius, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis, [In, Out] ref double halfAngle);
        void getSessionGeneralTopologStatus([In, Out] ref int status);
        void setSessionGeneralTopologStatus([In] int status);
        void attachDS2PSBodyConversionOptionsAttribute([In] uint topo, [In] int val);
        void getDS2PSBodyConversionOptionsFromAttribute([In] uint topo, [In, Out] ref int val);
        void mergeFaceClusterUsingPSCover([In] int nFaces, [In] IntPtr faceList, out uint mergedFace);
        void SMPFaceting([In] int nBodies, [In] int nFaces, [In] int nEdges, [In] ref int nFacesPerBody, [In] ref int nEdgesPerBody, [In] ref uint bodyGPs, [In] ref uint faceGPs, [In] ref uint edgeGPs, [In] IntPtr fList, [In] IntPtr eList, out int facetError);
        void getToroidalSurfaceDetails([In] uint surf, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location, [In, Out] ref double majorradius, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis, [In, Out] ref double minorRadius);
        void getSweptSurfaceDetails([In] uint surf, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location, [In, Out] ref double radius, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis);
        void getSpunSurfaceDetails([In] uint surf, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location, [In, Out] ref double radius, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis);
        /// <summary>
        /// With HRESULT checking, the returned string maps to a trailing native BSTR out parameter
        /// that the marshaler converts to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string MemoryPartitionStatistics();
        void createBox([In] double sizeX, [In] double sizeY, [In] double sizeZ, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] xAxis, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] yAxis, out uint boxGp);
        /// <summary>
        /// EditorBrowsable Never only hides the method from IntelliSense; it stays callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void FindUntrackedPSBodies([In] int numAnsBodies, [In] IntPtr ansBodyGPs, [In] int numPSBodiesForDSLite, [In] IntPtr PSBodiesForDSLite, [In, Out] ref int numLeakedBodies, [In, Out] IntPtr leakedBodies);
        /// <summary>
        /// leakedBodies is passed by value as an IntPtr, so any results land in caller-supplied
        /// memory, with numLeakedBodies carrying the count in and out.
        /// </summary>
        void getSphericalSurfaceDetails([In] uint surf, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] center, [In, Out] ref double pRadius);
        void attachDS2PSBodyExportMethodAttribute([In] uint body, [In] agmTypes.BodyExportMethods exportMethod);
        /// <summary>
        /// bodyConversionType selects which conversion the stored method is read for; the value set
        /// by attachDS2PSBodyExportMethodAttribute returns through pExportMethod.
        /// </summary>
        void getBodyExportMethodFromAttribute([In] uint body, [In] agmTypes.ansConversionType bodyConversionType, [In, Out] ref agmTypes.BodyExportMethods pExportMethod);
        /// <summary>
        /// Body is passed by ref so the engine can write the created body's handle; originalTopol
        /// is the first of nOriginalTopol handles.
        /// </summary>
        void createBodyFromRegion(uint region, ref uint Body, [In] int nOriginalTopol, [In, Out] ref uint originalTopol, out IntPtr productTopol);
        void makeRegionsVoid([In] int nSolidRegions, [In, Out] ref uint solidRegions);
        void sliceOffFacesAfterST([In] uint targetOwnerBody, [In] int nTargetGroup, [In] ref uint targetGroups, [In] int nTools, [In] ref uint tools, [In, Out] ref int nProductBody, out IntPtr productBody);
        /// <summary>
        /// targetbody is In/Out, so the handle the caller passes may be replaced; extra bodies come
        /// back as nMore entries at bodies.
        /// </summary>
        void boolOpGeneral([In] ansBoolCode bc, [In, Out] ref uint targetbody, [In] int nTool, [In] IntPtr toolbody, [In, Out] ref int nMore, out IntPtr bodies);
        void attachConnectedEntityTrackingAttribute([In] uint topo, [In] uint val);
        void getConnectedEntityTrackingGPFromAttribute([In] uint topo, [In, Out] ref uint val);
        /// <summary>
        /// The three persistence maps cross as COM interface pointers. Four separate output lists
        /// return, each paired with its own ref count.
        /// </summary>
        void doMatchedBooleanForMatchingTopologies([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] fId, [In] int numEntities, [In] ref uint specialClusterArray, [In] double userTol, [In] int doMatchedBoolean, [In, MarshalAs(UnmanagedType.Interface)] agmGeomObjects.IAGMGE_PersistenceMap persistenceMapForBody, [In, MarshalAs(UnmanagedType.Interface)] agmGeomObjects.IAGMGE_PersistenceMap persistenceMapForFace, [In, MarshalAs(UnmanagedType.Interface)] agmGeomObjects.IAGMGE_PersistenceMap persistenceMapForEdge, [In, Out] ref int numConnectedFaces, out IntPtr connectedFaces, [In, Out] ref int numNewGroups, out IntPtr newGroups, [In, Out] ref int trackingSize, out IntPtr trackingVector, [In, Out] ref int nProbGeoms, out IntPtr probGeoms);
        [EditorBrowsable(EditorBrowsableState.Never)]
        void generalizedBooleanWithInstance([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] fId, [In] int nInstances, [In] int numBodiesWAuto, [In] IntPtr inBodiesWAuto, [In] int numBodiesWImprint, [In] IntPtr inBodiesWImprint, [In] IntPtr transfMatrices, [In] agmTypes.ansSTMethod stMethod, [In] int optimized, [In] int bKeepDanglingFaces, [In, Out] ref int iError, [In, Out] ref int nBodiesOut, [In] IntPtr[] outBodies);
        /// <summary>
        /// All four buffers have fixed declared sizes: a 1024-byte label and six-element arrays for
        /// bounds, thicknesses and boundary types.
        /// </summary>
        void createIcepakEnclosureBody([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] fId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] double[] boundCoord, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] double[] thickness, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] agmTypes.ansIceBoundaryType[] boundaryType, out uint newBody);
        void SetToleranceFactor([In] double dist);
        void ConvertToNURBS([In] uint body);
        /// <summary>
        /// Both arrays are Out only, so the caller allocates three doubles each and the engine
        /// writes them without reading prior contents.
        /// </summary>
        void getEdgePointAndTangentAtParam([In] uint edge, [In] double param, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] tangent);
        /// <summary>
        /// The uint result maps to a trailing native out parameter; failure surfaces as an
        /// exception, not as a sentinel handle.
        /// </summary>
        uint CreateEllipse([In] double largeRadius, [In] double smallRadius, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] center, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] normal, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] majorAxis);
        uint CreateWireEllipse([In] double largeRadius, [In] double smallRadius, [In] double startAngle, [In] double endAngle, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] center, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] normal, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] majorAxis);
        void GetAllEntitiesHavingConnectAttribute([In] uint body, [In] agmTypes.ansTopoType tType, [In, Out] ref int nEntities, out IntPtr entities);
        void RemoveConnectAttribute([In] uint entity);
        void getTrackingValuesFromConnectAttribute([In] uint topo, [In, Out] ref int nEntities, out IntPtr entities);
        void getFaceImprintOnFace([In] ref sbyte flabel, [In] int numToolFaces, [In] ref uint toolFaces, [In] int numTargetFaces, [In] ref uint targetFaces, [In, Out] ref int numImprintedEdges, out IntPtr imprintedEdges);
        void isInterfereTopoClash(ref uint targetFaces, ref uint tollFaces, ref int interfereClash);
        void createInclinedRectangle([In] IntPtr bodyList, [In] int numBodies, [In, Out] ref uint solidGrille);
        void getFaceEdgesOrdered([In] uint face, [In, Out] ref int nEdges, out IntPtr edges);
        void orientGrilleWithOpening([In] uint grilleBody, [In] uint openingBody);
        void RemoveHolesFromGrilleSheet([In] int isPreview, [In] ref sbyte flabel, [In, Out] ref uint grilleBody);
        void MigrateFaceThickAttribute([In] uint entity, [In] double aveThick);
        void LabelWeldBodyEdges([In] ref sbyte flabel, [In] uint weldBody, [In] uint profileBody);
        void pointContainmentInBody([In] uint body, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] coord, out int coincide);
        void IsExclusionExist([In, Out] ref int exclusion);
        void ClearExclusion([In, Out] ref int exclusionCleared);
        void GetCurveType([In] uint edge, out agmTypes.ansEdgeType type);
        void GetTargetEdgesFromBodyCopy([In] int nEdges, [In] IntPtr eList, [In, Out] ref int nCopyEdges, out IntPtr copyEdges);
        /// <summary>
        /// Besides nWeldBodies, a separate weldBodiesCount is returned, and profileCopies is a
        /// second pointer with no count of its own.
        /// </summary>
        void CreateProjectionBasedWeld([In] ref sbyte flabel, [In] int versionNumber, [In] int nEdges, [In] IntPtr inputEdges, [In] int nFaces, [In] IntPtr targetFaces, [In, Out] ref int nWeldBodies, out IntPtr weldBodies, out IntPtr profileCopies, out int weldBodiesCount);
        void getNumEdgeFins([In] uint edge, out int numFins);
        void GetAnsSurfaceGeomType([In] uint face, out agmTypes.ansSurfaceType surfType);
        void SwitchEdgeOrientation([In] int numEdge, [In] ref uint lstEdge);
        void GetSurfaceOffsetDist([In] uint entity, out double offsetDist);
        void SetSTAutoMatch([In] int autoMatch);
        /// <summary>
        /// The count of found edges returns in nExactEdges, while result is a separate out status.
        /// </summary>
        void ExtractEdgesUsingProjection([In] ref sbyte flabel, [In] int nEdges, [In] IntPtr inputEdges, [In] int nFaces, [In] IntPtr targetFaces, [In, Out] ref int nExactEdges, out IntPtr exactEdges, out int result);
        /// <summary>
        /// Paired with the caching calls above; it fills the body label cache that
        /// startBodyLabelCaching enables.
        /// </summary>
        void populateBodyLabelCache();
        void GetGroupType([In] uint group, out agmTypes.ansTopoType eTopoType);
        /// <summary>
        /// Enum out parameters marshal as their underlying integer value.
        /// </summary>
        void ClassifyFace([In] uint face, out agmTypes.ansFaceClassification eFaceClassification);
    }
}
