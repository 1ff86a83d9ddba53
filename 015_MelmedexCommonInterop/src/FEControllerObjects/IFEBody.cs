namespace Melmedex.Common.Interop.FEControllerObjects;

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Represents a finite element body.
/// </summary>
[
    InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("0d75cc86-c8e6-425f-8f55-570429ce7bb7"),
    ComImport
]
public interface IFEBody
{
    #region Properties

    /// <summary>
    /// Returns the type of FEBody.
    /// </summary>
    [DispId(1)]
    int FEBodyType { [return: MarshalAs(UnmanagedType.I4)] get; }

    /// <summary>
    /// Gets the offset value for node numbering.
    /// </summary>
    [DispId(2)]
    int NodeOffset { [return: MarshalAs(UnmanagedType.I4)] get; }

    /// <summary>
    /// Gets the offset value for element numbering.
    /// </summary>
    [DispId(3)]
    int ElemOffset { [return: MarshalAs(UnmanagedType.I4)] get; }

    /// <summary>
    /// Adds a point element with one node.
    /// </summary>
    [DispId(4)]
    void AddElementPoint1(int eid, int nid);

    /// <summary>
    /// Adds a line element with two nodes.
    /// </summary>
    [DispId(5)]
    void AddElementLine2(int eid, int n1, int n2);

    /// <summary>
    /// Adds a line element with three nodes.
    /// </summary>
    [DispId(6)]
    void AddElementLine3(int eid, int n1, int n2, int n3);

    /// <summary>
    /// Adds a triangle element with three nodes.
    /// </summary>
    [DispId(7)]
    void AddElementTri3(int eid, int n1, int n2, int n3);

    /// <summary>
    /// Adds a triangle shell element with three nodes.
    /// </summary>
    [DispId(8)]
    void AddElementTriShell3(int eid, int n1, int n2, int n3);

    /// <summary>
    /// Adds a quadrilateral element with four nodes.
    /// </summary>
    [DispId(9)]
    void AddElementQuad4(int eid, int n1, int n2, int n3, int n4);

    /// <summary>
    /// Adds a quadrilateral shell element with four nodes.
    /// </summary>
    [DispId(10)]
    void AddElementQuadShell4(int eid, int n1, int n2, int n3, int n4);

    /// <summary>
    /// Adds a triangle element with six nodes.
    /// </summary>
    [DispId(11)]
    void AddElementTri6(int eid, int node1, int node2, int node3, int node4, int node5, int node6);

    /// <summary>
    /// Adds a triangle shell element with six nodes.
    /// </summary>
    [DispId(12)]
    void AddElementTriShell6(int eid, int node1, int node2, int node3, int node4, int node5, int node6);

    /// <summary>
    /// Adds a quadrilateral element with eight nodes.
    /// </summary>
    [DispId(13)]
    void AddElementQuad8(int eid, int node1, int node2, int node3, int node4, int node5, int node6, int node7, int node8);

    /// <summary>
    /// Adds a quadrilateral shell element with eight nodes.
    /// </summary>
    [DispId(14)]
    void AddElementQuadShell8(int eid, int node1, int node2, int node3, int node4, int node5, int node6, int node7, int node8);

    /// <summary>
    /// Adds a hexahedral element with eight nodes.
    /// </summary>
    [DispId(15)]
    void AddElementHex8(int eid, int node1, int node2, int node3, int node4, int node5, int node6, int node7, int node8);

    /// <summary>
    /// Adds a hexahedral element with twenty nodes.
    /// </summary>
    [DispId(16)]
    void AddElementHex20(
        int eid,
        int node1, int node2, int node3, int node4, int node5,
        int node6, int node7, int node8, int node9, int node10,
        int node11, int node12, int node13, int node14, int node15,
        int node16, int node17, int node18, int node19, int node20);

    /// <summary>
    /// Adds a tetrahedral element with four nodes.
    /// </summary>
    [DispId(17)]
    void AddElementTet4(int eid, int node1, int node2, int node3, int node4);

    /// <summary>
    /// Adds a tetrahedral element with ten nodes.
    /// </summary>
    [DispId(18)]
    void AddElementTet10(
        int eid,
        int node1, int node2, int node3, int node4, int node5,
        int node6, int node7, int node8, int node9, int node10);

