namespace Melmedex.Common.Interop.DSSelection
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    // Summary:
    //     Methods supported by the IWBSelection interface. The interface also supports
    //     other inherited methods.
    [Guid("19d8853b-5652-4fc1-b50d-cd1cfd51d6f3")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBSelection
    {
        /// <summary>
        /// The getter and setter share DispId 1, and the value is marshalled as IDispatch in both
        /// directions.
        /// </summary>
        [DispId(1)]
        object PartMgr { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param: MarshalAs(UnmanagedType.IDispatch)] [param: In] set; }

        //
        // Summary:
        //     Count of selected parts
        [DispId(2)]
        uint Parts { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; }

        //
        // Summary:
        //     Count of selected faces
        [DispId(3)]
        uint Faces { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; }

        //
        // Summary:
        //     Count of selected edges
        [DispId(4)]
        uint Edges { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)] get; }

        //
        // Summary:
        //     Count of selected vertices
        [DispId(5)]
        uint Vertices { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)] get; }

        //
        // Summary:
        //     Count of selected cylinders
        [DispId(6)]
        uint Cylinders { [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)] get; }

        //
        // Summary:
        //     Clears current selection list.
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        //
        // Summary:
        //     Perform device face selection.
        //
        // Parameters:
        //   partId:
        //     ID of the part.
        //
        //   topoId:
        //     Topology ID of the entity.
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ForceSelect([In][MarshalAs(UnmanagedType.Struct)] object partId, [In][MarshalAs(UnmanagedType.Struct)] object topoId);

        //
        // Summary:
        //     Retreives the identifier of a specific selected part/body.
        //
        // Parameters:
        //   index:
        //     Index of the part/body in the selection.
        //
        // Returns:
        //     A text characteristic.
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_SelectedPart([In] int index);
        //
        // Summary:
        //     Returns a string representation of a selected object.
        //
        // Parameters:
        //   index:
        //     Index of string that represents the selected entity.
        //
        // Returns:
        //     Returned text string.
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_SelectedEntity([In] int index);

        //
        // Summary:
        //     Selects all objects in the current database.
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void selectAll();

        //
        // Summary:
        //     Selects an adjacent face.
        //
        // Parameters:
        //   adjacentAngle:
        //     Value of the angle.
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void adjacentSelect([In] double adjacentAngle);

        //
        // Summary:
        //     Get the intormation about the distance between 2 vertices.
        //
        // Parameters:
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        //   sigDigits:
        //     The amount of significant digits in a tring.
        //
        // Returns:
        //     Returned text string.
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DistanceBetweenVertices([In] int currentUnits, [In] int partUnits, [In] int sigDigits);
        //
        // Summary:
        //     Returs the location of a vertex as a text string.
        //
        // Parameters:
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     The location of a vertex as a text string.
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LocationofVertex([In] int currentUnits, [In] int partUnits);
        //
        // Summary:
        //     Returns the volume of a part/body as a text string.
        //
        // Parameters:
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     String representation of the selected part's volume.
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_VolumeofPart([In] int currentUnits, [In] int partUnits);
        //
        // Summary:
        //     Returvs the surface area of a face as a text string.
        //
        // Parameters:
        //   currentUnits:
        //     The current selected units.
        //
        //   partUnits:
        //     Part units.
        //
        //   sigDigits:
        //     Number of significant digits.
        //
        // Returns:
        //     Returned the value as a text string.
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_SurfaceAreaofFaces([In] int currentUnits, [In] int partUnits, [In] int sigDigits);
        //
        // Summary:
        //     Returns the length of an edge as a text string.
        //
        // Parameters:
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        //   sigDigits:
        //     Number of significant digits.
        //
        // Returns:
        //     The length of an edge.
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LengthofEdge([In] int currentUnits, [In] int partUnits, [In] int sigDigits);

        //
        // Summary:
        //     Returns the body collection as an IAnsPtrColl object.
        //
        // Parameters:
        //   ulPartId:
        //     ID of the part to analyze (if any).
        //
        // Returns:
        //     Returns the body collection
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_BodyColl([In] uint ulPartId);

        //
        // Summary:
        //     Returns the face collection as an IAnsPtrColl object.
        //
        // Parameters:
        //   ulPartId:
        //     ID of the part to analyze (if any).
        //
        // Returns:
        //     Returns the face collection
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_FaceColl([In] uint ulPartId);

        //
        // Summary:
        //     Returns the edge collection as an IAnsPtrColl object
        //
        // Parameters:
        //   ulPartId:
        //     ID of the part to analyze (if any).
        //
        // Returns:
        //     Returns the edge collection
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_EdgeColl([In] uint ulPartId);

        //
        // Summary:
        //     Returns the vertex collection as an IAnsPtrColl object.
        //
        // Parameters:
        //   ulPartId:
        //     ID of the part to analyze (if any).
        //
        // Returns:
        //     Returns the vertex collection
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_VertexColl([In] uint ulPartId);

        //
        // Summary:
        //     Count of selected circles.
        [DispId(20)]
        uint Circles { [MethodImpl(MethodImplOptions.InternalCall)][DispId(20)] get; }

        //
        // Summary:
        //     Retreives the ID of a specific selected part.
        //
        // Parameters:
        //   index:
        //     Index of the part in selection.
        //
        // Returns:
        //     Part id requested
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint get_SelectedPartID([In] int index);


        //
        // Summary:
        //     Retreives the ID of a specific selected topology ID (ie face ID of a selected
        //     face).
        //
        // Parameters:
        //   index:
        //     Index of the topological entity.
        //
        // Returns:
        //     Returns the id of a specific selected topology.
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint get_SelectedEntityTopoID([In] int index);

        //
        // Summary:
        //     Number of faces selected for intersection.
        [DispId(27)]
        uint SelectedCount { [MethodImpl(MethodImplOptions.InternalCall)][DispId(27)] get; }

        //
        // Summary:
        //     Flood (Adjacent) selects the region of a mesh vew
        //
        // Parameters:
        //   adjacentAngle:
        //     Value of adjacent angle
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void floodSelect([In] double adjacentAngle);

        //
        // Summary:
        //     Selects an entity with the specified part and toporogy ID.
        //
        // Parameters:
        //   partId:
        //     Part ID.
        //
        //   topoId:
        //     Topology ID.
        //
        //   bShouldDraw:
        //     Option to highlight the selection (true) or not (false).
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddToSelection(uint partId, uint topoId, bool bShouldDraw);

        //
        // Summary:
        //     Add an entity to the selection list that may be heterogeneous
        //
        // Parameters:
        //   partId:
        //     Part ID.
        //
        //   topoId:
        //     Topology ID.
        //
        //   bShouldDraw:
        //     Option to highlight the selection (true) or not (false).
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddToHeterogeneousSelection(uint partId, uint topoId, bool bShouldDraw);

        //
        // Summary:
        //     Removes an entity fromt the selection with the specified part and toporogy
        //     ID.
        //
        // Parameters:
        //   partId:
        //     Part ID.
        //
        //   topoId:
        //     Topology ID.
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveFromSelection(uint partId, uint topoId);

        //
        // Summary:
        //     Select Ans Information
        //
        // Parameters:
        //   piAnsInformationDisp:
        //     Information that can be displayed in Melmedex window.
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SelectAnsInformation([In][MarshalAs(UnmanagedType.IDispatch)] object piAnsInformationDisp);

        //
        // Summary:
        //     Gets the application reference ID of a specific selected object.
        //
        // Parameters:
        //   index:
        //     Index of the text string.
        //
        // Returns:
        //     Returned text string.
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_SelectedEntityRefID([In] int index);
        //
        // Summary:
        //     Checks whether the selected part is an assembly.
        //
        // Returns:
        //     True: selected entity is an instance.
        //
        //     False: selected entity is not an instance.
        [DispId(34)]
        bool InstanceSelected { [MethodImpl(MethodImplOptions.InternalCall)][DispId(34)] get; }
        //
        // Summary:
        //     Select all the solid bodies
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void selectAllSolids();
        //
        // Summary:
        //     Adds the references to the selection
        //
        // Parameters:
        //   pRefs:
        //     Handle to a coll of references
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddReferencesToSelection([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl pRefs);
        //
        // Summary:
        //     Removes the referecnes from the selection
        //
        // Parameters:
        //   pRefs:
        //     Handle to a coll of references
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveReferencesFromSelection([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl pRefs);

        //
        // Summary:
        //     Suscribes to OnNewSelections (OnSelectionChanged) events
        [DispId(38)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSelectionChanged { [MethodImpl(MethodImplOptions.InternalCall)][DispId(38)][return: MarshalAs(UnmanagedType.Interface)] get; }


        //
        // Summary:
        //     Returns the value of the surface area of a selected face.
        //
        // Parameters:
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     Area in double (single) format.
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_SurfaceAreaofFacesAsDouble([In] int currentUnits, [In] int partUnits);

        //
        // Summary:
        //     Returns the length of a selected edge.
        //
        // Parameters:
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     Length in double (single) format.
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_LengthofEdgeAsDouble([In] int currentUnits, [In] int partUnits);
        //
        // Summary:
        //     Returns the Application reference ID (as a number) of the specified selected
        //     item.
        //
        // Parameters:
        //   index:
        //     Index of an object.
        //
        // Returns:
        //     ID of a reference (as a number)
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_SelectedEntityRefIDAsInt([In] int index);
        //
        // Summary:
        //     Returns the location of the selected vertex.
        //
        // Parameters:
        //   vertexIndex:
        //     Index of the vertex.
        //
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     Location as double coll
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_LocationofOneSelectedVertex([In] int vertexIndex, [In] int currentUnits, [In] int partUnits);
        //
        // Summary:
        //     For the selected vertices, get the average of their locations.
        //
        // Parameters:
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     Location as IAnsDoubleColl
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_AverageLocationofAllSelectedVertices([In] int currentUnits, [In] int partUnits);
        //
        // Summary:
        //     Gets the topology type of a selected edge.
        //
        // Parameters:
        //   edgeIndex:
        //     Edge index.
        //
        // Returns:
        //     Edge type
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_TypeofOneSelectedEdge([In] int edgeIndex);
        //
        // Summary:
        //     Gets the length (as a value) of a selected edge.
        //
        // Parameters:
        //   edgeIndex:
        //     Edge index.
        //
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     Edge length as value
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_LengthofOneSelectedEdge([In] int edgeIndex, [In] int currentUnits, [In] int partUnits);
        //
        // Summary:
        //     Gets the location of the centroid of the selected edge.
        //
        // Parameters:
        //   edgeIndex:
        //     Edge index.
        //
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     Location of the centroid
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_CentroidofOneSelectedEdge([In] int edgeIndex, [In] int currentUnits, [In] int partUnits);
        //
        // Summary:
        //     Gets the location of the centroid of the selected edges.
        //
        // Parameters:
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     Location of the centroid
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_CentroidofAllSelectedEdges([In] int currentUnits, [In] int partUnits);
        //
        // Summary:
        //     Gets the topology type of a selected face.
        //
        // Parameters:
        //   faceIndex:
        //     Face index.
        //
        // Returns:
        //     Face type
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_TypeofOneSelectedFace([In] int faceIndex);
        //
        // Summary:
        //     Returns the surface area (as a value) of the selected face.
        //
        // Parameters:
        //   faceIndex:
        //     Face index
        //
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     Surface area
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_SurfaceAreaofOneSelectedFace([In] int faceIndex, [In] int currentUnits, [In] int partUnits);
        //
        // Summary:
        //     Gets the location of the centroid of the selected face.
        //
        // Parameters:
        //   faceIndex:
        //     Face index.
        //
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     Location of the centroid
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(60)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_CentroidofOneSelectedFace([In] int faceIndex, [In] int currentUnits, [In] int partUnits);
        //
        // Summary:
        //     For the selected faces, gets the average location of their centroids.
        //
        // Parameters:
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     Average location
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_CentroidofAllSelectedFaces([In] int currentUnits, [In] int partUnits);
        //
        // Summary:
        //     Gets the location when pick snapping occurs.
        //
        // Parameters:
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     Location as IAnsDoubleColl
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_SnappedToNodeLocation([In] int currentUnits, [In] int partUnits);
        //
        // Summary:
        //     Node ID that the pick point snaps to.
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(63)]
        int SnappedToNodeID { [MethodImpl(MethodImplOptions.InternalCall)][DispId(63)] get; }
        //
        // Summary:
        //     Returns the location of the raw picked point.
        //
        // Parameters:
        //   currentUnits:
        //     Current units.
        //
        //   partUnits:
        //     Part units.
        //
        // Returns:
        //     Returns an IAnsDoubleColl object.
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_PickedPointLocation([In] int currentUnits, [In] int partUnits);

        //
        // Summary:
        //     Interop interface for the DSSelection object
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(65)]
        object DSSelect { [MethodImpl(MethodImplOptions.InternalCall)][DispId(65)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        //
        // Summary:
        //     Sets the location of the raw picked point.
        //
        // Parameters:
        //   x:
        //     X-coordinate.
        //
        //   y:
        //     Y-coordinate.
        //
        //   z:
        //     Z-coordinate.
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPickedPoint([In] float x, [In] float y, [In] float z);

        //
        // Summary:
        //     Get/Set info about how the cursor should be drawn.
        //
        // Exceptions:
        //     Melmedex.Common.DBConfig.InternalErrorException
        [DispId(67)]
        bool DisplaySnappedPoint { [MethodImpl(MethodImplOptions.InternalCall)][DispId(67)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(67)][param: In] set; }

        //
        // Summary:
        //     The given index will be added to reselect index vector
        //
        // Parameters:
        //   nIndex:
        //     Given index
        [DispId(68)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddToReselectIndexVector([In] int nIndex);

        //
        // Summary:
        //     The entities belonging to the reselect index vector will be reselected.
        [DispId(69)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reselect();

        //
        // Summary:
        //     Determines the application reference ID of a topological entity based on the
        //     topological ID and part ID
        //
        // Parameters:
        //   partID:
        //     Part ID.
        //
        //   topoID:
        //     Topo ID
        //
        // Returns:
        //     Returns the RefID of the given entity
        [DispId(70)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_EntityRefID([In] uint partID, [In] uint topoID);

        //
        // Summary:
        //     Determine a list of IDs of the bodies associated with this topology.
        //
        // Parameters:
        //   partID:
        //     Part ID.
        //
        //   topoID:
        //     Topo ID
        //
        //   pBodyIDList:
        //     Pointer to the vector to put the list in.
        [DispId(71)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBodyIDsFromPartIDandTopoID([In] uint partID, [In] uint topoID, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pBodyIDList);

        /// <summary>
        /// Unlike the string form of the vertex distance, this returns the separation as a double
        /// collection and takes no significant-digit count, so rounding is left to the caller.
        /// Units follow the same currentUnits/partUnits pair as the other measurement getters.
        /// </summary>
        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_XYZDistanceBetweenVertices([In] int currentUnits, [In] int partUnits);

        /// <summary>
        /// The argument order differs from the other measurement getters here, with units first and
        /// the edge index last.
        /// </summary>
        [DispId(73)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_RadiusofSelectedCircle([In] int currentUnits, [In] int partUnits, [In] int edgeIndex);

        /// <summary>
        /// Units come first and the face index last, the same order as get_RadiusofSelectedCircle.
        /// </summary>
        [DispId(74)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_RadiusofSelectedCylinder([In] int currentUnits, [In] int partUnits, [In] int faceIndex);

        /// <summary>
        /// The result is a struct returned by value for the selected node at index.
        /// </summary>
        [DispId(76)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.DSSelect.MeshNodeInfo_ get_SelectedMeshNodes([In] int index);

        /// <summary>
        /// This behaves like floodSelect but also takes a connection folder, which is marshalled as
        /// IUnknown.
        /// </summary>
        [DispId(77)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void floodConnection([In] double adjacentAngle, [In][MarshalAs(UnmanagedType.IUnknown)] object piConnectionFolder);

        /// <summary>
        /// This delegate is separate from OnSelectionChanged, so a subscriber to one does not
        /// receive the other.
        /// </summary>
        [DispId(78)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSelectionCleared { [MethodImpl(MethodImplOptions.InternalCall)][DispId(78)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// nodeIndex indexes the selected mesh nodes. The position is reported in the requested
        /// units.
        /// </summary>
        [DispId(79)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_PositionOfOneSelectedMeshNode([In] int nodeIndex, [In] int currentUnits, [In] int partUnits);

        /// <summary>
        /// This returns the mesh node id for the selected node at nodeIndex.
        /// </summary>
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_NodeIdOfOneSelectedMeshNode([In] int nodeIndex);

        /// <summary>
        /// This returns the body id that owns the selected node at nodeIndex.
        /// </summary>
        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_BodyIdOfOneSelectedMeshNode([In] int nodeIndex);
        /// <summary>
        /// This selects one mesh node by id under the given selection filter, body and proto ids,
        /// and node index. ForceSelectNodeWithKnownLocation takes the same arguments plus a
        /// position.
        /// </summary>
        [DispId(82)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ForceSelectNode([In] uint nodeId, [In] uint selFilter, [In] uint uiBodyId, [In] uint uiProtoId, [In] uint uiNodeIdx);

        /// <summary>
        /// This returns the positions of all selected nodes as an XYZ collection in the requested
        /// units.
        /// </summary>
        [DispId(83)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZColl get_PositionOfAllSelectedMeshNodes([In] int currentUnits, [In] int partUnits);

        /// <summary>
        /// Node ids are returned in a double collection, not an integer collection, so callers
        /// convert each value back to an integer id.
        /// </summary>
        [DispId(84)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl NodeIdOfAllSelectedMeshNodes { [MethodImpl(MethodImplOptions.InternalCall)][DispId(84)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// This property can be both read and written.
        /// </summary>
        [DispId(85)]
        bool SelectionInfoShown { [MethodImpl(MethodImplOptions.InternalCall)][DispId(85)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(85)][param: In] set; }

        /// <summary>
        /// This property is read-only.
        /// </summary>
        [DispId(86)]
        int MaxNodeSelectionCount { [MethodImpl(MethodImplOptions.InternalCall)][DispId(86)] get; }

        /// <summary>
        /// The text and caption are passed already localised, and the bool result reports the
        /// outcome of the warning.
        /// </summary>
        [DispId(87)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ShowSelectionInfoWarning([In][MarshalAs(UnmanagedType.BStr)] string localizedText, [In][MarshalAs(UnmanagedType.BStr)] string localizedCaption);

        /// <summary>
        /// This property can be both read and written.
        /// </summary>
        [DispId(88)]
        bool IgnorePickedPoint { [MethodImpl(MethodImplOptions.InternalCall)][DispId(88)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(88)][param: In] set; }
        /// <summary>
        /// This matches ForceSelectNode, adding an explicit X, Y, Z location for the node.
        /// </summary>
        [DispId(89)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ForceSelectNodeWithKnownLocation([In] uint nodeId, [In] uint selFilter, [In] uint uiBodyId, [In] uint uiProtoId, [In] uint uiNodeIdx, [In] double X, [In] double Y, [In] double Z);
        /// <summary>
        /// The normal is passed in doubles, whereas SetPickedPoint takes floats.
        /// </summary>
        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPickedPointNormal([In] double x, [In] double y, [In] double z);
        /// <summary>
        /// The three components are returned through out parameters rather than as a collection.
        /// </summary>
        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPickedPointNormal(out double x, out double y, out double z);
        /// <summary>
        /// This sets the location associated with the picked-point normal, separate from the normal
        /// vector set by SetPickedPointNormal.
        /// </summary>
        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPickedPointNormalLoc([In] double x, [In] double y, [In] double z);
        /// <summary>
        /// The location is returned through out parameters, mirroring SetPickedPointNormalLoc.
        /// </summary>
        [DispId(93)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPickedPointNormalLoc(out double x, out double y, out double z);
        /// <summary>
        /// The result is a struct returned by value for the selected element at index.
        /// </summary>
        [DispId(95)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.DSSelect.MeshElementInfo_ get_SelectedMeshElements([In] int index);
        /// <summary>
        /// Element ids are returned as doubles, the same way node ids are.
        /// </summary>
        [DispId(96)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ElementIdOfAllSelectedMeshElements { [MethodImpl(MethodImplOptions.InternalCall)][DispId(96)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// index refers to a selected element, and the result holds its node ids as doubles.
        /// </summary>
        [DispId(97)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_NodeIdsOfSelectedElement([In] int index);
        /// <summary>
        /// This returns one node count per selected element, as doubles.
        /// </summary>
        [DispId(98)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ElementNodeCountOfAllSelectedMeshElements { [MethodImpl(MethodImplOptions.InternalCall)][DispId(98)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// This returns one element type per selected element, as doubles.
        /// </summary>
        [DispId(99)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ElementTypeOfAllSelectedMeshElements { [MethodImpl(MethodImplOptions.InternalCall)][DispId(99)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// This is the element counterpart of ForceSelectNode, with no node index argument.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ForceSelectElement([In] uint elementId, [In] uint selFilter, [In] uint uiBodyId, [In] uint uiProtoId);
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_ElementIdOfOneSelectedMeshElement([In] int elementIndex);
        /// <summary>
        /// This is a separate entry point from Clear, named for clearing the selection without
        /// redrawing.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearSelectionWithoutDrawing();

        /// <summary>
        /// This is a read-write integer filter setting.
        /// </summary>
        [DispId(103)]
        int PickFilterAuto { [MethodImpl(MethodImplOptions.InternalCall)][DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(103)][param: In] set; }

        /// <summary>
        /// This is the mesh-node counterpart of get_DistanceBetweenVertices, with the same units
        /// and sigDigits arguments.
        /// </summary>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DistanceBetweenNodes([In] int currentUnits, [In] int partUnits, [In] int sigDigits);
        /// <summary>
        /// The node data comes back through an out struct parameter rather than as an array, so the
        /// interop signature as declared carries a single struct alongside the count nNodes.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SelectNodesByDataCollection([In] int nNodes, out Melmedex.Common.Interop.GfxStructs.WBGFXMeshNodeData_ pNodesData);
        /// <summary>
        /// The element data comes back as a single out struct together with the element count,
        /// declared in the same shape as SelectNodesByDataCollection.
        /// </summary>
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SelectElemsByDataCollection([In] int nElems, out Melmedex.Common.Interop.GfxStructs.WBGFXMeshElemData_ pElemsData);
        /// <summary>
        /// This takes no arguments and works from whatever faces or edges are currently selected.
        /// </summary>
        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetAngleBetween2SelectedFaceOrEdges();
        /// <summary>
        /// The count depends on feType, so a single call does not cover nodes, elements and element
        /// faces together.
        /// </summary>
        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint get_SelectedCountMeshFE([In] Melmedex.Common.Interop.GfxStructs.DSSelFEType feType);
        /// <summary>
        /// The result is a struct returned by value for the selected element face at index.
        /// </summary>
        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.DSSelect.MeshElementFaceInfo_ get_SelectedMeshElementFaces([In] int index);
        /// <summary>
        /// This returns the ids for the requested feType, generalising
        /// ElementIdOfAllSelectedMeshElements.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_ElementIdOfAllSelectedMeshFE([In] Melmedex.Common.Interop.GfxStructs.DSSelFEType feType);
        /// <summary>
        /// index selects one entry among the selected entities of the given feType.
        /// </summary>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_NodeIdsOfSelectedFE([In] Melmedex.Common.Interop.GfxStructs.DSSelFEType feType, [In] int index);
        /// <summary>
        /// This is the feType-parameterised form of ElementNodeCountOfAllSelectedMeshElements.
        /// </summary>
        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_ElementNodeCountOfAllSelectedMeshFE([In] Melmedex.Common.Interop.GfxStructs.DSSelFEType feType);
        /// <summary>
        /// This is the feType-parameterised form of ElementTypeOfAllSelectedMeshElements.
        /// </summary>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_ElementTypeOfAllSelectedMeshFE([In] Melmedex.Common.Interop.GfxStructs.DSSelFEType feType);
        /// <summary>
        /// Both screen arrays are marshalled as fixed two-element native arrays, so callers must
        /// pass arrays of at least length 2. The arrays are [In][Out], so the callee may overwrite
        /// their contents, and the caller should read them back after the call rather than reuse
        /// the inputs.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBoundingBox GetSelectionBoundingBox([In] Melmedex.Common.Interop.DSGfxControl.PickingFilter pickEnum, [In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] scrnMins, [In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] scrnMax);
        /// <summary>
        /// This is the element-face counterpart of SelectElemsByDataCollection, with the same count
        /// plus single out struct shape.
        /// </summary>
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SelectElemFacesByDataCollection([In] int nElems, out Melmedex.Common.Interop.GfxStructs.WBGFXMeshElemFaceData_ pElemsData);
        /// <summary>
        /// This adds faceIdx after elementId so that a single face of the element is selected.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ForceSelectElementFace([In] uint elementId, [In] uint faceIdx, [In] uint selFilter, [In] uint uiBodyId, [In] uint uiProtoId);
        /// <summary>
        /// The two IntPtr arguments are raw buffers that the caller must allocate before the call.
        /// The marshaller does not size or free them, and num reports how many entries were
        /// written. The member is hidden from editors, and GetSelectedElementFaceDataAsColl returns
        /// a managed collection instead.
        /// </summary>
        [DispId(117)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSelectedElementFaceData(out int num, [Out] IntPtr elementFaceIds, [Out] IntPtr elementFaceIndices);
        /// <summary>
        /// This delegate is separate from OnSelectionChanged and OnSelectionCleared.
        /// </summary>
        [DispId(118)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnFESelectionChanged { [MethodImpl(MethodImplOptions.InternalCall)][DispId(118)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// This pairs with undoFloodSelectByMouseClick.
        /// </summary>
        [DispId(119)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void floodSelectByMouseClick([In] double adjacentAngle);
        /// <summary>
        /// This reverses floodSelectByMouseClick.
        /// </summary>
        [DispId(120)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void undoFloodSelectByMouseClick();
        /// <summary>
        /// This takes no arguments and returns locations as a double collection.
        /// </summary>
        [DispId(121)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl GetProblematicLocations();
        /// <summary>
        /// Like GetSelectionBoundingBox, this requires two-element scrnMins and scrnMax arrays that
        /// are passed in and may be rewritten on return. It takes no picking filter, unlike the
        /// selection variant.
        /// </summary>
        [DispId(122)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBoundingBox GetErrorPointBoundingBox([In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] scrnMins, [In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] scrnMax);
        /// <summary>
        /// index selects a selected mesh face, and the result is its region id.
        /// </summary>
        [DispId(123)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_SelectedMeshFaceRegionIds([In] int index);
        /// <summary>
        /// index selects a selected mesh edge, and the result is its region id.
        /// </summary>
        [DispId(124)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_SelectedMeshEdgeRegionIds([In] int index);
        /// <summary>
        /// pInfo is passed as a plain int.
        /// </summary>
        [DispId(125)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddMeshFaceRegionIds([In] int pInfo);
        /// <summary>
        /// This is the edge counterpart of AddMeshFaceRegionIds.
        /// </summary>
        [DispId(126)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddMeshEdgeRegionIds([In] int pInfo);
        /// <summary>
        /// The count is settable as well as readable, so callers can write it independently of the
        /// lists it describes. Callers should keep it consistent with SelectedIMEntitiesPartList
        /// and the zonelet lists themselves.
        /// </summary>
        [DispId(127)]
        uint SelectedCountIMEntities { [MethodImpl(MethodImplOptions.InternalCall)][DispId(127)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(127)][param: In] set; }
        /// <summary>
        /// This is a read-write type code that accompanies SelectedCountIMEntities.
        /// </summary>
        [DispId(128)]
        uint SelectedIMEntitiesType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(128)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(128)][param: In] set; }
        /// <summary>
        /// This property is write-only. The value is marshalled as IUnknown, so any COM object can
        /// be assigned, and the getter is not exposed.
        /// </summary>
        [DispId(129)]
        object AssemblyMeshPtr { [MethodImpl(MethodImplOptions.InternalCall)][DispId(129)][param: In][param: MarshalAs(UnmanagedType.IUnknown)] set; }
        /// <summary>
        /// Unlike ForceSelect, which takes a single part/topology pair, this variant takes a whole
        /// list wrapper of topology entries.
        /// </summary>
        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ForceSelect2([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pFullTopoList);
        /// <summary>
        /// The getter and setter both exchange a shared int array by interface.
        /// SelectedIMEntitiesPartListJS returns the same kind of data as an IAnsIntColl for callers
        /// that cannot consume shared arrays.
        /// </summary>
        [DispId(131)]
        Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray SelectedIMEntitiesPartList { [MethodImpl(MethodImplOptions.InternalCall)][DispId(131)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(131)][param: In][param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// This is a method-form accessor that returns the part list as a managed int collection.
        /// </summary>
        [DispId(132)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedIMEntitiesPartListJS();
        /// <summary>
        /// This pairs with SelectedIMEntitiesZoneletListJS, following the same shared-array versus
        /// collection split used for the part list.
        /// </summary>
        [DispId(133)]
        Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray SelectedIMEntitiesZoneletList { [MethodImpl(MethodImplOptions.InternalCall)][DispId(133)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(133)][param: In][param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// This is a method-form accessor returning the zonelet list as a managed int collection.
        /// </summary>
        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedIMEntitiesZoneletListJS();
        /// <summary>
        /// The dimension list is exchanged as a shared double array. The JS variant takes units and
        /// an entity type and returns a double collection instead.
        /// </summary>
        [DispId(135)]
        Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray SelectedIMEntitiesZoneletDimensionList { [MethodImpl(MethodImplOptions.InternalCall)][DispId(135)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(135)][param: In][param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// cadUnits and userUnits take the place of the partUnits/currentUnits pair used elsewhere,
        /// and entityType selects which zonelet dimensions are reported.
        /// </summary>
        [DispId(136)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl SelectedIMEntitiesZoneletDimensionListJS([In] int cadUnits, [In] int userUnits, [In] uint entityType);
        /// <summary>
        /// The result is a struct returned by value for the selected element edge at index.
        /// </summary>
        [DispId(137)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.DSSelect.MeshElementEdgeInfo_ get_SelectedMeshElementEdges([In] int index);
        /// <summary>
        /// This is the string form of the zonelet dimension list. sigUnits plays the role that
        /// sigDigits plays in the other string getters.
        /// </summary>
        [DispId(138)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetZoneletDimensionString([In] int cadUnits, [In] int userUnits, [In] uint entityType, [In] int sigUnits);
        /// <summary>
        /// This returns the element-face data as a managed collection, so the caller does not have
        /// to manage the raw pointer buffers that GetSelectedElementFaceData needs.
        /// </summary>
        [DispId(139)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetSelectedElementFaceDataAsColl();
    }
}
