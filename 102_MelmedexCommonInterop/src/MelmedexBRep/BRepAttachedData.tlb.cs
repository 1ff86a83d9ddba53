#pragma warning disable 1591

namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IABrEvaluatorAdaptor Interface
    /// </summary>
    [GuidAttribute("5657E040-3A75-488B-8B34-F525F5FD6DEF")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrEvaluatorAdaptor : Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator
    {
        
        /// <summary>
        /// Position Interface Method
        /// </summary>
        /// <param name="st">st Method Parameter</param>
        /// <param name="dPnt">dPnt Method Parameter</param>
        [DispIdAttribute(1)]
        void Position([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=2)] double[] st, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dPnt);
        
        /// <summary>
        /// Normal Interface Method
        /// </summary>
        /// <param name="st">st Method Parameter</param>
        /// <param name="dNormal">dNormal Method Parameter</param>
        [DispIdAttribute(2)]
        void Normal([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=2)] double[] st, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dNormal);
        
        /// <summary>
        /// Project Interface Method
        /// </summary>
        /// <param name="dPnt">dPnt Method Parameter</param>
        /// <param name="st">st Method Parameter</param>
        /// <param name="dSurfPnt">dSurfPnt Method Parameter</param>
        [DispIdAttribute(3)]
        void Project([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dPnt, [InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=2)] double[] st, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dSurfPnt);
        
        /// <summary>
        /// Length Interface Method
        /// </summary>
        /// <param name="s1">s1 Method Parameter</param>
        /// <param name="s2">s2 Method Parameter</param>
        /// <param name="dLen">dLen Method Parameter</param>
        [DispIdAttribute(4)]
        void Length([InAttribute()] double s1, [InAttribute()] double s2, out double dLen);
        
        /// <summary>
        /// Range Interface Method
        /// </summary>
        /// <param name="dBoxMin">dBoxMin Method Parameter</param>
        /// <param name="dBoxMax">dBoxMax Method Parameter</param>
        [DispIdAttribute(6)]
        void Range([OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dBoxMin, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dBoxMax);
        
        /// <summary>
        /// Tessellation Interface Method
        /// </summary>
        /// <param name="piIndexArraySize">piIndexArraySize Method Parameter</param>
        /// <param name="piIndexArray">piIndexArray Method Parameter</param>
        /// <param name="piPointsSize">piPointsSize Method Parameter</param>
        /// <param name="pdPoints">pdPoints Method Parameter</param>
        /// <param name="pdNormals">pdNormals Method Parameter</param>
        [DispIdAttribute(7)]
        void Tessellation(out int piIndexArraySize, out System.IntPtr piIndexArray, out int piPointsSize, out System.IntPtr pdPoints, out System.IntPtr pdNormals);
        
        /// <summary>
        /// MassProp Interface Method
        /// </summary>
        /// <param name="dVol">dVol Method Parameter</param>
        [DispIdAttribute(8)]
        void MassProp(out double dVol);
        
        /// <summary>
        /// SetDataPtr Interface Method
        /// </summary>
        /// <param name="dataPtr">dataPtr Method Parameter</param>
        [DispIdAttribute(1001)]
        void SetDataPtr([InAttribute()] ref int dataPtr);
        
        /// <summary>
        /// SetPositionFuncPtr Interface Method
        /// </summary>
        /// <param name="funcPtr">funcPtr Method Parameter</param>
        [DispIdAttribute(1002)]
        void SetPositionFuncPtr([InAttribute()] ref int funcPtr);
        
        /// <summary>
        /// SetNormalFuncPtr Interface Method
        /// </summary>
        /// <param name="funcPtr">funcPtr Method Parameter</param>
        [DispIdAttribute(1003)]
        void SetNormalFuncPtr([InAttribute()] ref int funcPtr);
        
        /// <summary>
        /// SetProjectFuncPtr Interface Method
        /// </summary>
        /// <param name="funcPtr">funcPtr Method Parameter</param>
        [DispIdAttribute(1004)]
        void SetProjectFuncPtr([InAttribute()] ref int funcPtr);
        
        /// <summary>
        /// SetLengthFuncPtr Interface Method
        /// </summary>
        /// <param name="funcPtr">funcPtr Method Parameter</param>
        [DispIdAttribute(1005)]
        void SetLengthFuncPtr([InAttribute()] ref int funcPtr);
        
        /// <summary>
        /// SetRangeFuncPtr Interface Method
        /// </summary>
        /// <param name="funcPtr">funcPtr Method Parameter</param>
        [DispIdAttribute(1006)]
        void SetRangeFuncPtr([InAttribute()] ref int funcPtr);
        
        /// <summary>
        /// SetTessellationFuncPtr Interface Method
        /// </summary>
        /// <param name="funcPtr">funcPtr Method Parameter</param>
        [DispIdAttribute(1007)]
        void SetTessellationFuncPtr([InAttribute()] ref int funcPtr);
        
        /// <summary>
        /// SetMassPropFuncPtr Interface Method
        /// </summary>
        /// <param name="funcPtr">funcPtr Method Parameter</param>
        [DispIdAttribute(1008)]
        void SetMassPropFuncPtr([InAttribute()] ref int funcPtr);
    }

    /// <summary>
    /// IABrExternalGeometryEvaluator Interface
    /// </summary>
    [GuidAttribute("DBBE9187-EC28-4969-97F7-09B41FA733BB")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrExternalGeometryEvaluator : Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator
    {
        
        /// <summary>
        /// Position Interface Method
        /// </summary>
        /// <param name="st">st Method Parameter</param>
        /// <param name="dPnt">dPnt Method Parameter</param>
        [DispIdAttribute(1)]
        void Position([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=2)] double[] st, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dPnt);
        
        /// <summary>
        /// Normal Interface Method
        /// </summary>
        /// <param name="st">st Method Parameter</param>
        /// <param name="dNormal">dNormal Method Parameter</param>
        [DispIdAttribute(2)]
        void Normal([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=2)] double[] st, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dNormal);
        
        /// <summary>
        /// Project Interface Method
        /// </summary>
        /// <param name="dPnt">dPnt Method Parameter</param>
        /// <param name="st">st Method Parameter</param>
        /// <param name="dSurfPnt">dSurfPnt Method Parameter</param>
        [DispIdAttribute(3)]
        void Project([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dPnt, [InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=2)] double[] st, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dSurfPnt);
        
        /// <summary>
        /// Length Interface Method
        /// </summary>
        /// <param name="s1">s1 Method Parameter</param>
        /// <param name="s2">s2 Method Parameter</param>
        /// <param name="dLen">dLen Method Parameter</param>
        [DispIdAttribute(4)]
        void Length([InAttribute()] double s1, [InAttribute()] double s2, out double dLen);
        
        /// <summary>
        /// Range Interface Method
        /// </summary>
        /// <param name="dBoxMin">dBoxMin Method Parameter</param>
        /// <param name="dBoxMax">dBoxMax Method Parameter</param>
        [DispIdAttribute(6)]
        void Range([OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dBoxMin, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dBoxMax);
        
        /// <summary>
        /// Tessellation Interface Method
        /// </summary>
        /// <param name="piIndexArraySize">piIndexArraySize Method Parameter</param>
        /// <param name="piIndexArray">piIndexArray Method Parameter</param>
        /// <param name="piPointsSize">piPointsSize Method Parameter</param>
        /// <param name="pdPoints">pdPoints Method Parameter</param>
        /// <param name="pdNormals">pdNormals Method Parameter</param>
        [DispIdAttribute(7)]
        void Tessellation(out int piIndexArraySize, out System.IntPtr piIndexArray, out int piPointsSize, out System.IntPtr pdPoints, out System.IntPtr pdNormals);
        
        /// <summary>
        /// MassProp Interface Method
        /// </summary>
        /// <param name="dVol">dVol Method Parameter</param>
        [DispIdAttribute(8)]
        void MassProp(out double dVol);
        
        /// <summary>
        /// GetDerivatives Interface Method
        /// </summary>
        /// <param name="param">param Method Parameter</param>
        /// <param name="point">point Method Parameter</param>
        /// <param name="firstDirU">firstDirU Method Parameter</param>
        /// <param name="secondDirU">secondDirU Method Parameter</param>
        /// <param name="firstDirV">firstDirV Method Parameter</param>
        /// <param name="secondDirV">secondDirV Method Parameter</param>
        /// <param name="firstDirUSecondDirV">firstDirUSecondDirV Method Parameter</param>
        [DispIdAttribute(101)]
        void GetDerivatives([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=2)] double[] param, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] point, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] firstDirU, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] secondDirU, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] firstDirV, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] secondDirV, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] firstDirUSecondDirV);
        
        /// <summary>
        /// GetCurvature Interface Method
        /// </summary>
        /// <param name="param">param Method Parameter</param>
        /// <param name="curvature">curvature Method Parameter</param>
        /// <param name="curvatureDir">curvatureDir Method Parameter</param>
        /// <param name="twist">twist Method Parameter</param>
        /// <param name="twistDir">twistDir Method Parameter</param>
        [DispIdAttribute(102)]
        void GetCurvature([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=2)] double[] param, out double curvature, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] curvatureDir, out double twist, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] twistDir);
        
        /// <summary>
        /// CalLengthOfIsolineBetweenTwoParms Interface Method
        /// </summary>
        /// <param name="direction">direction Method Parameter</param>
        /// <param name="parm1in">parm1in Method Parameter</param>
        /// <param name="parm2in">parm2in Method Parameter</param>
        /// <param name="parmconst">parmconst Method Parameter</param>
        /// <param name="length">length Method Parameter</param>
        [DispIdAttribute(103)]
        void CalLengthOfIsolineBetweenTwoParms([InAttribute()] int direction, [InAttribute()] double parm1in, [InAttribute()] double parm2in, [InAttribute()] double parmconst, out double length);
        
        /// <summary>
        /// ScaleGeometry Interface Method
        /// </summary>
        /// <param name="scale">scale Method Parameter</param>
        [DispIdAttribute(104)]
        void ScaleGeometry([InAttribute()] double scale);
        
        /// <summary>
        /// GetGeomBoundingBox Interface Method
        /// </summary>
        /// <param name="param">param Method Parameter</param>
        /// <param name="bBox">bBox Method Parameter</param>
        [DispIdAttribute(105)]
        void GetGeomBoundingBox([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=4)] double[] param, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=6)] double[] bBox);
        
        /// <summary>
        /// GetTangentBiNormal Interface Method
        /// </summary>
        /// <param name="param">param Method Parameter</param>
        /// <param name="tang">tang Method Parameter</param>
        /// <param name="biNorm">biNorm Method Parameter</param>
        [DispIdAttribute(106)]
        void GetTangentBiNormal([InAttribute()] double param, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] tang, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] biNorm);
        
        /// <summary>
        /// ProjectOnGeom Interface Method
        /// </summary>
        /// <param name="dPnt">dPnt Method Parameter</param>
        /// <param name="st">st Method Parameter</param>
        /// <param name="dSurfPnt">dSurfPnt Method Parameter</param>
        [DispIdAttribute(107)]
        void ProjectOnGeom([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dPnt, [InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=2)] double[] st, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] dSurfPnt);

        /// <summary>
        /// GetDeepCopy Interface Method
        /// </summary>
        /// <param name="copyEvaluator">copyEvaluator Method Parameter</param>
        /// <param name="copyProvider">copyProvider Method Parameter</param>
        [DispIdAttribute(108)]
        void GetDeepCopy([MarshalAsAttribute(UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrExternalGeometryEvaluator copyEvaluator, [InAttribute()] [OptionalAttribute()] [DefaultParameterValueAttribute(1)] int copyProvider);
        
        /// <summary>
        /// GetTopoTag Interface Method
        /// </summary>
        /// <param name="topoTag">topoTag Method Parameter</param>
        [DispIdAttribute(109)]
        void GetTopoTag(out uint topoTag);
        
        /// <summary>
        /// Initialize Interface Method
        /// </summary>
        /// <param name="topoId">topoId Method Parameter</param>
        [DispIdAttribute(110)]
        void Initialize([InAttribute()] uint topoId);
        
        /// <summary>
        /// GetAnaGeomBRepCreatData Interface Method
        /// </summary>
        /// <param name="eType">eType Method Parameter</param>
        /// <param name="iSizeIntArray">iSizeIntArray Method Parameter</param>
        /// <param name="iArray">iArray Method Parameter</param>
        /// <param name="iSizeDblArray">iSizeDblArray Method Parameter</param>
        /// <param name="dArray">dArray Method Parameter</param>
        [DispIdAttribute(111)]
        void GetAnaGeomBRepCreatData([InAttribute()] [OutAttribute()] ref Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType eType, [InAttribute()] [OutAttribute()] ref int iSizeIntArray, [InAttribute()] ref System.IntPtr iArray, [InAttribute()] [OutAttribute()] ref int iSizeDblArray, [InAttribute()] ref System.IntPtr dArray);
        
        /// <summary>
        /// GetNurbsSurfaceData Interface Method
        /// </summary>
        /// <param name="iSizeIntArray">iSizeIntArray Method Parameter</param>
        /// <param name="iArray">iArray Method Parameter</param>
        /// <param name="iSizeDblArray">iSizeDblArray Method Parameter</param>
        /// <param name="dArray">dArray Method Parameter</param>
        [DispIdAttribute(112)]
        void GetNurbsSurfaceData([InAttribute()] [OutAttribute()] ref int iSizeIntArray, [InAttribute()] ref System.IntPtr iArray, [InAttribute()] [OutAttribute()] ref int iSizeDblArray, [InAttribute()] ref System.IntPtr dArray);
        
        /// <summary>
        /// GetNurbsCurveData Interface Method
        /// </summary>
        /// <param name="iSizeIntArray">iSizeIntArray Method Parameter</param>
        /// <param name="iArray">iArray Method Parameter</param>
        /// <param name="iSizeDblArray">iSizeDblArray Method Parameter</param>
        /// <param name="dArray">dArray Method Parameter</param>
        [DispIdAttribute(113)]
        void GetNurbsCurveData([InAttribute()] [OutAttribute()] ref int iSizeIntArray, [InAttribute()] ref System.IntPtr iArray, [InAttribute()] [OutAttribute()] ref int iSizeDblArray, [InAttribute()] ref System.IntPtr dArray);
        
        /// <summary>
        /// GetGenericFaceData Interface Method
        /// </summary>
        /// <param name="iSizeIntArray">iSizeIntArray Method Parameter</param>
        /// <param name="iArray">iArray Method Parameter</param>
        /// <param name="iSizeDblArray">iSizeDblArray Method Parameter</param>
        /// <param name="dArray">dArray Method Parameter</param>
        [DispIdAttribute(114)]
        void GetGenericFaceData([InAttribute()] [OutAttribute()] ref int iSizeIntArray, [InAttribute()] ref System.IntPtr iArray, [InAttribute()] [OutAttribute()] ref int iSizeDblArray, [InAttribute()] ref System.IntPtr dArray);
        
        /// <summary>
        /// GetGenericEdgeData Interface Method
        /// </summary>
        /// <param name="iSizeIntArray">iSizeIntArray Method Parameter</param>
        /// <param name="iArray">iArray Method Parameter</param>
        /// <param name="iSizeDblArray">iSizeDblArray Method Parameter</param>
        /// <param name="dArray">dArray Method Parameter</param>
        [DispIdAttribute(115)]
        void GetGenericEdgeData([InAttribute()] [OutAttribute()] ref int iSizeIntArray, [InAttribute()] ref System.IntPtr iArray, [InAttribute()] [OutAttribute()] ref int iSizeDblArray, [InAttribute()] ref System.IntPtr dArray);
        
        /// <summary>
        /// isPlane Interface Method
        /// </summary>
        /// <param name="isPlane">isPlane Method Parameter</param>
        [DispIdAttribute(116)]
        void isPlane(out int isPlane);
        
        /// <summary>
        /// doGenericCurveOrientationNeedsReset Interface Method
        /// </summary>
        /// <param name="doReset">doReset Method Parameter</param>
        [DispIdAttribute(117)]
        void doGenericCurveOrientationNeedsReset(out int doReset);
        
        /// <summary>
        /// PreserveCurveOrientation Interface Method
        /// </summary>
        /// <param name="preserve">preserve Method Parameter</param>
        [DispIdAttribute(118)]
        void PreserveCurveOrientation(out int preserve);
    }

    /// <summary>
    /// IABrFace Interface
    /// </summary>
    [GuidAttribute("3F208306-2C5E-447C-A6BC-B496AC4A0281")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IABrFace
    {
        
        /// <summary>
        /// Id Property
        /// </summary>
        [DispIdAttribute(1)]
        uint Id
        {
            // The id is a uint. Keep it unsigned when storing or comparing, so that values above
            // int.MaxValue do not turn negative.
            get;
        }
        
        /// <summary>
        /// Loops Property
        /// </summary>
        [DispIdAttribute(2)]
        Melmedex.Common.Interop.MelmedexBRep.IABrLoopColl Loops
        {
            // The result is marshaled as a COM interface pointer, so the caller gets a
            // runtime-callable wrapper that holds a reference on the native loop collection.
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Edges Property
        /// </summary>
        [DispIdAttribute(3)]
        Melmedex.Common.Interop.MelmedexBRep.IABrEdgeColl Edges
        {
            // As with Loops, the edge collection comes back as an interface-marshaled wrapper over
            // a native object.
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Vertices Property
        /// </summary>
        [DispIdAttribute(4)]
        Melmedex.Common.Interop.MelmedexBRep.IABrVertexColl Vertices
        {
            // The vertex collection comes back as an interface-marshaled wrapper. get_HardPoints
            // returns the same collection type, filtered by two int selectors.
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Shell Property
        /// </summary>
        [DispIdAttribute(5)]
        Melmedex.Common.Interop.MelmedexBRep.IABrShell Shell
        {
            // The owning shell comes back as an interface pointer. Faces that belong to several
            // shells are listed through the Shells collection instead.
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Body Property
        /// </summary>
        [DispIdAttribute(6)]
        Melmedex.Common.Interop.MelmedexBRep.IABrSurfaceBody Body
        {
            // The owning surface body comes back as an interface pointer. The Bodies collection
            // lists every body that refers to this face.
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// IsParamReversed Property
        /// </summary>
        [DispIdAttribute(7)]
        int IsParamReversed
        {
            // The getter returns an int flag, not a bool. Test it against zero instead of
            // comparing it with 1, because a COM true value may be any nonzero number.
            get;
        }
        
        /// <summary>
        /// SurfaceType Property
        /// </summary>
        [DispIdAttribute(8)]
        Melmedex.Common.Interop.MelmedexBRepTypes.eABrSurfaceType SurfaceType
        {
            // The surface kind is the eABrSurfaceType enum. Marshaling carries it as its
            // underlying integer, so a native value with no named member still arrives unchecked.
            get;
        }
        
        /// <summary>
        /// Surface Property
        /// </summary>
        [DispIdAttribute(9)]
        Melmedex.Common.Interop.MelmedexBRep.IABrSurface Surface
        {
            // The surface geometry comes back as an interface pointer. Its kind matches
            // SurfaceType.
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// RangeBox Property
        /// </summary>
        [DispIdAttribute(10)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBoundingBox RangeBox
        {
            // The axis-aligned range box comes back as a core-objects bounding box interface.
            // GetOBBox is the oriented alternative.
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// ExportAsBody Interface Method
        /// </summary>
        /// <param name="piExp">piExp Method Parameter</param>
        [DispIdAttribute(31)]
        void ExportAsBody([InAttribute()] [MarshalAsAttribute(UnmanagedType.IUnknown)] object piExp);
        
        /// <summary>
        /// Bodies Property
        /// </summary>
        [DispIdAttribute(32)]
        Melmedex.Common.Interop.MelmedexBRep.IABrSurfaceBodyColl Bodies
        {
            // The getter uses DispId 32, after the ExportAsBody method at 31. Each member keeps a
            // fixed DispId, so late-bound callers depend on these numbers staying unchanged.
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// HardPoints Property
        /// </summary>
        [DispIdAttribute(33)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Melmedex.Common.Interop.MelmedexBRep.IABrVertexColl get_HardPoints([InAttribute()] int iType1, [InAttribute()] int iType2);
        
        /// <summary>
        /// Area Property
        /// </summary>
        [DispIdAttribute(34)]
        double Area
        {
            // The area is a double computed by the native engine. Its units are the model's units.
            get;
        }
        
        /// <summary>
        /// Shells Property
        /// </summary>
        [DispIdAttribute(35)]
        Melmedex.Common.Interop.MelmedexBRep.IABrShellColl Shells
        {
            // The getter returns every shell that uses this face, while Shell returns a single
            // one.
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// FaceUses Property
        /// </summary>
        [DispIdAttribute(36)]
        Melmedex.Common.Interop.MelmedexBRep.IABrFaceUseColl FaceUses
        {
            // The face-use collection comes back as an interface pointer.
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Centroid Property
        /// </summary>
        [DispIdAttribute(41)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Centroid
        {
            // The centroid comes back as a core-objects XYZ interface, not as a double array.
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// MomentsOfInertia Property
        /// </summary>
        [DispIdAttribute(22)]
        object MomentsOfInertia
        {
            // The getter returns an IDispatch object rather than a typed interface. Callers must
            // cast it or use late binding, and a wrong cast fails only at run time.
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// HasTessellation Interface Method
        /// </summary>
        [DispIdAttribute(42)]
        int HasTessellation();
        
        /// <summary>
        /// IsEqual Interface Method
        /// </summary>
        /// <param name="piOther">piOther Method Parameter</param>
        /// <param name="dTolerance">dTolerance Method Parameter</param>
        [DispIdAttribute(43)]
        bool IsEqual([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrFace piOther, [InAttribute()] double dTolerance);
        
        /// <summary>
        /// GetNumberOfFacetNodes Interface Method
        /// </summary>
        [DispIdAttribute(44)]
        uint GetNumberOfFacetNodes();
        
        /// <summary>
        /// GetOBBox Interface Method
        /// </summary>
        /// <param name="center">center Method Parameter</param>
        /// <param name="xAxis">xAxis Method Parameter</param>
        /// <param name="yAxis">yAxis Method Parameter</param>
        /// <param name="zAxis">zAxis Method Parameter</param>
        /// <param name="magnitudes">magnitudes Method Parameter</param>
        [DispIdAttribute(45)]
        void GetOBBox([OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] center, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] xAxis, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] yAxis, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] zAxis, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst=3)] double[] magnitudes);
    }

    /// <summary>
    /// IABrFaceColl Interface
    /// </summary>
    [GuidAttribute("39675E72-9770-443B-B9FF-A446D6D4FCF9")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IABrFaceColl : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Count Property
        /// </summary>
        [DispIdAttribute(1)]
        uint Count
        {
            // Count is a uint. Take care when mixing it with signed loop counters: a count of 0
            // minus 1 wraps to uint.MaxValue instead of going to -1.
            get;
        }
        
        /// <summary>
        /// AddFace Interface Method
        /// </summary>
        /// <param name="piFace">piFace Method Parameter</param>
        [DispIdAttribute(2)]
        void AddFace([MarshalAsAttribute(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrFace piFace);
        
        /// <summary>
        /// Item Property
        /// </summary>
        [DispIdAttribute(0)]
        Melmedex.Common.Interop.MelmedexBRep.IABrFace this[[InAttribute()] uint lNum]
        {
            // The index is an unsigned integer. Whether it starts at 0 or 1 is set by the native
            // collection, so check it against Count before looping. The getter's result is
            // marshaled as a COM interface pointer.
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// _NewEnum Property
        /// </summary>
        [DispIdAttribute(-4)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshale" +
            "r, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
            "1d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}

#pragma warning restore 1591