    /// <summary>
    /// Adds a wedge element with six nodes.
    /// </summary>
    [DispId(19)]
    void AddElementWedge6(int eid, int node1, int node2, int node3, int node4, int node5, int node6);

    /// <summary>
    /// Adds a wedge element with fifteen nodes.
    /// </summary>
    [DispId(20)]
    void AddElementWedge15(
        int eid,
        int node1, int node2, int node3, int node4, int node5,
        int node6, int node7, int node8, int node9, int node10,
        int node11, int node12, int node13, int node14, int node15);

    /// <summary>
    /// Adds a pyramid element with five nodes.
    /// </summary>
    [DispId(21)]
    void AddElementPyramid5(int eid, int node1, int node2, int node3, int node4, int node5);

    /// <summary>
    /// Adds a pyramid element with thirteen nodes.
    /// </summary>
    [DispId(22)]
    void AddElementPyramid13(
        int eid,
        int node1, int node2, int node3, int node4, int node5,
        int node6, int node7, int node8, int node9, int node10,
        int node11, int node12, int node13);

    /// <summary>
    /// Gets object with mesh coordinates of the entire assembly.
    /// </summary>
    [DispId(23)]
    object AssemblyMesh { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// Gets id of the current body,
    /// Note: The current body is the last active body, such that,
    /// some methods on the IFEBody interface depend on the current body property.
    /// </summary>
    [DispId(24)]
    int BodyId { [return: MarshalAs(UnmanagedType.I4)] get; [param: In, MarshalAs(UnmanagedType.I4)] set; }

    /// <summary>
    /// Gets the mesh of the current body.
    /// </summary>
    [DispId(25)]
    object BodyMesh { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// Gets a body’s Id
    /// </summary>
    [DispId(26)]
    int Id { [return: MarshalAs(UnmanagedType.I4)] get; [param: In, MarshalAs(UnmanagedType.I4)] set; }

    /// <summary>
    /// Gets the id assigned to the specified attribute.
    /// Please see the _eAttribute structure description  for a list of possible attribute identifiers.
    /// </summary>
    [DispId(27)]
    int get_IdFor([In, MarshalAs(UnmanagedType.I4)] _eAttribute eAttribute);

    /// <summary>
    /// Sets the id assigned to the specified attribute.
    /// </summary>
    [DispId(27)]
    void set_IdFor(
        [In, MarshalAs(UnmanagedType.I4)] _eAttribute eAttribute,
        [In, MarshalAs(UnmanagedType.I4)] int lIdForKey);

