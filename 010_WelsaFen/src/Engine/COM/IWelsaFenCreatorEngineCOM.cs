using System.Runtime.InteropServices;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using Melmedex.Common.Interop.idldsgelib;
using WelsaFen.Adapter.Configuration.COM;
using WelsaFen.ReferenceManager.COM;
using Melmedex.Common.Interop.MelmedexBRep;
using System;

namespace WelsaFen.Engine.COM
{
    /// <summary>
    /// The IWelsaFenCreatorEngineCOM COM interface exposes 
    /// methods that create new topologies. It is used by the 
    /// modeler to communicate with the kernel's creator.
    /// 
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("6ae3cdb5-853a-4c04-9891-36198f98be41")]
    public interface IWelsaFenCreatorEngineCOM
    {
        /// <summary>
        /// Creates a new AnsTopoVertexColl using a Keystring.
        /// </summary>
        /// <param name="partReference">The part that will belong the new AnsTopoVertexColl.</param>
        /// <param name="refKeySize">The key size size. This is counting '\0'!</param>
        /// <param name="refKey">The Key. For more information regarding the structure of the key, please look 
        /// at the ModelManager documentation.</param>
        /// <returns>Returns the AnsTopoVertexColl that belongs to the new part.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM CreateVertex([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In] uint refKeySize, [In, MarshalAs(UnmanagedType.LPArray)] byte[] refKey);

        /// <summary>
        /// Creates a new AnsTopoEdgeColl using a Keystring.
        /// </summary>
        /// <param name="partReference">The part that will belong the new AnsTopoEdgeColl.</param>
        /// <param name="refKeySize">The key size size. This is counting '\0'!</param> 
        /// <param name="refKey">The Key. For more information regarding the structure of the key, please look 
        /// at the ModelManager documentation.</param>
        /// <returns>Returns the AnsTopoEdgeColl that belongs to the new part.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM CreateEdge([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In] uint refKeySize, [In, MarshalAs(UnmanagedType.LPArray)] byte[] refKey);

        /// <summary>
        /// Creates a new AnsTopoFaceColl using a Keystring.
        /// </summary>
        /// <param name="partReference">The part that will belong the new AnsTopoFaceColl.</param>
        /// <param name="refKeySize">The key size size. This is counting '\0'!</param>
        /// <param name="refKey">The Key. For more information regarding the structure of the key, please look at
        /// the ModelManager documentation.</param>
        /// <returns>Returns the AnsTopoFaceColl that belongs to the new part.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM CreateFace([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In] uint refKeySize, [In, MarshalAs(UnmanagedType.LPArray)] byte[] refKey);

        /// <summary>
        /// Creates a new AnsTopoVolumeColl using a Keystring.
        /// </summary>
        /// <param name="partReference">The part that will belong the new AnsTopoVolumeColl.</param>
        /// <param name="refKeySize">The key size size. This is counting '\0'!</param>
        /// <param name="refKey">The key. For more information regarding the structure of the key, please look
        /// at the ModelManager documentation.</param>
        /// <param name="volueType"> Type of volume: solid or fluid or null.</param>
        /// <param name="massProperty">Optional: Set the initial value for the volume mass in the mechanical kernel.</param>
        /// <returns>Returns the AnsTopoVolumeColl that belongs to the new part.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM CreateVolume([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In] uint refKeySize, [In, MarshalAs(UnmanagedType.LPArray)] byte[] refKey, [In] eABrTopoType volueType, [In, Optional, DefaultParameterValue(-1.0)] double massProperty);

        /// <summary>
        /// Set the bounding box for a given edge with size of 3x1.
        /// </summary>
        /// <param name="partReference">The part that belongs to the edge.</param>
        /// <param name="topoReference">The edge that shall get the bounding box</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void SetBoundingBoxForEdge([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[]/*size = 3*/ boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[]/*size = 3*/ boundingBoxMax);

        /// <summary>
        /// Set the bounding box for a given volume with size of 3x1.
        /// </summary>
        /// <param name="partReference">The part that belongs to the volume.</param>
        /// <param name="topoReference">The volume that shall get the bounding box</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void SetBoundingBoxForVolume([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[]/*size = 3*/ boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[]/*size = 3*/ boundingBoxMax);

        /// <summary>
        /// Creates a point of a given part and keystring.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="location"> Location of the point</param>
        void CreatePoint([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] idlDSGePoint3d location);

        /// <summary>
        /// Creates a NoGeometry curve of a given part and keystring.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        void CreateNoGeometryCurve([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference);

        /// <summary>
        /// Creates a line from the specified part.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="topoReference">The topo reference.</param>
        /// <param name="start">Start point of the line.</param>
        /// <param name="end">End point of the line.</param>
        void CreateLine([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] idlDSGePoint3d start, [In] idlDSGePoint3d end);

        /// <summary>
        /// Creates a circle from the specified parameters.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="topoReference">The topo reference.</param>
        /// <param name="center">Center of the circle.</param>
        /// <param name="zDirection">Normal of the circle.</param>
        /// <param name="radius">The circle radius</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="orientation">Signifies the orientation of the circle.</param>
        void CreateCircle([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] idlDSGePoint3d center, [In] idlDSGeVector3d zDirection, [In] double radius, [In] idlDSGePoint3d startPoint, [In] idlDSGePoint3d endPoint, [In, MarshalAs(UnmanagedType.I1)] bool orientation);

        /// <summary>
        /// Creates a nurbs curve of a given part and keystring.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="curveData"> Nurbs spline data.</param>
        /// <param name="orientation"> Sets the orientation of the nurbs.</param>
        void CreateNurbsCurve([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] IAnsNurbsCurveData curveData, [In, MarshalAs(UnmanagedType.I1)] bool orientation);

        /// <summary>
        /// Creates a nurbs curve of a given part and keystring according
        /// to an interpolation function.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="sMin"> Minimum s parameter.</param>
        /// <param name="sMax"> Maximum s parameter.</param>
        /// <param name="cadCurve"> An evaluator object.</param>
        /// <param name="orientation"> Sets the orientation.</param>
        void CreateNurbsCurveByFitting([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] double sMin, [In] double sMax, [In] IABrEvaluator cadCurve, [In, MarshalAs(UnmanagedType.I1)] bool orientation);

        /// <summary>
        /// Creates a calculated curve of a given part and keystring according to an interpolation function.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="sMin"> Minimum s parameter.</param>
        /// <param name="sMax"> Maximum s parameter.</param>
        /// <param name="cadCurve"> An evaluator object.</param>
        /// <param name="orientation"> Sets the orientation.</param>
        void CreateCalculatedCurve([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] double sMin, [In] double sMax, [In] IABrEvaluator cadCurve, [In, MarshalAs(UnmanagedType.I1)] bool orientation);

        /// <summary>
        /// Creates a NoGeometry surface of a given part and keystring.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        void CreateNoGeometrySurface([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference);

        /// <summary>
        /// Creates a plane from the specified parameters.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="origin">Origin of the plane.</param>
        /// <param name="normal">Normal of the plane.</param>
        /// <param name="orientation">Signifies the orientation of the plane.</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void CreatePlane([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] idlDSGePoint3d origin, [In] idlDSGeVector3d normal, [In, MarshalAs(UnmanagedType.I1)] bool orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/ boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/ boundingBoxMax);

        /// <summary>
        /// Creates a plane from the specified parameters including an x direction.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="origin">Origin of the plane.</param>
        /// <param name="normal">Normal of the plane.</param>
        /// <param name="xDirection">X Direction of the plane.</param>
        /// <param name="orientation">Signifies the orientation of the plane.</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void CreatePlaneWithXDirection([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] idlDSGePoint3d origin, [In] idlDSGeVector3d normal, [In] idlDSGeVector3d xDirection, [In, MarshalAs(UnmanagedType.I1)] bool orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[]/*size = 3*/boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/ boundingBoxMax);

        /// <summary>
        /// Creates a cylinder from the specified parameters.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="topoReference">The topo reference.</param>
        /// <param name="origin">Origin of the cylinder.</param>
        /// <param name="axis">Axis of the cylinder.</param>
        /// <param name="radius">Radius of the cylinder.</param>
        /// <param name="orientation">Signifies the orientation of the cylinder.</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void CreateCylinder([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] idlDSGePoint3d origin, [In] idlDSGeVector3d axis, [In] double radius, [In, MarshalAs(UnmanagedType.I1)] bool orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[]/*size = 3*/boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/boundingBoxMax);

        /// <summary>
        /// Creates a cylinder from the specified parameters including an x direction.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="topoReference">The topo reference.</param>
        /// <param name="origin">Origin of the cylinder.</param>
        /// <param name="axis">Axis of the cylinder.</param>
        /// <param name="xDirection">X Direction of the cylinder.</param>
        /// <param name="radius">Radius of the cylinder.</param>
        /// <param name="orientation">Signifies the orientation of the cylinder</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void CreateCylinderWithXDirection([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] idlDSGePoint3d origin, [In] idlDSGeVector3d axis, [In] idlDSGeVector3d xDirection, [In] double radius, [In, MarshalAs(UnmanagedType.I1)] bool orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[]/*size = 3*/boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/boundingBoxMax);

        /// <summary>
        /// Creates a cone from the specified parameters.
        /// </summary>
        /// <param name="partReference">The part reference.</param> 
        /// <param name="topoReference">The topo reference.</param>
        /// <param name="origin">Origin of the cone.</param>
        /// <param name="axis">Axis of the cone.</param>
        /// <param name="radius">Radius of the cone.</param>
        /// <param name="halfSine">Half sinus of the semiAngle.</param>
        /// <param name="halfCosine">Half cosinus of the semiAngle.</param>
        /// <param name="orientation">Signifies the orientation of the cone.</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void CreateCone([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] idlDSGePoint3d origin, [In] idlDSGeVector3d axis, [In] double radius, [In] double halfSine, [In] double halfCosine, [In, MarshalAs(UnmanagedType.I1)] bool orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[]/*size = 3*/boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/boundingBoxMax);

        /// <summary>
        /// Creates a cone from the specified parameters with an X direction
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="topoReference">The topo reference.</param>
        /// <param name="origin">Origin of the cone.</param>
        /// <param name="axis">Axis of the cone.</param>
        /// <param name="xDirection">X Direction of the cone.</param>
        /// <param name="radius">Radius of the cone.</param>
        /// <param name="halfSine">Half sinus of the semiAngle.</param>
        /// <param name="halfCosine">Half cosinus of the semiAngle.</param>
        /// <param name="orientation">Signifies the orientation of the cone.</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void CreateConeWithXDirection([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] idlDSGePoint3d origin, [In] idlDSGeVector3d axis, [In] idlDSGeVector3d xDirection, [In] double radius, [In] double halfSine, [In] double halfCosine, [In, MarshalAs(UnmanagedType.I1)] bool orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[]/*size = 3*/boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/boundingBoxMax);

        /// <summary>
        /// Creates a sphere from the specified parameters.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="topoReference">The topo reference.</param>
        /// <param name="origin">Origin of the sphere.</param>
        /// <param name="radius">Radius of the sphere.</param>
        /// <param name="orientation">Signifies the orientation of the sphere.</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void CreateSphere([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] idlDSGePoint3d origin, [In] double radius, [In, MarshalAs(UnmanagedType.I1)] bool orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[]/*size = 3*/boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/boundingBoxMax);

        /// <summary>
        /// Creates a sphere from the specified parameters with an X direction.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="topoReference">The topo reference.</param>
        /// <param name="origin">Origin of the sphere.</param>
        /// <param name="xDirection">X Direction of the sphere.</param>
        /// <param name="zDirection">Z Direction of the sphere.</param>
        /// <param name="radius">Radius of the sphere.</param>
        /// <param name="orientation">Signifies the orientation of the sphere.</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void CreateSphereWithXDirection([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] idlDSGePoint3d origin, [In] idlDSGeVector3d xDirection, [In] idlDSGeVector3d zDirection, [In] double radius, [In, MarshalAs(UnmanagedType.I1)] bool orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[]/*size = 3*/boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/boundingBoxMax);

        /// <summary>
        /// Creates a torus from the specified parameters.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="topoReference">The topo reference.</param>
        /// <param name="origin">Origin of the torus.</param>
        /// <param name="axis">Axis of the torus.</param>
        /// <param name="majoRadius">MajorRadius of the torus.</param>
        /// <param name="minorRadius">MinorRadius of the torus.</param>
        /// <param name="orientation">Signifies the orientation of he torus.</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void CreateTorus([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] idlDSGePoint3d origin, [In] idlDSGeVector3d axis, [In] double majoRadius, [In] double minorRadius, [In, MarshalAs(UnmanagedType.I1)] bool orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[]/*size = 3*/boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/boundingBoxMax);

        /// <summary>
        /// Creates a torus from the specified parameters with an X Direction.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="topoReference">The topo reference.</param>
        /// <param name="origin">Origin of the torus.</param>
        /// <param name="xDirection">X Direction of the torus.</param>
        /// <param name="zDirection">Z Direction of the torus.</param>
        /// <param name="majoRadius">MajorRadius of the torus.</param>
        /// <param name="minorRadius">MinorRadius of the torus.</param>
        /// <param name="orientation">Signifies the orientation of he torus.</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void CreateTorusWithXDirection([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] idlDSGePoint3d origin, [In] idlDSGeVector3d xDirection, [In] idlDSGeVector3d zDirection, [In] double majoRadius, [In] double minorRadius, [In, MarshalAs(UnmanagedType.I1)] bool orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[]/*size = 3*/boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/boundingBoxMax);

        /// <summary>
        /// Creates a nurbs surface of a given part and keystring.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="sMinMax">Minimum and maximum s parameter.</param>
        /// <param name="tMinMax">Minimum and maximum t parameter.</param>
        /// <param name="cadSurface"> An evaluator object.</param>
        /// <param name="surfaceData"> Nurbs spline data.</param>
        /// <param name="orientation"> Sets the orientation.</param>
        /// <param name="isTrimmed">Sets if the surface is trimmed.</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void CreateNurbsSurface([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[]/*size = 2*/ sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[]/*size = 2*/ tMinMax, [In] IABrEvaluator cadSurface, [In] IAnsNurbsSurfaceData surfaceData, [In, MarshalAs(UnmanagedType.I1)] bool orientation, [In, MarshalAs(UnmanagedType.I1)] bool isTrimmed, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/ boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/ boundingBoxMax);

        /// <summary>
        /// Creates a calculated surface of a given part and keystring according to an interpolation function.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="sMinMax"> Minimum and maximum s parameter.</param>
        /// <param name="tMinMax"> Minimum and maximum t parameter.</param>
        /// <param name="cadSurface"> An evaluator object.</param>
        /// <param name="orientation"> Sets the orientation.</param>
        /// <param name="boundingBoxMin">The minimum of the bounding box.</param>
        /// <param name="boundingBoxMax">The maximum of the bounding box.</param>
        void CreateCalculatedSurface([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[]/*size = 2*/ sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[]/*size = 2*/ tMinMax, [In] IABrEvaluator cadSurface, [In, MarshalAs(UnmanagedType.I1)] bool orientation, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/ boundingBoxMin, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] /*size = 3*/ boundingBoxMax);

        /// <summary>
        /// Sets the points and indices of an edge for
        /// tessellation purposes. 
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="numIndices">The number of indices.</param>
        ///<param name="indexList">The list of vertex indices.</param>
        /// <param name="numPoints">The number of vertices.</param>
        /// <param name="vertexList">The list of vertex coordinates.</param>
        void SetTessellationForEdge([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] uint numIndices, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] uint[]/*size = numIndices*/ indexList, [In] uint numPoints, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] idlDSGePoint3d[]/*size = numPoints*/ vertexList);

        /// <summary>
        /// Sets the points and indices of a face for
        /// tessellation purposes. 
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="numFacets">The number of facets.</param>
        ///<param name="indexList">The list of vertex indices.</param>
        /// <param name="numPoints">The number of vertices.</param>
        /// <param name="vertexList">The list of vertex coordinates.</param>
        /// <param name="normalList">The normal of each vertex.</param>
        void SetTessellationForFace([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] uint numFacets, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] AnsFacetIndex[]/*size = numFacets*/ indexList, [In] uint numPoints, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] idlDSGePoint3d[]/*size = numPoints*/ vertexList, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] idlDSGeVector3d[] /*size = numPoints*/normalList);

        /// <summary>
        /// Check parastic offset of a given edge on a circle.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="sMin">The minimum parameter.</param>
        /// <param name="sMax">The maximum parameter.</param>        
        /// <param name="cadCurve">The geometry evaluator of the underlying circle.</param>
        void MakeSureEdgeAlignsWithCircle([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] double sMin, [In] double sMax, [In] IABrEvaluator cadCurve);

        /// <summary>
        /// Check parastic offset of a given edge on a nurbs curve.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="sMin">The minimum parameter.</param>
        /// <param name="sMax">The maximum parameter.</param>        
        /// <param name="cadCurve">The geometry evaluator of the underlying nurbs curve.</param>
        void MakeSureEdgeAlignsWithNurbsCurve([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In] double sMin, [In] double sMax, [In] IABrEvaluator cadCurve);

        /// <summary>
        /// Check parastic offset of a given face on a plane.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="sMinMax">The minimum and maximum s parameter.</param>
        /// <param name="tMinMax">The minimum and maximum t parameter.</param>
        /// <param name="cadSurface">The geometry evaluator.</param>
        void MakeSureFaceAlignsWithPlane([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[]/*size = 2*/sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[]/*size = 2*/tMinMax, [In] IABrEvaluator cadSurface);

        /// <summary>
        /// Check parastic offset of a given face on a cylinder.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="sMinMax">The minimum and maximum s parameter.</param>
        /// <param name="tMinMax">The minimum and maximum t parameter.</param>
        /// <param name="cadSurface">The geometry evaluator.</param>
        void MakeSureFaceAlignsWithCylinder([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[]/*size = 2*/sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[]/*size = 2*/tMinMax, [In] IABrEvaluator cadSurface);

        /// <summary>
        /// Check parastic offset of a given face on a cone.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="sMinMax">The minimum and maximum s parameter.</param>
        /// <param name="tMinMax">The minimum and maximum t parameter.</param>
        /// <param name="cadSurface">The geometry evaluator.</param>
        void MakeSureFaceAlignsWithCone([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[]/*size = 2*/sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[]/*size = 2*/tMinMax, [In] IABrEvaluator cadSurface);

        /// <summary>
        /// Check parastic offset of a given face on a sphere.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="sMinMax">The minimum and maximum s parameter.</param>
        /// <param name="tMinMax">The minimum and maximum t parameter.</param>
        /// <param name="cadSurface">The geometry evaluator.</param>
        void MakeSureFaceAlignsWithSphere([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[]/*size = 2*/sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[]/*size = 2*/tMinMax, [In] IABrEvaluator cadSurface);

        /// <summary>
        /// Check parastic offset of a given face on a torus.
        /// </summary>
        /// <param name="partReference"> The part reference.</param>
        /// <param name="topoReference"> The topo reference.</param>
        /// <param name="sMinMax">The minimum and maximum s parameter.</param>
        /// <param name="tMinMax">The minimum and maximum t parameter.</param>
        /// <param name="cadSurface">The geometry evaluator.</param>
        void MakeSureFaceAlignsWithTorus([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topoReference, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[]/*size = 2*/sMinMax, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[]/*size = 2*/tMinMax, [In] IABrEvaluator cadSurface);

        /// <summary>
        /// Creates a new TopoUse object.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="parentTopoReference">parentTopoReference.</param>
        /// <param name="childTopoReference">childTopoReference.</param>
        /// <param name="frame">frame.</param>
        /// <param name="orientation">orientation.</param>
        /// <param name="classification">classification.</param>
        /// <returns>New parent or child.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTopoUse CreateTopoUse([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parentTopoReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM childTopoReference, [In, MarshalAs(UnmanagedType.Interface)] IAnsTopoFrame frame, [In, MarshalAs(UnmanagedType.I1)] bool orientation, [In] eABrUseClass classification);

        /// <summary>
        /// Creates a new TopoFrame.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="parentTopoReference">parentTopoReference.</param>
        /// <param name="classification">The classification.</param>
        /// <returns>A new frame.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTopoFrame CreateTopoFrame([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parentTopoReference, [In] eABrFrameClass classification);

        /// <summary>
        /// Unlike the other creators, this takes no part reference or key and returns one reference
        /// rather than a collection; the names are passed as BSTRs and the two points by value.
        /// This interface derives from IUnknown and is imported, so each method's vtable slot
        /// follows its place in this file; this method must stay last, and inserting, removing or
        /// reordering members above it would send calls to the wrong native slot. No method here
        /// sets PreserveSig, so a failing HRESULT from the kernel surfaces as an exception rather
        /// than a return value, and a null interface pointer comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM CreatePrimitiveBoxAssemblyAndPart([In, MarshalAs(UnmanagedType.BStr)] System.String assemblyInternalName, [In, MarshalAs(UnmanagedType.BStr)] String assemblyDisplayName, [In] idlDSGePoint3d point1, [In] idlDSGePoint3d point2);
    }
}
