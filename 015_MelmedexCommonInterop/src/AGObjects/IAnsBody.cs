namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Interface IAnsBody.
    /// </summary>
    [ComImport()]
    [Guid("ab3a00d9-bbed-4589-8692-67ef75ac846d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsBody
    {
        
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        /// <returns></returns>
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In,MarshalAs(UnmanagedType.BStr)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets or sets the thick mode.
        /// </summary>
        /// <value>The thick mode.</value>
        /// <returns></returns>
        [DispId(3)]
        agmTypes.ansThicknessMode ThickMode { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets or sets the thickness.
        /// </summary>
        /// <value>The thickness.</value>
        /// <returns></returns>
        [DispId(2)]
        double Thickness { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets or sets the material.
        /// </summary>
        /// <value>The material.</value>
        /// <returns></returns>
        [DispId(4)]
        int Material { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets the volume.
        /// </summary>
        /// <value>The volume.</value>
        /// <returns></returns>
        [DispId(5)]
        double Volume { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the area.
        /// </summary>
        /// <value>The area.</value>
        /// <returns></returns>
        [DispId(6)]
        double Area { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the faces.
        /// </summary>
        /// <value>The faces.</value>
        /// <returns></returns>
        [DispId(7)]
        int Faces { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the edges.
        /// </summary>
        /// <value>The edges.</value>
        /// <returns></returns>
        [DispId(8)]
        int Edges { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the vertices.
        /// </summary>
        /// <value>The vertices.</value>
        /// <returns></returns>
        [DispId(9)]
        int Vertices { [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the num spots.
        /// </summary>
        /// <value>The num spots.</value>
        /// <returns></returns>
        [DispId(10)]
        int NumSpots { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the num spots expired.
        /// </summary>
        /// <value>The num spots expired.</value>
        /// <returns></returns>
        [DispId(11)]
        int NumSpotsExpired { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets or sets the c sec.
        /// </summary>
        /// <value>The c sec.</value>
        /// <returns></returns>
        [DispId(12)]
        int CSec { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets or sets the type of the X sec offset.
        /// </summary>
        /// <value>The type of the X sec offset.</value>
        /// <returns></returns>
        [DispId(13)]
        agmTypes.csOffsetType XSecOffsetType { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets or sets the offset x.
        /// </summary>
        /// <value>The offset x.</value>
        /// <returns></returns>
        [DispId(14)]
        double OffsetX { [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets or sets the offset y.
        /// </summary>
        /// <value>The offset y.</value>
        /// <returns></returns>
        [DispId(15)]
        double OffsetY { [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets or sets the body winding flag.
        /// </summary>
        /// <value>The body winding flag.</value>
        /// <returns></returns>
        [DispId(16)]
        agmTypes.melvirenYN BodyWindingFlag { [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets or sets the wire turns.
        /// </summary>
        /// <value>The wire turns.</value>
        /// <returns></returns>
        [DispId(17)]
        int WireTurns { [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets or sets the length of the body cs.
        /// </summary>
        /// <value>The length of the body cs.</value>
        /// <returns></returns>
        [DispId(18)]
        double BodyCSLength { [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets or sets the width of the body cs.
        /// </summary>
        /// <value>The width of the body cs.</value>
        /// <returns></returns>
        [DispId(19)]
        double BodyCSWidth { [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets the length of the wire.
        /// </summary>
        /// <value>The length of the wire.</value>
        /// <returns></returns>
        [DispId(20)]
        double WireLength { [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        /// <returns></returns>
        [DispId(21)]
        agmTypes.ansBodyType Type { [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>The icon.</value>
        /// <returns></returns>
        [DispId(22)]
        string Icon { [return: MarshalAs(UnmanagedType.BStr)] [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the body error.
        /// </summary>
        /// <value>The body error.</value>
        /// <returns></returns>
        [DispId(23)]
        uint BodyError { [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        /// <returns></returns>
        [DispId(24)]
        agmTypes.ansFeatureState State { [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets or sets the fluid solid.
        /// </summary>
        /// <value>The fluid solid.</value>
        /// <returns></returns>
        [DispId(25)]
        agmTypes.ansFluidSolid FluidSolid { [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets or sets the shared topology.
        /// </summary>
        /// <value>The shared topology.</value>
        /// <returns></returns>
        [DispId(37)]
        agmTypes.ansBodySharedTopo SharedTopology { [DispId(37)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(37)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets or sets the shared topology from owner body group.
        /// </summary>
        /// <value>The shared topology from owner body group.</value>
        /// <returns></returns>
        [DispId(26)]
        agmTypes.ansSharedTopo SharedTopologyFromOwnerBodyGroup { [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets or sets the material density.
        /// </summary>
        /// <value>The material density.</value>
        /// <returns></returns>
        [DispId(27)]
        double MaterialDensity { [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Gets the label.
        /// </summary>
        /// <value>The label.</value>
        /// <returns></returns>
        [DispId(28)]
        string Label { [return: MarshalAs(UnmanagedType.BStr)] [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the sequence number.
        /// </summary>
        /// <value>The sequence number.</value>
        /// <returns></returns>
        [DispId(29)]
        uint SeqNumber { [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the part identifier.
        /// </summary>
        /// <value>The part identifier.</value>
        /// <returns></returns>
        [DispId(30)]
        int PartID { [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the instance identifier.
        /// </summary>
        /// <value>The instance identifier.</value>
        /// <returns></returns>
        [DispId(31)]
        int InstanceID { [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the universe.
        /// </summary>
        /// <value>The universe.</value>
        /// <returns></returns>
        [DispId(32)]
        uint Universe { [DispId(32)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the type of the brep.
        /// </summary>
        /// <value>The type of the brep.</value>
        /// <returns></returns>
        [DispId(33)]
        agmTypes.ansBRepType BrepType { [DispId(33)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the baffle.
        /// </summary>
        /// <value>The baffle.</value>
        /// <returns></returns>
        [DispId(34)]
        int Baffle { [DispId(34)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the type of the ice geom.
        /// </summary>
        /// <value>The type of the ice geom.</value>
        /// <returns></returns>
        [DispId(35)]
        agmTypes.ansIceGeometryType IceGeomType { [DispId(35)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the type of the PCS.
        /// </summary>
        /// <value>The type of the PCS.</value>
        /// <returns></returns>
        [DispId(36)]
        int PCSType { [DispId(36)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Gets the dependency.
        /// </summary>
        /// <value>The dependency.</value>
        /// <returns></returns>
        [DispId(38)]
        IntPtr Dependency { [DispId(38)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Getvisibilities the specified override.
        /// </summary>
        /// <param name="_override">The override.</param>
        /// <returns>System.Int32.</returns>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getVisibility([In] int _override);

        /// <summary>
        /// Setvisibilities the s.
        /// </summary>
        /// <param name="isVis">The is vis.</param>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setVisibility([In] int isVis);

        /// <summary>
        /// Getsuppressions this instance.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getSuppression();

        /// <summary>
        /// Setsuppressions the specified is sup.
        /// </summary>
        /// <param name="isSup">The is sup.</param>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSuppression([In] int isSup);

        /// <summary>
        /// Getfrozens the status.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getFrozenStatus();

        /// <summary>
        /// Getchanges this instance.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getChange();

        /// <summary>
        /// Setchanges the specified change.
        /// </summary>
        /// <param name="change">The change.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(107)]
        void setChange([In] int change);

        /// <summary>
        /// Getgeometries the PTR.
        /// </summary>
        /// <returns>System.UInt32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(108)]
        uint getGeometryPtr();

        /// <summary>
        /// Getcentroids the specified i.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns>System.Double.</returns>
        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double getCentroid([In] int i);

        /// <summary>
        /// Getcross section identifier.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getCrossSectionId();

        /// <summary>
        /// Getxmls the specified length unit conv factor.
        /// </summary>
        /// <param name="lenUnitConvFactor">The length unit conv factor.</param>
        /// <returns>System.Object.</returns>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object getXML([In] double lenUnitConvFactor);

        /// <summary>
        /// Processes the selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(112)]
        void ProcessSelection();

        /// <summary>
        /// Setedits the specified change.
        /// </summary>
        /// <param name="change">The change.</param>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetEdit([In] int change);

        /// <summary>
        /// Gets the edit.
        /// </summary>
        /// <param name="change">The change.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(114)]
        void GetEdit(out int change);

        /// <summary>
        /// Determines whether this instance is alive.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isAlive();

        /// <summary>
        /// Sets the cross section.
        /// </summary>
        /// <param name="sk">The sk.</param>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetCrossSection([In,MarshalAs(UnmanagedType.Interface)] IAnsSketch sk);

        /// <summary>
        /// Gets the name of the material.
        /// </summary>
        /// <returns>System.String.</returns>
        [DispId(117)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getMaterialName();

        /// <summary>
        /// Determines whether [is un aligned line body].
        /// </summary>
        /// <returns>System.Int32.</returns>
        [DispId(119)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isUnAlignedLineBody();

        /// <summary>
        /// Adds the un aligned edges2 sel list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(120)]
        void addUnAlignedEdges2SelList();

        /// <summary>
        /// Determines whether [is invalid line body].
        /// </summary>
        /// <returns>System.Int32.</returns>
        [DispId(121)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isInvalidLineBody();

        /// <summary>
        /// Adds the invalid edges2 sel list.
        /// </summary>
        [DispId(122)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void addInvalidEdges2SelList();

        /// <summary>
        /// Determines whether [is planar body].
        /// </summary>
        /// <returns>System.Int32.</returns>
        [DispId(123)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isPlanarBody();

        /// <summary>
        /// Determines whether [is winding body].
        /// </summary>
        /// <returns>System.Int32.</returns>
        [DispId(124)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isWindingBody();

        /// <summary>
        /// Gets the tree key.
        /// </summary>
        /// <returns>System.String.</returns>
        [DispId(125)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getTreeKey();

        /// <summary>
        /// Returns the toplevel PmPart associated with the body
        /// </summary>
        /// <returns>pmPart</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(126)]
        DSPartMgr.IPmPart GetPmPart();

        /// <summary>
        /// Gets the number custom thick faces.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [DispId(127)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNumCustomThickFaces();

        /// <summary>
        /// Gets the custom thick faces.
        /// </summary>
        /// <param name="numThick">The number thick.</param>
        /// <param name="facePtr">The face PTR.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(128)]
        void GetCustomThickFaces([In,Out] ref int numThick, out IntPtr facePtr);

        /// <summary>
        /// Gets the instance count.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(129)]
        int GetInstanceCount();

        /// <summary>
        /// Gets the indexed instance.
        /// </summary>
        /// <param name="instanceIndex">Index of the instance.</param>
        /// <returns>IAnsBody.</returns>
        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBody GetIndexedInstance([In] int instanceIndex);

        /// <summary>
        /// Gets the geometry tag PTR.
        /// </summary>
        /// <returns>agmTypes.ansGeomTag.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(131)]
        agmTypes.ansGeomTag getGeometryTagPtr();

        /// <summary>
        /// Dos the body have valid facets.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [DispId(132)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int doesBodyHaveValidFacets();

        /// <summary>
        /// Gets the shared topology.
        /// </summary>
        /// <returns>agmTypes.ansSharedTopo.</returns>
        [DispId(133)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        agmTypes.ansSharedTopo GetSharedTopology();

        /// <summary>
        /// Returns Volume for the Body in Internal Unit system
        /// </summary>
        /// <param name="v">The v.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(134)]
        void GetVolumeIUO(out double v);

        /// <summary>
        /// Returns Thickness for the Body in Internal Unit system
        /// </summary>
        /// <returns>System.Double.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(135)]
        double GetThicknessIUO();

        /// <summary>
        /// Gets the number children bodies.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [DispId(136)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNumChildrenBodies();

        /// <summary>
        /// Children the specified i.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns>System.Object.</returns>
        [DispId(137)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int i);

        /// <summary>
        /// Gets the parent body.
        /// </summary>
        /// <returns>System.Object.</returns>
        [DispId(138)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetParentBody();

        /// <summary>
        /// Determines whether [is dependency broken] [the specified body].
        /// </summary>
        /// <param name="body">The body.</param>
        /// <returns>System.Int32.</returns>
        [DispId(139)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsDependencyBroken([In,MarshalAs(UnmanagedType.Interface)] IAnsBody body);

        /// <summary>
        /// Gets the dependent body to post selection.
        /// </summary>
        /// <param name="indx">The indx.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(140)]
        void GetDependentBodyToPostSelection([In] int indx);

        /// <summary>
        /// Modifies the dependency with selected body.
        /// </summary>
        /// <param name="depModificationType">Type of the dep modification.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(141)]
        void ModifyDependencyWithSelectedBody([In] int depModificationType);

        /// <summary>
        /// Gets the XML2.
        /// </summary>
        /// <param name="lenUnitConvFactor">The length unit conv factor.</param>
        /// <param name="dArray">The d array.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(142)]
        void getXML2([In] double lenUnitConvFactor, [Out,MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dArray);
    }
}