    /// <summary>
    /// Sets the current model.
    /// </summary>
    [DispId(28)]
    IFEModel Model { [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    /// <summary>
    /// Gets id of a part.
    /// Note: PartId is different from part information that is stored in the body part attribute.
    /// Note: The current body is the last active body, such that some parts of the model depend on the current body property.
    /// </summary>
    [DispId(29)]
    int PartId { [return: MarshalAs(UnmanagedType.I4)] get; [param: In, MarshalAs(UnmanagedType.I4)] set; }

    /// <summary>
    /// Gets the mesh object for the current part.
    /// </summary>
    [DispId(30)]
    object PartMesh { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// Gets the specified part name.
    /// </summary>
    [DispId(31)]
    string PartName
    {
        // The value comes back as a BSTR, which the interop marshaler turns into a managed string
        // and then frees, so the caller never releases the native string. Per the PartId note, the
        // name belongs to the part most recently made current, so read or set PartId first.
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        // The setter's position right after the getter fixes its vtable slot, so moving either
        // accessor breaks early-bound callers. The managed string is copied into a temporary BSTR
        // for the length of the call, and a null reference is sent as a null BSTR, which the
        // server may treat differently from an empty name.
        [param: In, MarshalAs(UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// Gets the value assigned to the specified shape.
    /// </summary>
    [DispId(32)]
    int get_ShapeFor([In, MarshalAs(UnmanagedType.I4)] _eShape eShape);

    /// <summary>
    /// Sets the value assigned to the specified shape.
    /// </summary>
    [DispId(32)]
    void set_ShapeFor(
        [In, MarshalAs(UnmanagedType.I4)] _eShape eShape,
        [In, MarshalAs(UnmanagedType.I4)] int lShapeForKey);

    /// <summary>
    /// Gets the node Id for the specified node index.
    /// </summary>
    [DispId(33)]
    int get_NodeIdForIndex([In, MarshalAs(UnmanagedType.I4)] int lNodeIndex);

    /// <summary>
    /// Gets the node Id for the specified node index on the current meshed body or include file.
    /// </summary>
    [DispId(34)]
    int get_NodeIdForPartIndex([In, MarshalAs(UnmanagedType.I4)] int lPartNodeIndex);

    /// <summary>
    /// Gets the node coordinates for the specified node Id.
    /// </summary>
    [DispId(35)]
    void get_NodeXYZById(
    [In, MarshalAs(UnmanagedType.I4)] int lNodeId,
        [In, Out, MarshalAs(UnmanagedType.R8)] ref double pdX,
        [In, Out, MarshalAs(UnmanagedType.R8)] ref double pdY,
        [In, Out, MarshalAs(UnmanagedType.R8)] ref double pdZ);

    /// <summary>
    /// Gets the node coordinates for the specified node index.
    /// </summary>
    [DispId(36)]
    void get_NodeXYZByIndex([In, MarshalAs(UnmanagedType.I4)] int lNodeIndex, [In, Out, MarshalAs(UnmanagedType.R8)] ref double pdX,
    [In, Out, MarshalAs(UnmanagedType.R8)] ref double pdY,
    [In, Out, MarshalAs(UnmanagedType.R8)] ref double pdZ);

    /// <summary>
    /// Gets the number of nodes on the specified model.
    /// </summary>
    [DispId(37)]
    int NumNodes { [return: MarshalAs(UnmanagedType.I4)] get; }

    /// <summary>
    /// Gets the number of nodes on the currently active part.
    /// </summary>
    [DispId(38)]
    int NumNodesOnPart { [return: MarshalAs(UnmanagedType.I4)] get; }

    /// <summary>
    /// Gets an interface to the interface of an element attribute object based on an element Id.
    /// </summary>
    [DispId(39)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IFEElementAttributes get_ElementAttributes([In, MarshalAs(UnmanagedType.I4)] int lElemId, [In] bool vbCreateIfNotFound);

    /// <summary>
    /// Sets the element attribute object for the specified element Id.
    /// </summary>
    [DispId(40)]
    void put_ElementAttributes(
    [In, MarshalAs(UnmanagedType.I4)] int lElemId,
        [In, MarshalAs(UnmanagedType.Interface)] IFEElementAttributes pIFEElementAttributes);

    /// <summary>
    /// Gets the element attributes from the Element index.
    /// </summary>
    [DispId(41), EditorBrowsable(EditorBrowsableState.Never)]
#pragma warning disable CA1720 // Identifier contains type name
    void get_ElementByIndex(
        [In, MarshalAs(UnmanagedType.I4)] int lElemIndex,
        [In, MarshalAs(UnmanagedType.I4)] int lType,
        out int plNumNodes,
#pragma warning restore CA1720 // Identifier contains type name
        [Out] IntPtr pplNodeIndices);

    /// <summary>
    /// Gets the face index of the specified element for the specified node list.
    /// </summary>
    [DispId(42)]
    [return: MarshalAs(UnmanagedType.I4)]
#pragma warning disable CA1720 // Identifier contains type name
    int get_ElementFaceIndex(
        [In, MarshalAs(UnmanagedType.I4)] int lElemId,
#pragma warning restore CA1720 // Identifier contains type name
        [In, MarshalAs(UnmanagedType.I4)] ref int plNodeList,
        [In, MarshalAs(UnmanagedType.I4)] int lElemType);

    /// <summary>
    /// Gets the nodes of the specified element face.
    /// </summary>
    [DispId(43)]
    [EditorBrowsable(EditorBrowsableState.Never)]
#pragma warning disable CA1720 // Identifier contains type name
    void get_ElementFaceNodes(
        [In, MarshalAs(UnmanagedType.I4)] int lElemId,
        [In, MarshalAs(UnmanagedType.I4)] int lFaceIndex,
        [In, MarshalAs(UnmanagedType.I4)] int lElemType,
        out int plNumNodes,
        [Out] IntPtr pplNodeList);
#pragma warning restore CA1720 // Identifier contains type name

    /// <summary>
    /// Finds the element Id with the specified element index.
    /// </summary>
    [DispId(44)]
    int get_ElementIdForIndex(
        [In, MarshalAs(UnmanagedType.I4)] int lElemIndex,
        [In, MarshalAs(UnmanagedType.I4)] int lElemType);

    /// <summary>
    /// Retrieves the element index that corresponds to the element Id.
    /// </summary>
    [DispId(45)]
    int get_ElementIndexForId([In, MarshalAs(UnmanagedType.I4)] int lElemId, [Out, MarshalAs(UnmanagedType.I4)] out int plElemType);

    /// <summary>
    /// Gets the number of elements of the specified model.
    /// </summary>
    [DispId(46)]
    int NumElements { [return: MarshalAs(UnmanagedType.I4)] get; }

    /// <summary>
    /// Gets the number of elements of the specified element shape.
    /// </summary>
    [DispId(47)]
    int get_NumElementsByShape([In, MarshalAs(UnmanagedType.I4)] int lElemType);

    /// <summary>
    /// Gets the number of elements of the specified element type.
    /// </summary>
    [DispId(48)]
    [return: MarshalAs(UnmanagedType.I4)]
    int get_NumElementsByType([In, MarshalAs(UnmanagedType.Interface)] IFEElementType pIFEElementType);

    /// <summary>
    /// Finds all elements connected to the specified node.
    /// </summary>
    [DispId(49)]
    [EditorBrowsable(EditorBrowsableState.Never)]
#pragma warning disable CA1720 // Identifier contains type name
    void GetElementsAttachedToNode(
        [In, MarshalAs(UnmanagedType.I4)] int lNodeId,
        out int plNumElements,
#pragma warning restore CA1720 // Identifier contains type name
        [In, Out] IntPtr pplElementIds);

    /// <summary>
    /// Retrieves an element Id of the specified nodes list.
    /// </summary>
    [DispId(50)]
#pragma warning disable CA1720 // Identifier contains type name
    int GetElementIdFromNodeList(
        [In, MarshalAs(UnmanagedType.I4)] int lNodeId1,
        [In, MarshalAs(UnmanagedType.I4)] int lNodeId2,
        [In, MarshalAs(UnmanagedType.I4)] int lNodeId3);
#pragma warning restore CA1720 // Identifier contains type name

    /// <summary>
    /// Adds an element to a model.
    /// </summary>
    [DispId(51)]
    void AddElement(
    [In, MarshalAs(UnmanagedType.I4)] int lElemId,
        [In, MarshalAs(UnmanagedType.I4)] int lElemType,
        [In, MarshalAs(UnmanagedType.I4)] ref int plNodeList);

    /// <summary>
    /// Adds a new node to the specified body.
    /// </summary>
    [DispId(52)]
    void AddNode(
    [In, MarshalAs(UnmanagedType.I4)] int lNodeId,
        [In, MarshalAs(UnmanagedType.R8)] double dX,
        [In, MarshalAs(UnmanagedType.R8)] double dY,
        [In, MarshalAs(UnmanagedType.R8)] double dZ);

    /// <summary>
    /// Retrieves an IFEBody interface pointer from a Model Application.
    /// </summary>
    [DispId(53)]
    void Init([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispatch);

    /// <summary>
    /// Deletes all nodes, elements and underlying objects on the current part or include file.
    /// </summary>
    [DispId(54)]
    void Clear();

    /// <summary>
    /// Used with the AddNode and AddElement methods, writes new nodes and elements on the current granularity level.
    /// </summary>
    [DispId(55)]
    void Commit([In, MarshalAs(UnmanagedType.U4)] uint ulAppliedFilter);

    /// <summary>
    /// Uses the existing mesh to generate element face information for skin elements.
    /// </summary>
    [DispId(56), SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "The correct MELMEDEX name for the API is int. CLSCompliant is assembly level")]
    void GenerateExteriorFaces();

    /// <summary>
    /// Returns the memory associated with specific functions.
    /// </summary>
    [DispId(57)]
    void ReturnFunctionMemory();

    /// <summary>
    /// Gets the node rotation angles for each node.
    /// </summary>
    [DispId(58)]
    void GetNodeRotations([In, MarshalAs(UnmanagedType.U4)] uint ulId, out double pdA1, out double pdA2, out double pdA3);

    /// <summary>
    /// Sets the node rotation angles for each node.
    /// </summary>
    [DispId(59)]
    void SetNodeRotations([In, MarshalAs(UnmanagedType.U4)] uint ulId,
        [In, MarshalAs(UnmanagedType.R8)] double dA1,
        [In, MarshalAs(UnmanagedType.R8)] double dA2,
        [In, MarshalAs(UnmanagedType.R8)] double dA3);

    /// <summary>
    /// Updates the coordinates for a single node.
    /// </summary>
    [DispId(60)]
    void UpdateNode(
    [In, MarshalAs(UnmanagedType.I4)] int lNodeId,
        [In, MarshalAs(UnmanagedType.R8)] double dNewX,
        [In, MarshalAs(UnmanagedType.R8)] double dNewY,
        [In, MarshalAs(UnmanagedType.R8)] double dNewZ);

    /// <summary>
    /// Updates the metrics for the mesh.
    /// </summary>
    [DispId(61)]
    void UpdateMetrics();

    /// <summary>
    /// Frees the memory for any element attributes that are duplicated.
    /// </summary>
    [DispId(62)]
    void CompressOutDuplicateAttributes();

    /// <summary>
    /// Retrieves the number of elements that point to a specified attribute.
    /// </summary>
    [DispId(63)]
    int get_NumElementsForAttributeId(
    [In, MarshalAs(UnmanagedType.I4)] _eAttribute eAttribute,
        [In, MarshalAs(UnmanagedType.I4)] int lId);

    /// <summary>
    /// Generates the counts for an element(s) attribute.
    /// </summary>
    [DispId(64)]
    void GenerateCountsForAttribute([In, MarshalAs(UnmanagedType.I4)] _eAttribute eAttribute);

    /// <summary>
    /// Sets the general numerical data into the GeneralData string within the attributes.
    /// </summary>
    [DispId(65)]
    void put_PseudoData(
    [In, MarshalAs(UnmanagedType.I4)] int iVal,
        [In, MarshalAs(UnmanagedType.R8)] double dVal);

    /// <summary>
    /// Gets the values of the general numeric data string.Use this method when you know the identifier required in the string.
    /// </summary>
    [DispId(66)]
    double get_PseudoData([In, MarshalAs(UnmanagedType.I4)] int newVal);

    /// <summary>
    /// Gets or sets the number of elements in Beam and Pipe Cross-Sectional Element orientation lists.
    /// </summary>
    [DispId(67)]
    int CrossSectionAlignDataCount
    {
        // The getter is declared before the setter because, on a ComImport interface, declaration
        // order fixes the vtable slots, so swapping or inserting members sends early-bound calls
        // to the wrong method. The count is marshaled as a 32-bit signed integer (I4), the same
        // width as the C# int, so no value is truncated or widened at the COM boundary.
        [return: MarshalAs(UnmanagedType.I4)]
        get;
        // Callers set this count alongside SetCrossSectionAlignData and GetCrossSectionAlignData,
        // which each pass one index plus a fixed block of nine doubles, for example 4 entries take
        // 4 × 9 = 36 doubles in all. The shown code does not check or clamp negative or oversized
        // values here, so any range rule is the COM server's.
        [param: In, MarshalAs(UnmanagedType.I4)]
        set;
    }

    /// <summary>
    /// Sets additional Cross-Sectional Element orientation parameters associated with either beam, pipe or gasket model elements.
    /// </summary>
    [DispId(68)]
    void SetCrossSectionAlignData(
    [In, MarshalAs(UnmanagedType.I4)] int newVal,
        [In, MarshalAs(UnmanagedType.U4)] uint topoid,
        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 9, ArraySubType = UnmanagedType.R8)]
        double[] orientation);

    /// <summary>
    /// Gets the Cross-Sectional Element orientation parameters from the beam, pipe or gasket model element.
    /// </summary>
    [DispId(69)]
    void GetCrossSectionAlignData(
    [In, MarshalAs(UnmanagedType.I4)] int newVal,
        [Out, MarshalAs(UnmanagedType.U4)] out uint topoid,
        [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 9, ArraySubType = UnmanagedType.R8)]
        double[] orientation);

    /// <summary>
    /// Checks to see if geometries are equal.
    /// </summary>
    /// <param name="pIFEBody">The body to compare with.</param>
    [DispId(70)]
#pragma warning disable CA1720 // Identifier contains type name
    bool get_IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEBody pIFEBody);
#pragma warning restore CA1720 // Identifier contains type name

    /// <summary>
    /// Gets or sets the body name.
    /// </summary>
    [DispId(71)]
    string BodyName
    {
        // As with PartName, the getter must stay ahead of the setter to keep the vtable layout,
        // and the returned BSTR is converted and freed by the marshaler. Per the BodyId note,
        // results depend on which body is current, so set BodyId first when more than one body is
        // in use.
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        // The new name goes across as a temporary BSTR that is valid only for the call, so the
        // server must copy it to keep it. Passing null sends a null BSTR rather than an empty one,
        // and whether the two are treated alike is up to the COM server.
        [param: In, MarshalAs(UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// Gets the node index for the specified node Id.
    /// </summary>
    [DispId(72)]
    [return: MarshalAs(UnmanagedType.I4)]
    int get_NodeIndexForId([In, MarshalAs(UnmanagedType.I4)] int lNodeId);

    /// <summary>
    /// Populates the corresponding structure member(s) with a sorted list of element Ids corresponding to the specified eAttributeType child node identifier of either eBody or a non-geometry body (eCylinder, eFESWEEP, eShrink, eBOX, or eSPHERE).
    /// </summary>
    [DispId(73)]
    _sIdList GetElementsForAttributeId(
    [In, MarshalAs(UnmanagedType.I4)] _eAttribute eAttribute,
        [In, MarshalAs(UnmanagedType.I4)] int lId);

    /// <summary>
    /// Manage memory for the GetElementsForAttributeType and GetElementsForAttributeId methods.
    /// Use to free memory associated with _sIdList members.
    /// </summary>
    [DispId(74)]
    void FreeMemory([In] ref _sIdList psIdList);

    /// <summary>
    /// Populates an IFEElementsCol interface with element handles corresponding to the specified eAttributeType child node identifier of eBody.
    /// </summary>
    [DispId(75)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetElementsCollForAttributeId(
    [In, MarshalAs(UnmanagedType.I4)] _eAttribute eAttribute,
        [In, MarshalAs(UnmanagedType.I4)] int lId);

    /// <summary>
    /// Removes attributes for a specified element from the model.
    /// </summary> 
    [DispId(77), SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "The correct MELMEDEX name for the API is int. CLSCompliant is assembly level")]
    void RemoveElementAttributes([In, MarshalAs(UnmanagedType.I4)] int lElemId);

    /// <summary>
    /// Gets the unique Id which MELMEDEX uses to cross-reference corresponding materials between AUTOGEN, MELMEDEX, and MELMEDEX DesignModeler.
    /// </summary>
    [DispId(78)]
    string MatDataTransferId { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// Populates the corresponding structure member(s) with a sorted list of element Ids corresponding to the specified eAttributeType child node identifier of either eBody or a non-geometry body (eCylinder, eFESWEEP, eShrink, eBOX, or eSPHERE).
    /// </summary>
    [DispId(79)]
    void GetElementsForAttributeType(
    [In, MarshalAs(UnmanagedType.I4)] _eAttribute eAttribute,
        [Out] out _sIdList pElementIds,
        [Out] out _sIdList pAttributeIds);

    /// <summary>
    /// Checks if the model has any node rotations (Beam and Pipe elements only).
    /// </summary>
    [DispId(80)]
    bool HasNodeRotations();

    /// <summary>
    /// Updates the nodes of the specified element.
    /// </summary>
    [DispId(82)]
    void UpdateElementNodes(
    [In, MarshalAs(UnmanagedType.I4)] int iElemId,
        [In] ref int pNodeIds);

    #endregion //Interface Methods
}
