namespace Melmedex.Common.Interop.MappingWrapper
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;

    /// <summary>
    /// Encapsulates a 3D mesh with different results associated.
    /// </summary>
    [ComImport]
    [Guid("afde9db8-b9ae-4022-878b-4d5bc8d7c401")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsMappingMesh
    {
        /// <summary>
        /// Represents the type of a mesh.
        /// </summary>
        /// <value>Mesh type</value>
        /// <returns>void</returns>
        MappingMeshType Type { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }

        /// <summary>
        /// Initialize a mapping mesh with source data.
        /// </summary>
        /// <param name="pData">mesh and result data</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In][MarshalAs(UnmanagedType.Interface)] IAnsMappingInitialData pData);

        /// <summary>
        /// The result keys of the mesh.
        /// </summary>
        /// <remarks>This is mostly used by vector contours.</remarks>
        /// <value>Result keys</value>
        /// <returns>IAnsBSTRColl</returns>
        IAnsBSTRColl Keys { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.Interface)]set; }

        /// <summary>
        /// Get the multi-components result keys by a specified main key.
        /// </summary>
        /// <param name="bskey">Result main key</param>
        /// <returns>IAnsBSTRColl</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_MultiComponentKeys([In][MarshalAs(UnmanagedType.BStr)] string bskey);

        /// <summary>
        /// Add a node.
        /// </summary>
        /// <param name="nodeId">ID of the node.  Must not be zero.</param>
        /// <param name="x">Node X coordinate.</param>
        /// <param name="y">Node Y coordinate.</param>
        /// <param name="z">Node Z coordinate.</param>
        /// <param name="_value">The node value for the default key.  Used only for "scaler" meshes with the default key
        /// (it is ignored when any other key is specified).</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddNode([In] int nodeId, [In] double x, [In] double y, [In] double z, [In] double _value);

        /// <summary>
        /// Add a node for a shell mesh.
        /// </summary>
        /// <param name="nodeId">ID of the node.  Must not be zero.</param>
        /// <param name="x">Node X coordinate.</param>
        /// <param name="y">Node Y coordinate.</param>
        /// <param name="z">Node Z coordinate.</param>
        /// <param name="offset">The offset of the node shell layer. This is a dimension in meter
        /// and must have a value between zero and 1. Use 0 for the bottom shell and
        /// 1 for the top shell. For the other layers, use a value between those values.</param>
        /// <param name="thickness">The thickness of the shell.  It must be the same for all
        /// the layers of the same node. Use the same thickness as the one used for the top
        /// and bottom layer. Note that there is a minimum thickness. This will be set
        /// automatically, for computing purposes. For this reason, you need to check the
        /// thickness after you have added all layers, for each node, and if needed, add
        /// the missing layers.</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddShellNode([In] int nodeId, [In] double x, [In] double y, [In] double z, [In] double offset, [In] double thickness);

        /// <summary>
        /// Sets the node multiple result values corresponding to the keys set in the Keys property.
        /// </summary>
        /// <param name="nodeId">ID of the node.  Must not be zero.</param>
        /// <param name="x">Node X coordinate.</param>
        /// <param name="y">Node Y coordinate.</param>
        /// <param name="z">Node Z coordinate.</param>
        /// <param name="pValues">A list of doubles representing the node result values for each key specified in the
        /// Keys property.</param>
        /// <remarks>For more information, see Mechanical API mappingTypes.Keys.htm.</remarks>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddNodeMultiValues([In] int nodeId, [In] double x, [In] double y, [In] double z, [In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pValues);

        /// <summary>
        /// Add an element.
        /// </summary>
        /// <param name="type">Element type of the element.</param>
        /// <param name="elemId">ID of the element.  Must not be zero.</param>
        /// <param name="pNodeIdList">A list of node IDs in order according to the standard node numbering of the element shape.</param>
        /// <remarks>This will throw an exception if there is an element with the given ID already in the mesh.</remarks>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddElement([In] MappingElementShape type, [In] int elemId, [In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl pNodeIdList);

        /// <summary>
        /// Used only for shell mesh.
        /// </summary>
        /// <param name="type">Element type of the element.</param>
        /// <param name="elemId">ID of the element.  Must not be zero.</param>
        /// <param name="pNodeIdList">A list of node IDs in order according to the standard node numbering of the element shape.</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddLayeredElement([In] MappingElementShape type, [In] int elemId, [In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl pNodeIdList, [In] double offset, [In] int nLayers, [In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pThickness);

        /// <summary>
        /// The node count of the mesh.
        /// </summary>
        /// <value>Node count</value>
        /// <returns>Integer</returns>
        int NodeCount { [MethodImpl(MethodImplOptions.InternalCall)]get; }

        /// <summary>
        /// The element count of the mesh.
        /// </summary>
        /// <value>Element count</value>
        /// <returns>Integer</returns>
        int ElementCount { [MethodImpl(MethodImplOptions.InternalCall)]get; }

        /// <summary>
        /// The maximum node ID of all nodes in the mesh.
        /// </summary>
        /// <value>Maximum node ID</value>
        /// <returns>Integer</returns>
        int MaxNodeId { [MethodImpl(MethodImplOptions.InternalCall)]get; }

        /// <summary>
        /// The maximum element ID of all elements in the mesh.
        /// </summary>
        /// <value>Maximum element ID</value>
        /// <returns>Integer</returns>
        int MaxElementId { [MethodImpl(MethodImplOptions.InternalCall)]get; }

        /// <summary>
        /// Used only for shell mesh.
        /// </summary>
        /// <value>Maximum number of nodes that any element may contain in the mesh.</value>
        /// <returns>Integer</returns>
        int MaxNodesPerElement { [MethodImpl(MethodImplOptions.InternalCall)]get; }

        /// <summary>
        /// The maximum number of layers in the in the mesh.
        /// </summary>
        /// <value>Maximum layer</value>
        /// <returns>Integer</returns>
        int MaxLayer { [MethodImpl(MethodImplOptions.InternalCall)]get; }

        /// <summary>
        /// Get the data (a list of node IDs and a correspond list of values) by a specified key.
        /// </summary>
        /// <param name="key">The specified key.</param>
        /// <param name="ppIds">An array of node IDs.</param>
        /// <param name="ppValues">An array of result values corresponding to ppIds.</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDataByKey([In][MarshalAs(UnmanagedType.BStr)] string key, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues);

        /// <summary>
        /// Get the multi-component data (a list of node IDs and a corresponding list of values) by a main key and an
        /// index.
        /// </summary>
        /// <param name="key">The specified main key.</param>
        /// <param name="index">The index of auxiliary key in the list returned by IAnsMappingMesh::get_MultiComponentKeys.</param>
        /// <param name="ppIds">An array of node IDs.</param>
        /// <param name="ppValues">An array of result values corresponding to the ppIds</param>
        /// <remarks>The magnitude is not computed.</remarks>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMultiComponentDataByKey([In][MarshalAs(UnmanagedType.BStr)] string key, [In] int index, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues);

        /// <summary>
        /// Get the multi-component data according to the specified result keys. The data contains a list of node IDs
        /// and a corresponding list of values of all the result keys and the magnitude.
        /// </summary>
        /// <param name="XKey">Result key</param>
        /// <param name="YKey">Result key</param>
        /// <param name="ZKey">Result key</param>
        /// <param name="ppIds">An array of node IDs.</param>
        /// <param name="ppUXColl">An array of result values corresponding to the node IDs.</param>
        /// <param name="ppUYColl">An array of result values corresponding to the node IDs.</param>
        /// <param name="ppUZColl">An array of result values corresponding to the node IDs.</param>
        /// <param name="ppMagColl">An array of result values corresponding to the node IDs.</param>
        /// <remarks>There must be three keys (in XKey, YKey, and ZKey).</remarks>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetUnitAndMagnitudeData([In][MarshalAs(UnmanagedType.BStr)] string XKey, [In][MarshalAs(UnmanagedType.BStr)] string YKey, [In][MarshalAs(UnmanagedType.BStr)] string ZKey, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppUXColl, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppUYColl, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppUZColl, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppMagColl);

        /// <summary>
        /// Add nodes.
        /// </summary>
        /// <param name="pIds">An array of node IDs. Must not be zero.</param>
        /// <param name="pLocs">An array of node locations.</param>
        /// <param name="pKeys">An array of result keys. The number of result keys corresponds to number of keys set
        /// in IAnsMappingMesh::Keys. It must be larger than 1.</param>
        /// <param name="pValues">An array of result values corresponding to the pKeys.</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddNodes([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pIds, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZColl pLocs, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pKeys, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pValues);

        /// <summary>
        /// Add elements all at once.
        /// </summary>
        /// <param name="type">Element type of the element.</param>
        /// <param name="pIds">An array of element IDs.</param>
        /// <param name="numNodesPerElement">Number of nodes per the element. It is the size of pNodeIdList.</param>
        /// <param name="pNodeIdList">An array of node IDs for all the elements.</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddElements([In] MappingElementShape type, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pIds, [In] int numNodesPerElement, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pNodeIdList);

        /// <summary>
        /// Get the converted data by a key and a conversion option. The data contains a list of node IDs and a
        /// corresponding list of converted values.
        /// </summary>
        /// <param name="conversion">Conversion option</param>
        /// <param name="key">The result key.</param>
        /// <param name="ppIds">An array of node IDs.</param>
        /// <param name="ppValues">An array of converted result values corresponding to the ppIds.</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetConvertedDataByKey([In] ConversionOptions conversion, [In][MarshalAs(UnmanagedType.BStr)] string key, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues);

        /// <summary>
        /// Get nodes locations.
        /// </summary>
        /// <param name="ppX">X-coordinates of the nodes</param>
        /// <param name="ppY">Y-coordinates of the nodes</param>
        /// <param name="ppZ">Z-coordinates of the nodes</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNodes([MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppX, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppY, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppZ);

        /// <summary>
        /// Get nodes locations by a specified layer.
        /// </summary>
        /// <param name="layer">layer index</param>
        /// <param name="shellThicknessFactor">Shell thickness factor. This is used only for shell meshes. Otherwise,
        /// the argument is ignored. This factor will be multiplied with the shell thickness to compute the nodes.</param>
        /// <param name="ppX">X-coordinates of the nodes in the layer</param>
        /// <param name="ppY">Y-coordinates of the nodes in the layer</param>
        /// <param name="ppZ">Z-coordinates of the nodes in the layer</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNodeLocations([In] int layer, [In] double shellThicknessFactor, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppX, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppY, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppZ);

        /// <summary>
        /// Get the Mapping CSYS transformation matrix data.
        /// </summary>
        /// <param name="ppAngles">3 x 3 matrix dimension. Data must be in row major order.</param>
        /// <param name="ppTranslations">1 x 3 translations to the csys transformation</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCSYSData([MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppAngles, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppTranslations);

        /// <summary>
        /// The ID of the mesh.
        /// </summary>
        /// <remarks>Used only for vector init data.</remarks>
        /// <value>The ID of the mesh</value>
        /// <returns>int</returns>
        int Id { [MethodImpl(MethodImplOptions.InternalCall)]get; }

        /// <summary>
        /// Adds one double result value under the given result key, passed to the native side as a
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddValue([In][MarshalAs(UnmanagedType.BStr)] string key, [In] double _value);

        /// <summary>
        /// Get the vector data by three keys.
        /// </summary>
        /// <param name="keys">Three keys.</param>
        /// <param name="ppIds">IDs in a collection</param>
        /// <param name="ppValues1">Values corresponding to the first key in keys</param>
        /// <param name="ppValues2">Values corresponding to the second key in keys</param>
        /// <param name="ppValues3">Values corresponding to the third key in keys</param>
        /// <remarks>Used only for vectors.</remarks>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVectorByKeys([In][MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl keys, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues1, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues2, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues3);

        /// <summary>
        /// Performs a coordinate transform.
        /// </summary>
        /// <remarks>This method is used only for vectors.</remarks>
        /// <param name="ppValuesLocal1">X-coordinates of local vectors.</param>
        /// <param name="ppValuesLocal2">Y-coordinates of local vectors.</param>
        /// <param name="ppValuesLocal3">Z-coordinates of local vectors.</param>
        /// <param name="ppValuesGlobal1">X-coordinates of global vectors.</param>
        /// <param name="ppValuesGlobal2">Y-coordinates of global vectors.</param>
        /// <param name="ppValuesGlobal3">Z-coordinates of global vectors.</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformLocalToGlobal([In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl ppValuesLocal1, [In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl ppValuesLocal2, [In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl ppValuesLocal3, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValuesGlobal1, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValuesGlobal2, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValuesGlobal3);

        /// <summary>
        /// Add a scalar value at node.
        /// </summary>
        /// <remarks>This method must be called only for element mesh.</remarks>
        /// <param name="key">The key of the result data.  Only used for element nodal averaging types, otherwise it
        /// is ignored.</param>
        /// <param name="elementId">The id of the element.</param>
        /// <param name="nodeId">The id of the node.</param>
        /// <param name="_value">The scalar value at node.</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddElementValue([In][MarshalAs(UnmanagedType.BStr)] string key, [In] int elementId, [In] int nodeId, [In] double _value);

        /// <summary>
        /// Gets the dynamic CSYS transformation matrix data.
        /// </summary>
        /// <param name="ppAngles">3 x 3 matrix dimension. Data must be in row major order.</param>
        /// <param name="ppTranslations">1 x 3 translations to the csys transformation.</param>
        /// <remarks>The mesh's _coordSys field is set to the CSYS ID that identifies the local coordinate system when
        /// initialized data has more than one CSYS. \n It is set to 0 otherwise (default).</remarks>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDynamicCSYSData([MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppAngles, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppTranslations);

        /// <summary>
        /// Add a unit variable for the specified key. Note that this must be called after the results have been added.
        /// </summary>
        /// <param name="key">The key of the result data.</param>
        /// <param name="unitcategory">Unit category.</param>
        /// <param name="unitstring">The unit string.</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddVariable([In][MarshalAs(UnmanagedType.BStr)] string key, [In][MarshalAs(UnmanagedType.BStr)] string unitcategory, [In][MarshalAs(UnmanagedType.BStr)] string unitstring);

        /// <summary>
        /// Add a value for each node of the element. If the result type is computed using element nodal averaging,
        /// only add a value for the 3 vertex nodes.
        /// </summary>
        /// <remarks>This method must be called after mesh is initialized.</remarks>
        /// <param name="key">The key of the result data.</param>
        /// <param name="elementId">The id of the element.</param>
        /// <param name="pNodeIds">A list of node IDs of the element.</param>
        /// <param name="pValues">A list of values corresponding to each node ID.</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddElementValues([In][MarshalAs(UnmanagedType.BStr)] string key, [In] int elementId, [In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl pNodeIds, [In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pValues);

        /// <summary>
        /// Add a value for each node of the element.
        /// </summary>
        /// <remarks>This method is used only for layered element which only can be added onto a layered mesh.
        /// This method must be called after mesh is initialized.</remarks>
        /// <param name="key">The key of the result data.</param>
        /// <param name="elementId">The id of the element.</param>
        /// <param name="pNodeIds">A list of node IDs of the element.</param>
        /// <param name="layerIdx">Layer index. The index is 1-based.</param>
        /// <param name="pValues">A list of values corresponding to each node ID.</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddLayeredElementValues([In][MarshalAs(UnmanagedType.BStr)] string key, [In] int elementId, [In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl pNodeIds, [In] int layerIdx, [In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pValues);

        /// <summary>
        /// Add a value at node.
        /// </summary>
        /// <remarks>This method must be called after all the nodes are added.</remarks>
        /// <param name="key">The key of the result data.</param>
        /// <param name="index">The 1-based node index at which to add the value.</param>
        /// <param name="_value">The scaler value at the given node.</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddLayeredNodeValue([In][MarshalAs(UnmanagedType.BStr)] string key, [In] int index, [In] double _value);

        /// <summary>
        /// Get the result keys. This returns the same result as IAnsMappingMesh::Keys.
        /// </summary>
        /// <value>Result keys</value>
        /// <returns>IAnsBSTRColl</returns>
        IAnsBSTRColl Components { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// Get the element data of the mesh.
        /// </summary>
        /// <param name="vbGetNodeIndices">When true, node indices are returned instead of node IDs.</param>
        /// <param name="ppElemIds">An array of element IDs.</param>
        /// <param name="ppElemTypes">An array of element types corresponding to the element IDs.</param>
        /// <param name="ppElemNodeIds">An array of the node IDs of all the elements.</param>
        /// <param name="ppNodesPerElement">An array of the number of nodes of each element.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetElementData([In] bool vbGetNodeIndices, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppElemIds, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppElemTypes, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppElemNodeIds, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppNodesPerElement);

        /// <summary>
        /// Get the skin of a mesh. This returns the same result as IAnsMappingMesh::get_SkinForKeys.
        /// </summary>
        /// <value>Mapped skin</value>
        /// <returns><see cref="IMelvirenMappingSkin">Mapping skin</see>.</returns>
        IMelvirenMappingSkin Skin { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// Compute the vector components of the results along the specified directions.
        /// </summary>
        /// <param name="vbGlobal">When false, computations are performed based on the X, Y, and Z keys.</param>
        /// <param name="XKey">Result key</param>
        /// <param name="YKey">Result key</param>
        /// <param name="ZKey">Result key</param>
        /// <param name="dComponentVals">Three values each corresponding to the specified key</param>
        /// <param name="dTotalMag">The total magnitude of the results along the X, Y, and Z keys.</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCalculatedVectorResults([In] bool vbGlobal, [In][MarshalAs(UnmanagedType.BStr)] string XKey, [In][MarshalAs(UnmanagedType.BStr)] string YKey, [In][MarshalAs(UnmanagedType.BStr)] string ZKey, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dComponentVals, out double dTotalMag);

        /// <summary>
        /// Get the node IDs.
        /// </summary>
        /// <returns>An array of node IDs</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIntColl GetNodeIds();

        /// <summary>
        /// Extract a mesh from an element nodal result component.
        /// </summary>
        /// <param name="name">The specified component name</param>
        /// <param name="pComponentType">The component type</param>
        /// <returns>Mapping mesh</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMappingMesh get_ComponentAsMesh([In][MarshalAs(UnmanagedType.BStr)] string name, out MapComponentType pComponentType);

        /// <summary>
        /// Get the skin for a specified key.
        /// </summary>
        /// <param name="key">The key</param>
        /// <returns>The skin</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenMappingSkin get_SkinForKey([In][MarshalAs(UnmanagedType.BStr)] string key);

        /// <summary>
        /// Returns an approximate external skin of the mesh based on element sides with the given keys.
        /// </summary>
        /// <param name="pKeys">List of keys used for computing if this mapping mesh is "uptodate" and will not be
        /// updated again if UptoDate is called again without a matching call to Update.</param>
        /// <returns>The approximate external skin of the mesh based on element sides.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenMappingSkin get_SkinForKeys([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pKeys);

        /// <summary>
        /// Get the specified layer name. The <c>layerIdx</c> is 1-based.
        /// Available only for shell meshes.
        /// </summary>
        /// <param name="layerIdx">Layer index</param>
        /// <returns>Layer name</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LayerName([In] int layerIdx);

        /// <summary>
        /// Set the specified layer name. The <c>layerIdx</c> is 1-based.
        /// Available only for shell meshes.
        /// </summary>
        /// <param name="layerIdx">Layer index</param>
        /// <param name="bsName">Layer name</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_LayerName([In] int layerIdx, [In][MarshalAs(UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// Get the specified layer thickness. The <c>layerIdx</c> is 1-based.
        /// Available only for shell meshes.
        /// </summary>
        /// <param name="layerIdx">Layer index</param>
        /// <returns>Layer thickness</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_LayerThickness([In] int layerIdx);

        /// <summary>
        /// Set the specified layer thickness. The <c>layerIdx</c> is 1-based.
        /// Available only for shell meshes.
        /// </summary>
        /// <param name="layerIdx">Layer index</param>
        /// <param name="thickness">Layer thickness</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_LayerThickness([In] int layerIdx, [In] double thickness);

        /// <summary>
        /// Set the offset.
        /// Available only for shell meshes.
        /// </summary>
        /// <value>Offset</value>
        double Offset { [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }

        /// <summary>
        /// Get the specified layer is active or not. The <paramref name="layerIdx"/> is 1-based.
        /// Available only for shell meshes.
        /// </summary>
        /// <param name="layerIdx">Layer index</param>
        /// <returns><c>True</c> if active</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_LayerActive([In] int layerIdx);

        /// <summary>
        /// Set the specified layer active or not. The <paramref name="layerIdx"/> is 1-based. Available only for shell
        /// meshes.
        /// </summary>
        /// <param name="layerIdx">Layer index</param>
        /// <param name="vbActive">If <c>True</c>, set the layer as active.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_LayerActive([In] int layerIdx, [In] bool vbActive);

        /// <summary>
        /// Get locations for nodes from all layers. Available only for shell meshes.
        /// </summary>
        /// <param name="pLayers">Layers</param>
        /// <param name="ppX">X-coordinates of the nodes in all the layers</param>
        /// <param name="ppY">Y-coordinates of the nodes in all the layers</param>
        /// <param name="ppZ">Z-coordinates of the nodes in all the layers</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetExpandedMeshNodes([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pLayers, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppX, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppY, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppZ);

        /// <summary>
        /// Get node IDs from all layers. Available only for shell meshes.
        /// </summary>
        /// <param name="pLayers">Layers</param>
        /// <returns>Node IDs</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl GetExpandedMeshNodeIds([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pLayers);

        /// <summary>
        /// Determine if this mesh is up to date with all the defaults. Note that if any mapped data is deleted before calling UptoDate,
        /// this method will return <c>True</c> (meaning up to date) when the data has not been updated yet.
        /// Available only for shell meshes.
        /// </summary>
        /// <returns><c>True</c> if up to date.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool UptoDate();

        /// <summary>
        /// Update the mesh.
        /// Note that calling this method with no arguments (or a nullptr for the progress indicator) does not
        /// update the mesh! There must be some keys set in <c>IAnsMappingMesh.Keys</c>.
        /// </summary>
        /// <param name="piProgress">Progress bar</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Update([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        /// <summary>
        /// Get the range for the specified key
        /// </summary>
        /// <param name="key">Result key</param>
        /// <param name="pdMin">Minimum</param>
        /// <param name="pdMax">Maximum</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRange([In][MarshalAs(UnmanagedType.BStr)] string key, out double pdMin, out double pdMax);

        /// <summary>
        /// Reset thickness from the thickness data file. Available only for shell meshes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetLayerThicknessFromFile();

        /// <summary>
        /// Get the collection of doubles used to edit a SheetGridMapper.
        /// Available only for shell meshes.
        /// </summary>
        /// <param name="iLayer">Layer index</param>
        /// <returns>A <c>Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl</c> with aspect ratio, stretch ratio,
        /// weight, number of elements, mean, max, min, and standard deviation of the edge lengths.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl GetGridInfo(int iLayer);

        /// <summary>
        /// Get information about the shell mapping meshes vias.
        /// </summary>
        /// <remarks>This method will be made private in the next version after 7.0. For more information, see
        /// <a href="MDO221027_03">Migrating Shell Methods and Interfaces to .NET</a> in the Mechanical Application Customization Guide and
        /// NET.htm for more information and how to use the corresponding .NET APIs.</remarks>
        /// <param name="nViaGrps">Number of via groups</param>
        /// <param name="ppViaGrps">XML string</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetViaInfo(out int nViaGrps, [Out]nint ppViaGrps);

        /// <summary>
        /// Remove the specified variable. Available only for element meshes.
        /// </summary>
        /// <param name="key">The key of the result data.  Only used for element nodal averaging types, otherwise it
        /// is ignored.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveVariable([In][MarshalAs(UnmanagedType.BStr)] string key);

        /// <summary>
        /// Add nodes all at once for optimization. Available only for element meshes.
        /// </summary>
        /// <param name="iNodeCount">Node count</param>
        /// <param name="piNodeIAnsXYZ">Nodes</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddNodesFast([In] int iNodeCount, [In] nint piNodeIAnsXYZ);

        /// <summary>
        /// Get the data by a specified key. The performance is increased significantly than <c>GetDataByKey()</c>.
        /// Available only for element meshes.
        /// </summary>
        /// <remarks>For more information, see <a href="MDO210527_01">Method Substitution in the .NET Wrapper</a> in the
        /// Mechanical Application Customization Guide.</remarks>
        /// <param name="key">The specified key.</param>
        /// <param name="ppIds">An array of node IDs.</param>
        /// <param name="ppValues">An array of result values corresponding to ppIds.</param>
        /// <param name="piCount">Data size</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetDataByKeyArray([In][MarshalAs(UnmanagedType.BStr)] string key, [Out]nint ppIds, [Out]nint ppValues, out int piCount);

        /// <summary>
        /// Get the multi-component data by a main key and an index. The performance is increased significantly ran
        /// <c>GetMultiComponentDataByKey()</c>. Available only for element meshes.
        /// </summary>
        /// <remarks>For more information, see <a href="MDO210527_01">Method Substitution in the .NET Wrapper</a>
        /// in the Mechanical Application Customization Guide.</remarks>
        /// <param name="key">The specified main key.</param>
        /// <param name="index">The index of auxiliary key in the list returned by <c>IAnsMappingMesh::get_MultiComponentKeys</c>.</param>
        /// <param name="ppIds">An array of node IDs.</param>
        /// <param name="ppValues">An array of result values corresponding to the ppIds</param>
        /// <param name="piCount">Data size</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetMultiComponentDataByKeyArray([In][MarshalAs(UnmanagedType.BStr)] string key, [In] int index, [Out]nint ppIds, [Out]nint ppValues, out int piCount);

        /// <summary>
        /// Get the converted data by a key and a conversion option. The performance is increased significantly than
        /// <c>GetConvertedDataByKey()</c>. Available only for element meshes.
        /// </summary>
        /// <remarks>For more information, see <a href="MDO210527_01">Method Substitution in the .NET Wrapper</a>
        /// in the Mechanical Application Customization Guide.</remarks>
        /// <param name="conversion">Conversion option</param>
        /// <param name="key">The result key.</param>
        /// <param name="ppIds">An array of node IDs.</param>
        /// <param name="ppValues">An array of converted result values corresponding to the ppIds.</param>
        /// <param name="piCount">Data size</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetConvertedDataByKeyArray([In]ConversionOptions conversion, [In][MarshalAs(UnmanagedType.BStr)] string key, [Out]nint ppIds, [Out]nint ppValues, out int piCount);

        /// <summary>
        /// Add an element. The performance is increased significantly than utilizing <c>AddElement()</c>.
        /// Available only for element meshes.
        /// </summary>
        /// <remarks>This will throw an exception if there is an element with the given ID already in the mesh.
        /// For more information, see <a href="MDO210527_01">Method Substitution in the .NET Wrapper</a> in the
        /// Mechanical Application Customization Guide.</remarks>
        /// <param name="type">Element type of the element.</param>
        /// <param name="elemId">ID of the element.  Must not be zero.</param>
        /// <param name="iNodeCount">Node count</param>
        /// <param name="pNodeIdList">A list of node IDs in order according to the standard node numbering of the element shape.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddElementArray([In] MappingElementShape type, [In] int elemId, [In] int iNodeCount, [In]ref int pNodeIdList);

        /// <summary>
        /// Add a layered element. The performance is increased significantly ran <c>AddLayeredElement()</c>.
        /// Available only for layered mesh.
        /// </summary>
        /// <remarks>For more information, see <a href="MDO210527_01">Method Substitution in the .NET Wrapper</a>
        /// in the Mechanical Application Customization Guide.</remarks>
        /// <param name="type">Element type of the element.</param>
        /// <param name="elemId">ID of the element.  Must not be zero.</param>
        /// <param name="iNodeCount">Node count</param>
        /// <param name="pNodeIdList">A list of node IDs in order according to the standard node numbering of the element shape.</param>
        /// <param name="offset">The offset of the node shell layer.</param>
        /// <param name="nLayers">Number of layers.</param>
        /// <param name="pThickness">Layered thickness.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddLayeredElementArray([In] MappingElementShape type, [In] int elemId, [In] int iNodeCount, [In]ref int pNodeIdList, [In] double offset, [In] int nLayers, [In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pThickness);

        /// <summary>
        /// Add a value for each node of the element. The <c>AddElementValuesArray</c> method increases performance significantly than
        /// <c>AddElementValues()</c>. Available only for element meshes.
        /// </summary>
        /// <remarks>For more information, see <a href="MDO210527_01">Method Substitution in the .NET Wrapper</a> in the
        /// Mechanical Application Customization Guide.</remarks>
        /// <param name="key">The key of the result data.</param>
        /// <param name="elementId">The id of the element.</param>
        /// <param name="iNodeCount">Node count</param>
        /// <param name="pNodeIds">A list of node IDs of the element.</param>
        /// <param name="pValues">A list of values corresponding to each node ID.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddElementValuesArray([In][MarshalAs(UnmanagedType.BStr)] string key, [In] int elementId, [In] int iNodeCount, [In]ref int pNodeIds, [In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pValues);

        /// <summary>
        /// Add a value for each node of the element. The <c>AddLayeredElementValuesArray</c> method increases performance significantly than
        /// <c>AddLayeredElementValues()</c>. Available only for element meshes.
        /// </summary>
        /// <remarks>For more information, see <a href="MDO210527_01">Method Substitution in the .NET Wrapper</a> in the
        /// Mechanical Application Customization Guide.</remarks>
        /// <param name="key">The key of the result data.</param>
        /// <param name="elementId">The id of the element.</param>
        /// <param name="iNodeCount">Node count</param>
        /// <param name="pNodeIds">A list of node IDs of the element.</param>
        /// <param name="layerIdx">Layer index. The index is 1-based.</param>
        /// <param name="pValues">A list of values corresponding to each node ID.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddLayeredElementValuesArray([In][MarshalAs(UnmanagedType.BStr)] string key, [In] int elementId, [In] int iNodeCount, [In]ref int pNodeIds, [In] int layerIdx, [In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pValues);

        /// <summary>
        /// Add a value at element that uses the <c>MELMEDEX.Utility.Numerics.doubleArray</c> class for speed. Available only for visco-elasticity .NET result objects.
        /// </summary>
        /// <remarks>For more information on visco-elasticity .NET result objects, see Viscoelasticity Object Model
        /// in the <i>Mechanical Application User's Guide</i>.</remarks>
        /// <param name="key">The unique key for this value type.</param>
        /// <param name="pValues">The vector of input values. </param>
        /// <param name="dataSize">The number of values from the start of pValues to add.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddValues([In][MarshalAs(UnmanagedType.BStr)] string key, [In] ref double pValues, [In] int dataSize);
    }
}
