using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.WBPostMesh
{
	// Summary:
	//     Wrapped interface IWBMesh
	//

	[ComImport()]
	[Guid("F0CF2332-EE19-48C5-B8FB-99600487E88A")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBMesh
	{
		// Summary:
		//     Wrapped interface method IWBMesh.setMesh
		//
		// Parameters:
		//   partid:
		//     the 1st part of the unique meshID
		//
		//   bodyid:
		//     the 2nd part of the unique meshID
		//
		//   pIMeshDisp:
		//     the IDispatch implementation of the IMesh
		[DispId(1)]
		void setMesh(int partid, int bodyid, [In][MarshalAs(UnmanagedType.IDispatch)] object pIMeshDisp);

		// Summary:
		//     Wrapped interface property IWBMesh.numberOfNodes
		//
		// Returns:
		//     Gets or sets the number of nodes.
		[DispId(2)]
		int numberOfNodes { [DispId(2)] get; [DispId(2)]  set; }

		// Summary:
		//     Wrapped interface method IWBMesh.setNodeList
		//
		// Parameters:
		//   xyzList:
		//     A pointer to a DSDoubleArray_ structure.  These values are nodal locations in
		//     the global coordinate system. The locations are presumed to be arranged with
		//     the x coordinate first and the z coordinate last, cycling back to the x coordinate
		//     for the next node in a manner analogous to the conventional "C" programming
		//     array indexing conventions.
		[DispId(3)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void setNodeList(System.IntPtr xyzList);

		// Summary:
		//     Wrapped interface method IWBMesh.getNodeList
		//
		// Parameters:
		//   xyzList:
		//     A pointer to a DSDoubleArray_ structure.  NOTE: The user must allocate sufficient
		//     memory to hold the array.  Use the numberOfNodes property to determine the expected
		//     size of the array.  These values are nodal locations in the global coordinate
		//     system. The locations are presumed to be arranged with the x coordinate first
		//     and the z coordinate last, cycling back to the x coordinate for the next node
		//     in a manner analogous to the conventional "C" programming array indexing conventions.
		[DispId(4)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getNodeList(System.IntPtr xyzList);

		// Summary:
		//     Wrapped interface method IWBMesh.setElementType
		//
		// Parameters:
		//   etypeNum:
		//     The element Type number.
		//
		//   etypeShape:
		//     The element shape type.
		//
		//   etypeOrder:
		//     The element order.
		//
		//   numElems:
		//     The number of elements in this element type.
		[DispId(5)]
		void setElementType(int etypeNum, int etypeShape, int etypeOrder, int numElems);

		// Summary:
		//     Wrapped interface method IWBMesh.getElementType
		//
		// Parameters:
		//   etypeNum:
		//     The element type number.
		//
		//   etypeShape:
		//     Returns the shape key.
		//
		//   etypeOrder:
		//     Returns the order key.
		//
		//   numElems:
		//     Returns the numer of elements in this element type.
		[DispId(6)]
		void getElementType(int etypeNum, ref int etypeShape, ref int etypeOrder, ref int numElems);

		// Summary:
		//     Wrapped interface method IWBMesh.setElement
		//
		// Parameters:
		//   etypeNum:
		//     The element type number.
		//
		//   elemNum:
		//     The element number.
		//
		//   elemID:
		//     The element ID returned by the solver.
		//
		//   numNodes:
		//     The number of nodes in the element.
		//
		//   nodes:
		//     Array of nodes that define the element.
		[DispId(7)]
		void setElement(int etypeNum, int elemNum, int elemID, int numNodes, ref int nodes);

		// Summary:
		//     Wrapped interface method IWBMesh.getElement
		//
		// Parameters:
		//   etypeNum:
		//     The element type number.
		//
		//   elemNum:
		//     The element number.
		//
		//   numNodes:
		//     The number of nodes. Set this to -1 to find out how many nodes are in the element.
		//     If there are more than the number set by the user, the function will pass back zero
		//     in the nodes array.
		//
		//   nodes:
		//     Array of nodes that define the element.
		[DispId(8)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getElement(int etypeNum, int elemNum, ref int numNodes, System.IntPtr nodes);

		// Summary:
		//     Wrapped interface method IWBMesh.get_realType
		//
		// Parameters:
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		// Returns:
		//     Real shape value.
		[DispId(9)]
		int get_realType(int etypeNum, int elemNum);

		// Summary:
		//     Wrapped interface method IWBMesh.set_realType
		//
		// Parameters:
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		//   newVal:
		//     Real shape type.
		[DispId(9)]
		void set_realType(int etypeNum, int elemNum, [In] int newVal);

		// Summary:
		//     Wrapped interface method IWBMesh.get_materialType
		//
		// Parameters:
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		// Returns:
		//     Material type.
		[DispId(10)]
		int get_materialType(int etypeNum, int elemNum);

		// Summary:
		//     Wrapped interface method IWBMesh.set_materialType
		//
		// Parameters:
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		//   newVal:
		//     Material type.
		[DispId(10)]
		void set_materialType(int etypeNum, int elemNum, [In] int newVal);

		// Summary:
		//     Wrapped interface method IWBMesh.get_pseudoShapeType
		//
		// Parameters:
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		// Returns:
		//     Shape type recognized by post processing.
		[DispId(11)]
		int get_pseudoShapeType(int etypeNum, int elemNum);

		// Summary:
		//     Wrapped interface method IWBMesh.set_pseudoShapeType
		//
		// Parameters:
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		//   newVal:
		//     Shape type recognized by post processing.
		[DispId(11)]
		void set_pseudoShapeType(int etypeNum, int elemNum, [In] int newVal);

		// Summary:
		//     Wrapped interface method IWBMesh.get_displayType
		//
		// Parameters:
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		// Returns:
		//     Shape type to be used for displaying this element.
		[DispId(12)]
		int get_displayType(int etypeNum, int elemNum);

		// Summary:
		//     Wrapped interface method IWBMesh.set_displayType
		//
		// Parameters:
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		//   newVal:
		//     Shape type to be used for displaying the element.
		[DispId(12)]
		void set_displayType(int etypeNum, int elemNum, [In] int newVal);

		// Summary:
		//     Wrapped interface method IWBMesh.get_orientationNodeType
		//
		// Parameters:
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		// Returns:
		//     Orientation type for the element.
		[DispId(13)]
		int get_orientationNodeType(int etypeNum, int elemNum);

		// Summary:
		//     Wrapped interface method IWBMesh.set_orientationNodeType
		//
		// Parameters:
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		//   newVal:
		//     Orientation type for the element.
		[DispId(13)]
		void set_orientationNodeType(int etypeNum, int elemNum, [In] int newVal);

		// Summary:
		//     Wrapped interface method IWBMesh.get_averagingType
		//
		// Parameters:
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		// Returns:
		//     Averaging type for element corners that lack external adjacency connections.
		[DispId(14)]
		int get_averagingType(int etypeNum, int elemNum);

		// Summary:
		//     Wrapped interface method IWBMesh.set_averagingType
		//
		// Parameters:
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		//   newVal:
		//     Averaging type for element corners that lack external adjacency connections.
		[DispId(14)]
		void set_averagingType(int etypeNum, int elemNum, [In] int newVal);

		// Summary:
		//     Wrapped interface method IWBMesh.get_pseudoShapeData
		//
		// Parameters:
		//   attrNum:
		//     Element id number
		//
		//   name:
		//     One of nine enumerated attribute types (DSOffsetToFlag, DSOffsetFromFlag, DSNodal,
		//     DSThickness, DSMembraneOffset, DSCosAngle, DSOrientationIJ, DSOrientationJK, DSOrientationKI)
		//
		// Returns:
		//     Shape value.
		[DispId(15)]
		double get_pseudoShapeData(int attrNum, [MarshalAs(UnmanagedType.BStr)] string name);

		// Summary:
		//     Wrapped interface method IWBMesh.set_pseudoShapeData
		//
		// Parameters:
		//   attrNum:
		//     Element id number
		//
		//   name:
		//     One of nine enumerated attribute types (DSOffsetToFlag, DSOffsetFromFlag, DSNodal,
		//     DSThickness, DSMembraneOffset, DSCosAngle, DSOrientationIJ, DSOrientationJK, DSOrientationKI)
		//
		//   newVal:
		//     Shape value.
		[DispId(15)]
		void set_pseudoShapeData(int attrNum, [MarshalAs(UnmanagedType.BStr)] string name, [In] double newVal);

		// Summary:
		//     Wrapped interface method IWBMesh.get_DisplayData
		//
		// Parameters:
		//   attrNum:
		//     Element id number.
		//
		// Returns:
		//     Display attributes (color, visibility, rendering information) for this element.
		//
		[DispId(16)]
		GRDisplayData_ get_DisplayData(int attrNum);

		// Summary:
		//     Wrapped interface method IWBMesh.set_DisplayData
		//
		// Parameters:
		//   attrNum:
		//     Element id number.
		//
		//   attrData:
		//     Display attributes (color, visibility, rendering information) for this element.
		//     For attributes, see the grshared.h header file for the available attributes. Do
		//     not set the flag for IndividualDataFlag, this will be set by the function. Setting
		//     data other than colors is currently unsupported in version 7.0.
		[DispId(16)]
		void set_DisplayData(int attrNum, [In] ref GRDisplayData_ attrData);

		// Summary:
		//     Wrapped interface method IWBMesh.get_orientationNodeData
		//
		// Parameters:
		//   attrNum:
		//     Element id number.
		//
		// Returns:
		//     Orientation vectors.
		//
		[DispId(17)]
		double get_orientationNodeData(int attrNum);

		// Summary:
		//     Wrapped interface method IWBMesh.set_orientationNodeData
		//
		// Parameters:
		//   attrNum:
		//     Element id number.
		//
		//   orientationVecs:
		//     Orientation vectors.
		[DispId(17)]
		void set_orientationNodeData(int attrNum, [In] ref double orientationVecs);

		// Summary:
		//     Wrapped interface method IWBMesh.createPseudoMesh
		//
		// Remarks:
		//     This function allocates and creates the pseudo mesh from the element descriptors,
		//     attribute information, and node list.  It reconstructs the elements into shapes
		//     that can be recognized for the specified result type. For example, this
		//     variety of finite element methodology does not have a notion of shell elements,
		//     but it can be created as a single layer of elements that are used exclusively
		//     in mathematically complex meshes to approximate shell behaviors. The createPseudoMesh
		//     Method, therefore, treats single element layer configurations that are specified
		//     via offset attributes as true shell mesh types. Panels constructed of layered
		//     elements are not treated as such and remain three dimensional.Call readResultType
		//     and isResultOnFile to check whether a result is stored in the there before trying
		//     to load it. Results should only be loaded once per session. After a mesh update,
		//     call the resetElementTopology method so that the mesh can be reloaded.
		[DispId(18)]
		void createPseudoMesh();

		// Summary:
		//     Wrapped interface property IWBMesh.numberOfElementTypes
		//
		// Returns:
		//     Gets the number of element types contained in the mesh.
		[DispId(19)]
		int numberOfElementTypes { [DispId(19)] get; }

		// Summary:
		//     Wrapped interface property IWBMesh.numberOfResultComponents
		//
		// Returns:
		//     Gets or sets the number of components to be stored. Scalar quantities such as
		//     temperature are stored in their natural form with a single result component (Default).
		//     Others such as vectors that describe stress must be stored in the form of natural
		//     form for a single shell surface, the average across the central plane, or the
		//     fair mean line. This means that 30 result components per output quantity must
		//     be stored. If only one or two result forms are required, the value can be limited
		//     to 10, or 20 by setting this parameter. This operation is legal as long as no
		//     results have been loaded. Once the mesh size is set, it may no longer be changed.
		//     Stress, strain, principals, and components are averaged to the central plane.
		[DispId(25)]
		int numberOfResultComponents { [DispId(25)] get; [DispId(25)]  set; }

		// Summary:
		//     Wrapped interface method IWBMesh.get_numberOfNodesWithResults
		//
		// Parameters:
		//   etypeNum:
		//     The element type number.
		//
		// Returns:
		//     The number of nodesin each element of typeNum that have corresponding results
		//     in the data file. For first order tetrahedrons, this is typically 4.
		[DispId(26)]
		int get_numberOfNodesWithResults(int etypeNum);

		// Summary:
		//     Wrapped interface method IWBMesh.set_numberOfNodesWithResults
		//
		// Parameters:
		//   etypeNum:
		//     The element type number.
		//
		//   newVal:
		//     The number of nodesin each element of typeNum that have corresponding results
		//     in the data file. For first order tetrahedrons, this is typically 4.
		[DispId(26)]
		void set_numberOfNodesWithResults(int etypeNum, [In] int newVal);

		// Summary:
		//     Wrapped interface method IWBMesh.get_elementalResults
		//
		// Parameters:
		//   etypeNum:
		//     The element type number.
		//
		//   elemNum:
		//     Element (element within etypeNum) whose results are being set/accessed.
		//
		//   pVal:
		//     [in] For setElementalResults, pointer to an array of the size numberOfResultComponents
		//     times numberOfNodesWithResults containing the results for this element. [In, out]
		//     For getElementalResults, vector of the size numberOfResultComponents times numberOfNodesWithResults
		//     containing the results for this element.
		[DispId(27)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void get_elementalResults(int etypeNum, int elemNum, [Out] System.IntPtr pVal);

		// Summary:
		//     Wrapped interface method IWBMesh.set_elementalResults
		//
		// Parameters:
		//   etypeNum:
		//     The element type number.
		//
		//   elemNum:
		//     Element (element within etypeNum) whose results are being set/accessed.
		//
		//   newVal:
		//     [in] For setElementalResults, pointer to an array of the size numberOfResultComponents
		//     times numberOfNodesWithResults containing the results for this element. [In, out]
		//     For getElementalResults, vector of the size numberOfResultComponents times numberOfNodesWithResults
		//     containing the results for this element.
		[DispId(27)]
		void set_elementalResults(int etypeNum, int elemNum, [In] ref double newVal);

		// Summary:
		//     Wrapped interface method IWBMesh.averageResults
		//
		// Parameters:
		//   keyAverageType:
		//     The averaging method to two bits, IJ, JK denote the middle surface, internal
		//     node points, AveEnd denotes the use of end points, AveFace denotes the use of
		//     face node points.
		//
		//   DSAverageShell:
		//     Set bits 0 and 1 to denote averaging only the shell elements.
		//
		//   DSAverageIJ:
		//     Set bit 0 to denote averaging the IJ surface.
		//
		//   DSAverageJK:
		//     Set bit 1 to denote averaging the JK surface.
		//
		//   DSAverageIntNode:
		//     Set bit 2 to average the two fair mean line surfaces.
		//
		//   DSAverageMiddle:
		//     Set bit 5 to average the central plane surface. This will only be set for shells
		//     with no internal nodes.
		//
		//   DSAverageEndNodes:
		//     Set bit 3 to average the shell ends.
		//
		//   DSAverageFaceNodes:
		//     Set bit 4 to average the shell faces.
		[DispId(28)]
		void averageResults(int keyAverageType);

		// Summary:
		//     Wrapped interface property IWBMesh.numberOfGridPoints
		//
		// Returns:
		//     Gets the number of grid points. This will be slightly larger than the number of
		//     nodes in the mesh if offsets to nodes or any internal node flag is set. This is
		//     the size for the result vectors.
		[DispId(29)]
		int numberOfGridPoints { [DispId(29)] get; }

		// Summary:
		//     Wrapped interface property IWBMesh.gridToNodeMap
		//
		// Returns:
		//     Gets the address of a grid map vector of size numberOfGridPoints that provides
		//     the mapping of results from the grid point set to the node set. This is necessary
		//     because nodes and grid points are not always in one-to-one correspondence. Node
		//     locations defined by offsets from another node, for example, imply that multiple
		//     grid points may need to occupy a particular location. And internal nodes on certain
		//     element types (for example, DSPyramidLinear) may introduce additional grid points
		//     as well. The numberOfGridPoints function can be used to determine the size of
		//     this vector. A minimum value for this function ensures that every grid point has
		//     a corresponding node.
		[DispId(30)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		System.IntPtr gridToNodeMap { [DispId(30)] get; }

		// Summary:
		//     Wrapped interface method IWBMesh.get_averagedResults
		//
		// Parameters:
		//   pVal:
		//     Single element result vector of size numberOfGridPoints times numberOfResultComponents.
		//
		//   pNsum:
		//     Vector containing the number of contributing values for each grid point (could
		//     be 0). This vector is not downsampled to nodes even though pVal is.
		[DispId(31)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void get_averagedResults(System.IntPtr pVal, System.IntPtr pNsum);

		// Summary:
		//     Wrapped interface method IWBMesh.resetElementTopology
		//
		// Remarks:
		//     This function resets the element topology. After the mesh is loaded, reducing
		//     the number of result components has no cost. However, once results are loaded,
		//     the additional result storage is committed. Call this function to reset the element
		//     topology to give up the extra memory. This function is recommended if the mesh
		//     is created using a context that shifts from using createPseudoMesh to using loadResults
		//     Method.
		[DispId(32)]
		void resetElementTopology();

		// Summary:
		//     Wrapped interface method IWBMesh.loadMesh
		//
		// Remarks:
		//     This function invokes the developer created mesh callback function, DSMeshStart_p 
		//     which loads the mesh using the appropriate calls. For MAPDL, the mesh callback
		//     will be called twice: once soon after this call before it returns to establish
		//     the mesh (there is one callback with mode flag DS_ModeMesh), and a second time
		//     when all the results are directed to their correct storage positions (this second
		//     callback will have its mode flag set to DS_ModeResults). Once results are loaded,
		//     call the resetElementTopology function so that if the mesh is reloaded it can be
		//     established with modified general parameters.
		[DispId(42)]
		void loadMesh();

		// Summary:
		//     Wrapped interface method IWBMesh.isResultOnFile
		//
		// Parameters:
		//   resultType:
		//     An enumerated integer type specifying the input result type. For MAPDL these types
		//     are defined as valid preprocessor names. Other solvers may use a different set.
		//     For a conversion between variables supported by the solver and their enumerated
		//     counterparts, see the enumeration of types defined in grshared.h. These are masked
		//     to maintain compatibility with MAPDL preprocessor names.
		//
		//   onFile:
		//     Result of search. The user should interpret this as a Boolean.
		[DispId(43)]
		void isResultOnFile(int resultType, ref int onFile);

		// Summary:
		//     Wrapped interface method IWBMesh.readResultType
		//
		// Parameters:
		//   b_result:
		//     Enumerated string of result type.
		//
		//   nComp:
		//     The number of result components in an analysis such as nodalStress or elementalStrain.
		[DispId(45)]
		void readResultType([MarshalAs(UnmanagedType.BStr)] string b_result, ref int nComp);

		// Summary:
		//     Wrapped interface method IWBMesh.getExteriorFaces
		//
		// Parameters:
		//   iFaceType:
		//     Integer denoting the address where nodeIndices and ppFaceData will be returned
		//     to the caller. iFaceType == 8 returns USolidFaces coded data, iFaceType == 9 returns
		//     one-based triagulation indicies, faces can be simple or concave.
		//
		//   numFaces:
		//     Number of exterior faces.
		//
		//   nodeIndices:
		//     Indicies providing for the mapping of nodeIndices to the face data ppFaceData.
		//     These maps are clockwise oriented vectors, and - 1 terminated with the coordinates
		//     of the centers of the nodal indices stored in the BoundingBox. The total size
		//     of this vector is 2 + numberOfNodes. The first node index is the number of faces.
		//     nodeIndices is one based if iFaceType == 9.
		//
		//   ppFaceData:
		//     The coordinates of the coordinate map for each face. This vector is of size 6 + (numberOfNodes
		//     times componentCount) where componentCount refers to 3 for vector or scalar types.
		//     For USolidFaces (iFaceType == 8) the face shapes for index 0 refer to the shape
		//     code: 2 is a line, 3 is a triangle, 4 is a quadrilateral, etc. This is followed
		//     by -1. For triangulation it is simply triangles, i.e. 3.
		[DispId(46)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getExteriorFaces(int iFaceType, ref int numFaces, System.IntPtr nodeIndices, System.IntPtr ppFaceData);

		// Summary:
		//     Wrapped interface property IWBMesh.boundingBox
		//
		// Returns:
		//     Gets the bounding box of the mesh in global coordinate space. This is defined
		//     as a 3x3 matrix [min max] for x, y, and z. If the mesh is not loaded, this will
		//     return a NULL pointer.
		[DispId(47)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		System.IntPtr boundingBox { [DispId(47)] get; }

		// Summary:
		//     Wrapped interface method IWBMesh.loadResult
		//
		// Parameters:
		//   bstrName:
		//     Enumerated name of the result type.
		//
		//   bstrComp:
		//     Enumerated id of the result component.
		[DispId(48)]
		void loadResult([MarshalAs(UnmanagedType.BStr)] string bstrName, [MarshalAs(UnmanagedType.BStr)] string bstrComp);

		// Summary:
		//     Wrapped interface method IWBMesh.get_resultDefined
		//
		// Parameters:
		//   name:
		//     DSRST_RST
		//
		// Returns:
		//     Boolean specifying whether the results file has been defined.
		[DispId(49)]
		int get_resultDefined([MarshalAs(UnmanagedType.BStr)] string name);

		// Summary:
		//     Wrapped interface method IWBMesh.getResultData
		//
		// Parameters:
		//   bstrName:
		//     An enumerated string of the result type.
		//
		//   bstrComp:
		//     A string giving the enumerated name of the results type as listed in grshared.h.
		//     These are the types being reported herein.
		//
		//   res:
		//     A vector sized to hold all the results of this type, Return vector of results.
		//
		//   min:
		//     Result of the existing global min stored in the results header Return value: computed
		//     global minimum from the result set.
		//
		//   max:
		//     Result of the existing global max stored in the results header Return value: computed
		//     global maximum from the result set.
		//
		//   minV:
		//     The result of multiplying min by the user scale factor Return the user specified
		//     min times any user scale factor.
		//
		//   maxV:
		//     The result of multiplying max by the user scale factor Return the user specified
		//     min times any user scale factor.
		[DispId(50)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getResultData([MarshalAs(UnmanagedType.BStr)] string bstrName, [MarshalAs(UnmanagedType.BStr)] string bstrComp, System.IntPtr res, ref double min, ref double max, ref double minV, ref double maxV);

		// Summary:
		//     Wrapped interface method IWBMesh.get_numElementsByType
		//
		// Parameters:
		//   type:
		//     The type is retrieved from the DSWBMeshInfoType enumeration in the .
		//
		// Returns:
		//     The number of elements of the input type supported by the specified reader.
		[DispId(51)]
		int get_numElementsByType(int type);

		// Summary:
		//     Wrapped interface method IWBMesh.getElementByType
		//
		// Parameters:
		//   type:
		//     The desired type number. See the testTemplate.c application for the manner in
		//     which this may retrieved by using getTypeCount
		//
		//   index:
		//     The element number, starting at 0.
		//
		//   numN:
		//     Updated to return number of nodes for the desired element type.
		//
		//   nodes:
		//     Ume of size numN This is a cleared vector allocated by the user that will receive
		//     the element node numbers forming the specified element.
		[DispId(52)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getElementByType(int type, int index, ref int numN, System.IntPtr nodes);

		// Summary:
		//     Wrapped interface property IWBMesh.numberOfElements
		//
		// Returns:
		//     Gets or sets the number of elements for the element type definition block currently
		//     being set.
		[DispId(53)]
		int numberOfElements { [DispId(53)] get; [DispId(53)]  set; }

		// Summary:
		//     Wrapped interface method IWBMesh.setResultData
		//
		// Parameters:
		//   bstrName:
		//     An enumerated string of the result type.
		//
		//   bstrComp:
		//     A string giving the enumerated name of result types as listed in grshared.h.
		//
		//   res:
		//     Vector of results.
		[DispId(55)]
		void setResultData([MarshalAs(UnmanagedType.BStr)] string bstrName, [MarshalAs(UnmanagedType.BStr)] string bstrComp, ref double res);

		// Summary:
		//     Wrapped interface method IWBMesh.getNumberOfExteriorFaces
		//
		// Parameters:
		//   numNodesPerFace:
		//     The number of nodes per face to capture. 3 or 4 are the only valid values. Conceptually,
		//     this function would be expanded by adding layerNumber.
		//
		//   numFaces:
		//     The number of faces will be returned by this method.
		[DispId(56)]
		void getNumberOfExteriorFaces(int numNodesPerFace, ref int numFaces);

		// Summary:
		//     Wrapped interface method IWBMesh.getPseudoElementByType
		//
		// Parameters:
		//   itype:
		//     pointer to element type being retrieved.
		//
		//   index:
		//     Integer pointer specifying the cardinal number of the elements to be retrieved.
		//     For example, 0 for the first hexahedral element, 1 for the second element and
		//     so on.
		//
		//   numNodes:
		//     Number of elements in vector.
		//
		//   nodeIndicies:
		//     Vector (assumed to be NumNodes long) of node numbers: 1-N that identify each the
		//     nodes of the element returned.
		//
		//   itypeOrig:
		//     Identifies the original element type.
		//
		//   indexOrig:
		//     Identifies the original element number.
		//
		//   pseudoAdjacency:
		//     Create edge adjacency callback function.
		//
		//   pseudoEdgeFlags:
		//     A bit character where set bits define an edge crease resulting from a vertex offset
		//     being used to effectively construct a lower dimensional topology.
		[DispId(57)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getPseudoElementByType(int itype, int index, ref int numNodes, System.IntPtr nodeIndicies, ref int itypeOrig, ref int indexOrig, System.IntPtr pseudoAdjacency, System.IntPtr pseudoEdgeFlags);

		// Summary:
		//     Wrapped interface property IWBMesh.gridToNodeAttributeMap
		//
		// Returns:
		//     Gets a pointer to the array that stores a map from the grid values to the nodal
		//     values. The map is of size numberOfGridPoints. The return is NULL if memory has
		//     not been allocated.
		[DispId(58)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		System.IntPtr gridToNodeAttributeMap { [DispId(58)] get; }

		// Summary:
		//     Wrapped interface property IWBMesh.nodeIDs
		//
		// Returns:
		//     Gets a pointer to the array that stores a node IDs of the mesh.
		[DispId(59)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		System.IntPtr nodeIDs { [DispId(59)] get; }

		// Summary:
		//     Wrapped interface method IWBMesh.get_materialData
		//
		// Parameters:
		//   attrNum:
		//     An integer denoting the element for which data is to be retrieved/set.
		//
		// Returns:
		//     A vector containing the material information. See material identifiers in the
		//     grshared.h header file.
		[DispId(60)]
		double get_materialData(int attrNum);

		// Summary:
		//     Wrapped interface method IWBMesh.set_materialData
		//
		// Parameters:
		//   attrNum:
		//     An integer denoting the element for which data is to be retrieved/set.
		//
		//   material:
		//     A vector containing the material information. See material identifiers in the
		//     grshared.h header file.
		[DispId(60)]
		void set_materialData(int attrNum, [In] ref double material);

		// Summary:
		//     Wrapped interface property IWBMesh.isMeshDirty
		//
		// Returns:
		//     Gets or sets the flag for the dirty mesh. Dirty means the mesh must be updated
		//     before geometry can be enumerated. This flag is set explicitly with setMeshDirty(TRUE)
		//     by applications taking manual control for updating the mesh.
		[DispId(62)]
		int isMeshDirty { [DispId(62)] get; [DispId(62)]  set; }

		// Summary:
		//     Wrapped interface method IWBMesh.getElementTopoByType
		//
		// Parameters:
		//   itype:
		//     vector of node topology.
		//
		//   index:
		//     The cardinal number of the element topology method to retrieve.
		//
		//   topo:
		//     Topology of element type.
		[DispId(63)]
		void getElementTopoByType(int itype, int index, ref int topo);

		// Summary:
		//     Wrapped interface property IWBMesh.Reader
		//
		// Returns:
		//     Gets or sets the currently active mesh reader.
		[DispId(64)]
		object Reader { [DispId(64)][return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(64)][param: MarshalAs(UnmanagedType.IDispatch)]  set; }

		// Summary:
		//     Wrapped interface method IWBMesh.get_Info
		//
		// Parameters:
		//   type:
		//     Gets or sets the one of the DSWBMeshInfoType integer quantities in grshared.h.
		//
		// Returns:
		//     Gets the number of global nodes defined by the negotiated solver.
		[DispId(65)]
		int get_Info([In] WBMeshInfoType type);

		// Summary:
		//     Wrapped interface method IWBMesh.set_Info
		//
		// Parameters:
		//   type:
		//     Gets or sets the one of the DSWBMeshInfoType integer quantities in grshared.h.
		//
		//   newVal:
		//     Sets the number of global nodes defined by the negotiated solver.
		[DispId(65)]
		void set_Info([In] WBMeshInfoType type, [In] int newVal);

		// Summary:
		//     Wrapped interface property IWBMesh.Material
		//
		// Returns:
		//     The material information associated with the model being imported.  This property
		//     is mostly read-only, but the individual elements of the vector that is returned
		//     from the property may be written. This is done to obtain such things as the number
		//     of material elements and the real constant table associated with the model. Required
		//     for Multiphysics results loading. Only valid for models using materials.
		//
		[DispId(66)]
		object Material { [DispId(66)][return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(66)][param: MarshalAs(UnmanagedType.IDispatch)]  set; }

		// Summary:
		//     Wrapped interface method IWBMesh.setElementSelectSet
		//
		// Parameters:
		//   pIDSListLong_elementIDRangeList:
		//     pointer to a DSListLong element ID wrapper containing the element IDs to be selected.
		//
		//   Remarks:
		//
		//   Gets a subset of points of the mesh by matching elementIDs.
		[DispId(68)]
		void setElementSelectSet([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListLong_elementIDRangeList);

		// Summary:
		//     Wrapped interface method IWBMesh.getElementTypeByDSType
		//
		// Parameters:
		//   dsType:
		//     The pseudoShape ds enumeration type (e.g., DSHexLinear) of the element being retrieved.
		//
		//   dsIndex:
		//     The DSIndices enumeration (i.e., result index) of the result item being retrieved.
		//
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		// Remarks:
		//
		//   get a map of ds type and dsindex to solver specific element type and element number
		[DispId(69)]
		void getElementTypeByDSType([In] int dsType, [In] int dsIndex, out int etypeNum, out int elemNum);

		// Summary:
		//     Wrapped interface method IWBMesh.getMeshIDs
		//
		// Parameters:
		//   partid:
		//     the 1st part of the unique meshID
		//
		//   bodyid:
		//     the 2nd part of the unique meshID
		[DispId(70)]
		void getMeshIDs(ref int partid, ref int bodyid);

		// Summary:
		//     Wrapped interface method IWBMesh.getElementTypeOriginal
		//
		// Parameters:
		//   etypeNum:
		//     The element type number.
		//
		//   etypeShape:
		//     Returns the shape key.
		//
		//   etypeOrder:
		//     Returns the order key.
		//
		//   numElems:
		//     Returns the numer of elements in this element type.
		[DispId(71)]
		void getElementTypeOriginal(int etypeNum, ref int etypeShape, ref int etypeOrder, ref int numElems);

		// Summary:
		//     Wrapped interface method IWBMesh.setExpansion
		//
		// Parameters:
		//   pNRepeat:
		//     Pointer to integer denoting the number of times this mesh is to be repeated.
		//
		//   pType:
		//     Pointer to enumeration DSSymmetryExpansionType that specifies the type of symmetry
		//     to apply when replicating the mesh.
		//
		//   pMethod:
		//     Pointer to integer signifying solver method.
		//
		//   pDelX:
		//     Pointer to floating point precision value giving offset to be applied to nodes
		//     in the x dimension after a repetition. This value must be zero for cyclic symmetry.
		//
		//   pDelY:
		//     Pointer to floating point precision value giving offset to be applied to nodes
		//     in the y dimension after a repetition. This value must be zero for cyclic symmetry
		//
		//   pDelZ:
		//     Pointer to floating point precision value giving offset to be applied to nodes
		//     in the z dimension after a repetition. This value must be zero for cyclic symmetry
		//     or half cyclic symmetry.
		//
		//   ppCoordSystem:
		//     Specifies the coordinate system to be used for the symmetry reflection. For example,
		//     for axisymmetric this might be a cylindrical coordinate system. In addition to
		//     the usual geometric positions and angles, the expansion repeat combined with the
		//     coordinate system provide a complete definition for the expansion. Use NO_REF
		//     or 0 to refer to an orthogonal Cartesian system at the origin in the global coordinate
		//     system, any other system is relative to that global user defined initial coordinate
		//     system.
		[DispId(72)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void setExpansion([In]ref int pNRepeat, [In]ref DSObjectTypes.DSSymmetryExpansionType pType, [In]ref int pMethod, [In]ref double pDelX, [In]ref double pDelY, [In]ref double pDelZ, [In]System.IntPtr ppCoordSystem);

		// Summary:
		//     Wrapped interface method IWBMesh.getExpansion
		//
		// Parameters:
		//   pNRepeat:
		//     Pointer to integer denoting the number of times this mesh is to be repeated.
		//
		//   functionDataPerComp:
		//     Pointer to enumeration DSSymmetryExpansionType that specifies the type of symmetry
		//     to apply when replicating the mesh.
		//
		//   pMethod:
		//     Pointer to integer signifying solver method.
		//
		//   pDelX:
		//     Pointer to floating point precision value giving offset to be applied to nodes
		//     in the x dimension after a repetition. This value must be zero for cyclic symmetry.
		//
		//   pDelY:
		//     Pointer to floating point precision value giving offset to be applied to nodes
		//     in the y dimension after a repetition. This value must be zero for cyclic symmetry
		//
		//   pDelZ:
		//     Pointer to floating point precision value giving offset to be applied to nodes
		//     in the z dimension after a repetition. This value must be zero for cyclic symmetry
		//     or half cyclic symmetry.
		//
		//   ppCoordSystem:
		//     Specifies the coordinate system to be used for the symmetry reflection. For example,
		//     for axisymmetric this might be a cylindrical coordinate system. In addition to
		//     the usual geometric positions and angles, the expansion repeat combined with the
		//     coordinate system provide a complete definition for the expansion. Use NO_REF
		//     or 0 to refer to an orthogonal Cartesian system at the origin in the global coordinate
		//     system, any other system is relative to that global user defined initial coordinate
		//     system.
		[DispId(73)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getExpansion(out int pNRepeat, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]Melmedex.Common.Interop.DSObjectTypes.DSSymmetryExpansionType[] functionDataPerComp, out int pMethod, out double pDelX, out double pDelY, out double pDelZ, [Out]System.IntPtr ppCoordSystem);

		// Summary:
		//     Wrapped interface method IWBMesh.setCyclicExpansion
		//
		// Parameters:
		//   keyOnOff:
		//     Denotes whether cyclic expansion is active, 1 is yes, 0 is no.
		//
		//   numExpansions:
		//     Number of full 360 degree expansions, the in this composite mesh will be the actual
		//     number of repetitions.
		//
		//   cyclicPhaseIsMeaningful:
		//     This flag indicates that the cyclicsector number specified by Displayreps
		//     has meaning for expansion and post processing. If set, then the results can only be displayed one sector at a time. This
		//     enables direct comparison with the raw results file.
		//
		//   cyclicOneSector:
		//     A two's complement flag that controls the entire 360 degree expansion and display.
		//     If this value is positive then cyclicOneSector repetitions of the pattern be applied
		//     the analysis area, if negative, then cyclicOneSector- 1 reflected expansions will
		//     be used.
		//
		//   phaseAngle:
		//     Gets or sets the phase angle expressed in degrees. For example, a 21 element blade
		//     would have a 17.119 degree phase angle.
		//
		//   pCoordSystem:
		//     A pointer to an unsigned integer 0.0 is the default Cartesian system 0.0.
		//     If this system is not NO_REF the system will be offset by this composite
		//     coordinate system when the user transforms results to this system with this
		//     function. If the input value were, for example, 11, the y-axis of the cylindrical
		//     coordinate system would fall right in the middle of the blade.
		[DispId(74)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void setCyclicExpansion([In]int keyOnOff, [In]int numExpansions, [In]int cyclicPhaseIsMeaningful, [In]int cyclicOneSector, [In]double phaseAngle, [In]ref uint pCoordSystem);

		// Summary:
		//     Wrapped interface method IWBMesh.getCyclicExpansion
		//
		// Parameters:
		//   keyOnOff:
		//     Denotes whether cyclic expansion is active, 1 is yes, 0 is no.
		//
		//   numExpansions:
		//     For cyclic symmetry this is the number of repeated sectors to be added to the postmesh.
		//
		//   cyclicPhaseIsMeaningful:
		//     For cyclic
		//
		//   cyclicOneSector:
		//     See notes attached to SetCyclicExpansion above.
		//
		//   phaseAngle:
		//     Returns the phase angle expressed in degrees. For example, a 21 element blade
		//     would have a 17.119 degree phase angle.
		//
		//   ppCoordSystem:
		//     A pointer to an unsigned integer 0.0 is the default Cartesian system 0.0.
		//     This coordinate system is created using SetManagerSystem Method.
		[DispId(75)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getCyclicExpansion(out int keyOnOff, out int numExpansions, out int cyclicPhaseIsMeaningful, out int cyclicOneSector, out double phaseAngle, [Out]System.IntPtr ppCoordSystem);

		// Summary:
		//     Wrapped interface method IWBMesh.setMesh_ASIM
		//
		// Parameters:
		//   regionID:
		//     The meshregion number for this particular ASIM mesh.
		//
		//   pMeshRegionTopology:
		//     Pointer to the meshregion topology.
		//
		// Remarks:
		//
		//   This function sets mesh using an ASIM implimentation of the IMeshRegion
		//   interface
		[DispId(76)]
		void setMesh_ASIM([In]int regionID, [In]ref uint pMeshRegionTopology);

		/// <summary>
		/// Reserves per-node shell storage for numNodes nodes. Each flag chooses whether one array
		/// is reserved: the thicknesses, the offset types or the membrane offsets.
		/// getNodeShellInformation reads the same three arrays back and reports the node count, so
		/// what is set here decides what it can return. This is a dual interface called through
		/// DispId 77, so the attribute and the parameter order must stay as they are for the native
		/// server to bind to this call.
		/// </summary>
		[DispId(77)]
		void allocNodeShellInformation([In]int numNodes, [In]bool bHasThickness, [In]bool bHasOffsetType, [In]bool bHasMembraneOffset);

		// Summary:
		//     Wrapped interface method IWBMesh.getNodeShellInformation
		//
		// Parameters:
		//   numNodes:
		//     Required node information for shell postprocessing: the total node count.
		//
		//   ppThickness:
		//     Required node information for shell postprocessing: A pointer to an array of doubles
		//     that contains the node shell thicknesses.
		//
		//   ppOffsetType:
		//     Required node information for shell postprocessing: A pointer to an array of ints
		//     that specify the node shell offset types.
		//
		//   ppMembraneOffset:
		//     Required node information for shell postprocessing: A pointer to an array of doubles
		//     holding the membrane offsets.
		[DispId(78)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getNodeShellInformation(out int numNodes, [Out]System.IntPtr ppThickness, [Out]System.IntPtr ppOffsetType, [Out]System.IntPtr ppMembraneOffset);

		/// <summary>
		/// Hands the per-node shell data over to the pseudo shape.
		/// getPseudoShapeNodeShellInformation (DispId 80) then reads it back with the same four
		/// outputs as getNodeShellInformation. The call takes no arguments, so it can only act on
		/// shell data already held by this mesh. The name suggests that allocNodeShellInformation
		/// and the filling of its arrays come first. DispId 79 has to stay between 78 and 80 as the
		/// server numbers it.
		/// </summary>
		[DispId(79)]
		void delegateNodeShellInformationToPseudoShape();

		// Summary:
		//     Wrapped interface method IWBMesh.getPseudoShapeNodeShellInformation
		//
		// Parameters:
		//   numNodes:
		//     Required node information for shell postprocessing: the total node count.
		//
		//   ppThickness:
		//     Required node information for shell postprocessing: A pointer to an array of doubles
		//     that contains the node shell thicknesses.
		//
		//   ppOffsetType:
		//     Required node information for shell postprocessing: A pointer to an array of ints
		//     that specify the node shell offset types.
		//
		//   ppMembraneOffset:
		//     Required node information for shell postprocessing: A pointer to an array of doubles
		//     holding the membrane offsets.
		[DispId(80)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getPseudoShapeNodeShellInformation(out int numNodes, [Out]System.IntPtr ppThickness, [Out]System.IntPtr ppOffsetType, [Out]System.IntPtr ppMembraneOffset);

		// Summary:
		//     Wrapped interface method IWBMesh.setCyclicNodeMaps_BodyMeshIndices
		//
		// Parameters:
		//   nNodes:
		//     The number of nodesto import.
		//
		//   pNodeIdx1:
		//     Vector 1 of the two composite vectors for which the cyclicNodeMap is being constructed.
		//
		//   pNodeIdx2:
		//     Vector 1 of the two composite vectors for which the cyclicNodeMap is being constructed.
		//
		//   pPartRefIds:
		//     Vector first part of a bodymeshid.
		//
		//   pBodyRefIds:
		//     Vector second part of a bodymeshid.
		[DispId(81)]
		void setCyclicNodeMaps_BodyMeshIndices(int nNodes, ref int pNodeIdx1, ref int pNodeIdx2, ref int pPartRefIds, ref int pBodyRefIds);

		// Summary:
		//     Wrapped interface method IWBMesh.setCyclicSectorDisplayRange
		//
		// Parameters:
		//   iSectorBegin:
		//     An integer specifying the starting sector whose results will be displayed - enter
		//     1 based, not 0 based indices.
		//
		//   nSize:
		//     An integer denoting then count of the number of consecutive sectors that will
		//     be displayed.
		[DispId(82)]
		void setCyclicSectorDisplayRange(int iSectorBegin, int nSize);

		// Summary:
		//     Wrapped interface method IWBMesh.setCyclicPostMethod
		//
		// Parameters:
		//   iMethod:
		//     Enumeration of enum DSCyclixPostMethod in grshared.h.
		[DispId(83)]
		void setCyclicPostMethod(int iMethod);

		// Summary:
		//     Wrapped interface method IWBMesh.getElementId
		//
		// Parameters:
		//   etypeNum:
		//     Element type number.
		//
		//   elemNum:
		//     Element number.
		//
		//   elemID:
		//     Element id.
		[DispId(84)]
		void getElementId(int etypeNum, int elemNum, ref int elemID);

		// Summary:
		//     Wrapped interface method IWBMesh.allocNodeSumInformation
		//
		// Parameters:
		//   numNodes:
		//     Node count.
		//
		//   pNodeSumInformation:
		//     An integer pointer to vector of size number of nodes where the user has indicated
		//     that a particular node has been selected by a non zero entry.
		[DispId(85)]
		void allocNodeSumInformation([In]int numNodes, [In]ref int pNodeSumInformation);

		// Summary:
		//     Wrapped interface method IWBMesh.getNodeSumInformation
		//
		// Parameters:
		//   numNodes:
		//     Node count.
		//
		//   ppNodeSumInformation:
		//     An integer pointer to vector of size number of nodes where the user has indicated
		//     that a particular node has been selected by a non zero entry.
		[DispId(86)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getNodeSumInformation(out int numNodes, [Out]System.IntPtr ppNodeSumInformation);

		// Summary:
		//     Wrapped interface method IWBMesh.getNodeSumInformationUser
		//
		// Parameters:
		//   numNodes:
		//     Node count.
		//
		//   ppNodeSumInformation:
		//     Vector containing the selecte node indicators.
		[DispId(87)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getNodeSumInformationUser(out int numNodes, [Out]System.IntPtr ppNodeSumInformation);

		// Summary:
		//     Wrapped interface method IWBMesh.isElementSelected
		//
		// Parameters:
		//   elemID:
		//     Element ID.
		//
		//   isSelected:
		//     Return 1 if the element with specified id is selected and 0 if the element with
		//     specified id is not selected.
		[DispId(88)]
		void isElementSelected(int elemID, ref int isSelected);

		// Summary:
		//     Wrapped interface method IWBMesh.preparePseudoMesh
		//
		// Remarks:
		//     Ignore this method. Implementation detail.
		[DispId(89)]
		void preparePseudoMesh();

		// Summary:
		//     Wrapped interface method IWBMesh.buildPseudoMesh
		//
		// Remarks:
		//     Used by the plugin to indicate it is ready to receive pseudo mesh information.
		[DispId(90)]
		void buildPseudoMesh();

		// Summary:
		//     Wrapped interface method IWBMesh.setElementLayerNumbers
		//
		// Parameters:
		//   pIDSListInt_elementIDs:
		//     A pointer to the DSInt element ID wrapper containing the elementIDs defining the
		//     group of elements being acted upon.
		//
		//   pIDSListInt_layerNumbers:
		//     An pointer to a DSInt container of integer layer designators. This is a parallel
		//     vector to the list of element IDs for which each entry specifies the layer to
		//     be returned. There are advantages to working with this wrapper rather than an
		//     integer list of elements. First, data within the scope is always referred to by
		//     their index where possible. This is faster and more efficient.
		[DispId(91)]
		void setElementLayerNumbers([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListInt_elementIDs, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListInt_layerNumbers);

		// Summary:
		//     Wrapped interface method IWBMesh.setMeshFromResultFile
		//
		// Parameters:
		//   pGRMeshResultFileInfo:
		//     Pointer to a struct.
		//
		// Remarks:
		//
		//   This method is an alternative to loading geometry from the database. It can be
		//   used to start or continue a session of post processing that simply references
		//   a result file. The callback may be for measuring a set of nodal locations in the
		//   pseudo shapes.
		[DispId(92)]
		void setMeshFromResultFile([In]ref GRMeshResultFileInfo_ pGRMeshResultFileInfo);

		// Summary:
		//     Wrapped interface method IWBMesh.setCurrentCyclicMSupStep
		//
		// Parameters:
		//   iResultStep:
		//     Which result step to use for repeated sector mapping.
		//
		//   iMSup1:
		//     Linear "virtual" step for sector 1 (mapping from MSUP result step).
		//
		//   iMSup2:
		//     Linear "virtual" step for sector 2 (mapping from MSUP result step).
		//
		//   iMSupCur:
		//     "Virtual" step for current sector being processed (mapping from MSUP result step).
		[DispId(93)]
		void setCurrentCyclicMSupStep([In]int iResultStep, [In]int iMSup1, [In]int iMSup2, [In]int iMSupCur);

		// Summary:
		//     Wrapped interface method IWBMesh.setBeamSection
		//
		// Parameters:
		//   pIMeshBeamSection:
		//     Pointer to a beam section to provide information about Non-Standard or Standard
		//     beam sections.
		[DispId(94)]
		void setBeamSection([In][MarshalAs(UnmanagedType.Interface)] IMeshBeamSection pIMeshBeamSection);

		// Summary:
		//     Wrapped interface method IWBMesh.setSectionData
		//
		// Parameters:
		//   attrID:
		//     Attribute ID for non-standard beams or standard beams.
		//
		//   numData:
		//     number of double values for pData.
		//
		//   ppData:
		//     pointer to section double data.
		//
		// Remarks:
		//
		//   general data passing method to communicate beam section specific data.
		[DispId(95)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void setSectionData([In]int attrID, [In]int numData, [In]System.IntPtr ppData);

		// Summary:
		//     Wrapped interface method IWBMesh.canLoadMeshFromData
		//
		// Remarks:
		//
		//   Checks if all required input is exists to load mesh. Must be done before loadMesh.
		[DispId(96)]
		void canLoadMeshFromData();

		// Summary:
		//     Wrapped interface method IWBMesh.setExternalMesh
		//
		// Parameters:
		//   pExtMesh:
		//     External mesh as provided by the plugin.
		//
		// Remarks:
		//
		//   This allows the attachment of an external mesh to the scoping using the scoping
		//   mesh API. Once attached, the external mesh can be loaded and scoped by using the
		//   scoping mesh UI.
		[DispId(97)]
		void setExternalMesh([In][MarshalAs(UnmanagedType.Interface)] IWBExtMesh pExtMesh);

		// Summary:
		//     Wrapped interface method IWBMesh.setSubScopingIDSelection
		//
		// Parameters:
		//   bsSubScopingIDSelection:
		//     The sub-scoping ID selection.
		//
		// Remarks:
		//
		//   Passes the sub-scoping id selection to be used with a sub-scoping mesh.
		[DispId(98)]
		void setSubScopingIDSelection([In][MarshalAs(UnmanagedType.BStr)] string bsSubScopingIDSelection);

		// Summary:
		//     Wrapped interface method IWBMesh.get_pseudoShapeTypeByElemID
		//
		// Parameters:
		//   elemID:
		//     Element id number.
		//
		// Returns:
		//     Integer - shape type code of the element with the specified elemID. See enumeration
		//     in eShapeType (shape of graphical primitive) for valid types in grshared.h
		[DispId(99)]
		int get_pseudoShapeTypeByElemID(int elemID);

		// Summary:
		//     Wrapped interface method IWBMesh.set_pseudoShapeTypeByElemID
		//
		// Parameters:
		//   elemID:
		//     Element id number.
		//
		//   newVal:
		//     Integer - shape type code of the element with the specified elemID. See enumeration
		//     in eShapeType (shape of graphical primitive) for valid types in grshared.h
		[DispId(99)]
		void set_pseudoShapeTypeByElemID(int elemID, [In] int newVal);

		/// <summary>
		/// Counterpart of setSectionData (DispId 95), which passes beam section doubles per
		/// attribute ID. This call takes no ID, so it applies to all section data the mesh holds
		/// rather than to one attribute. Keep DispId 100 unchanged: calls through the dispatch side
		/// bind by this number, and paired get_/set_ members elsewhere in this interface share one
		/// DispId on purpose. A new member must therefore take a free number, not reuse this one.
		/// </summary>
		[DispId(100)]
		void clearSectionData();
	}
}
