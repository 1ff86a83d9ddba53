namespace Melmedex.Common.Interop.agmGeomObjects
{
    using AGObjects;
    using agmTypes;
    using DSPartMgr;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The wrapper class for the COM interface "IAGMGE_PlugIn".
    /// </summary>
    [Guid("40f4b34e-0d90-40c6-b95e-7fd17d47684b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAGMGE_PlugIn
    {

        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetAGModel
        /// </summary>
        /// <param name="sharedTopo">_in parameter for method GetAGModel</param>
        /// <param name="nBodyIn">_in parameter for method GetAGModel</param>
        /// <param name="bListIn">_in parameter for method GetAGModel</param>
        /// <param name="nBodyOut">_ref parameter for method GetAGModel</param>
        /// <param name="bListOut">_out parameter for method GetAGModel</param>
        /// <param name="iError">_out parameter for method GetAGModel</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (101)]
        /// [Return type : void]
        /// [Arg #1: in ansSharedTopo]
        /// [Arg #2: in int32]
        /// [Arg #3: in ref uint32*]
        /// [Arg #4: ByRef ref int32]
        /// [Arg #5: out uint32**]
        /// [Arg #6: out int32]
        /// </remarks>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetAGModel(
            [In] ansSharedTopo sharedTopo, 
            [MarshalAs(UnmanagedType.I4)][In] int nBodyIn, 
            [MarshalAs(UnmanagedType.U4)][In] ref uint bListIn, 
            [MarshalAs(UnmanagedType.I4)][In, Out] ref int nBodyOut, 
            out IntPtr bListOut, 
            [MarshalAs(UnmanagedType.I4)] out int iError);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetDistFactor
        /// </summary>
        /// <returns>
        /// Return type is double
        /// </returns>
        /// <remarks>
        /// [Dispatch ID (102)]
        /// </remarks>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetDistFactor();
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetLabelAttName
        /// </summary>
        /// <returns>
        /// Return type is string
        /// </returns>
        /// <remarks>
        /// [Dispatch ID (103)]
        /// </remarks>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLabelAttName();
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.AgPlugInUpdateModel
        /// </summary>
        /// <param name="isPlugIn">_in parameter for method AgPlugInUpdateModel</param>
        /// <param name="errorCode">_out parameter for method AgPlugInUpdateModel</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (104)]
        /// [Return type : void]
        /// [Arg #1: in int32]
        /// [Arg #2: out int32]
        /// </remarks>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AgPlugInUpdateModel(
            [MarshalAs(UnmanagedType.I4)][In] int isPlugIn,
            [MarshalAs(UnmanagedType.I4)] out int errorCode);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetBodyUserLabel
        /// </summary>
        /// <param name="b">_in parameter for method GetBodyUserLabel</param>
        /// <param name="uLabel">_out parameter for method GetBodyUserLabel</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (105)]
        /// [Return type : void]
        /// [Arg #1: in uint32]
        /// [Arg #2: out char[1024]]
        /// </remarks>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBodyUserLabel(
            [MarshalAs(UnmanagedType.I4)][In] uint b, 
            [MarshalAs(UnmanagedType.LPArray, SizeConst=1024, ArraySubType=UnmanagedType.I1)][Out] sbyte[] uLabel);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.BodyLabel
        /// </summary>
        /// <param name="b">_in parameter for method BodyLabel</param>
        /// <param name="bodyName">_out parameter for method BodyLabel</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (106)]
        /// [Return type : void]
        /// [Arg #1: in uint32]
        /// [Arg #2: out char[1024]]
        /// </remarks>
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BodyLabel(
            [MarshalAs(UnmanagedType.I4)][In] uint b, 
            [MarshalAs(UnmanagedType.LPArray, SizeConst=1024, ArraySubType=UnmanagedType.I1)][Out] sbyte[] bodyName);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.BodyPID
        /// </summary>
        /// <param name="b">_in parameter for method BodyPID</param>
        /// <param name="bPID">_out parameter for method BodyPID</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (107)]
        /// [Return type : void]
        /// [Arg #1: in uint32]
        /// [Arg #2: out int32]
        /// </remarks>
        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BodyPID(
            [MarshalAs(UnmanagedType.I4)][In] uint b, 
            [MarshalAs(UnmanagedType.I4)] out int bPID);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.FacePID
        /// </summary>
        /// <param name="f">_in parameter for method FacePID</param>
        /// <param name="fPID">_out parameter for method FacePID</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (108)]
        /// [Return type : void]
        /// [Arg #1: in uint32]
        /// [Arg #2: out int32]
        /// </remarks>
        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FacePID(
            [MarshalAs(UnmanagedType.I4)][In] uint f, 
            [MarshalAs(UnmanagedType.I4)] out int fPID);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.EdgePID
        /// </summary>
        /// <param name="e">_in parameter for method EdgePID</param>
        /// <param name="ePID">_out parameter for method EdgePID</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (109)]
        /// [Return type : void]
        /// [Arg #1: in uint32]
        /// [Arg #2: out int32]
        /// </remarks>
        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EdgePID(
            [MarshalAs(UnmanagedType.I4)][In] uint e, 
            [MarshalAs(UnmanagedType.I4)] out int ePID);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.VertexPID
        /// </summary>
        /// <param name="v">_in parameter for method VertexPID</param>
        /// <param name="vPID">_out parameter for method VertexPID</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (110)]
        /// [Return type : void]
        /// [Arg #1: in uint32]
        /// [Arg #2: out int32]
        /// </remarks>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VertexPID(
            [MarshalAs(UnmanagedType.I4)][In] uint v, 
            [MarshalAs(UnmanagedType.I4)] out int vPID);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.getCrossSections
        /// </summary>
        /// <param name="n_cs">_ref parameter for method getCrossSections</param>
        /// <param name="cs">_out parameter for method getCrossSections</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (111)]
        /// [Return type : void]
        /// [Arg #1: ByRef ref int32]
        /// [Arg #2: out csStruct**]
        /// </remarks>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCrossSections(
            [MarshalAs(UnmanagedType.I4)][In, Out] ref int n_cs, 
            out IntPtr cs);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.getSelectionSets
        /// </summary>
        /// <param name="n_sets">_ref parameter for method getSelectionSets</param>
        /// <param name="selsets">_out parameter for method getSelectionSets</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (112)]
        /// [Return type : void]
        /// [Arg #1: ByRef ref int32]
        /// [Arg #2: out selSetStruct**]
        /// </remarks>
        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSelectionSets(
            [MarshalAs(UnmanagedType.I4)][In, Out] ref int n_sets, 
            out IntPtr selsets);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.CurveChordSettings
        /// </summary>
        /// <param name="tol">_out parameter for method CurveChordSettings</param>
        /// <param name="ang">_out parameter for method CurveChordSettings</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (113)]
        /// [Return type : void]
        /// [Arg #1: out double]
        /// [Arg #2: out double]
        /// </remarks>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CurveChordSettings(
            [MarshalAs(UnmanagedType.R8)] out double tol, 
            [MarshalAs(UnmanagedType.R8)] out double ang);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.SetPlugInInstance
        /// </summary>
        /// <param name="plugIn">_in parameter for method SetPlugInInstance</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (114)]
        /// [Return type : void]
        /// [Arg #1: in BSTR]
        /// </remarks>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPlugInInstance([MarshalAs(UnmanagedType.BStr)][In] string plugIn);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetEdgeMatches
        /// </summary>
        /// <param name="bg">_in parameter for method GetEdgeMatches</param>
        /// <param name="n_edgeMatches">_ref parameter for method GetEdgeMatches</param>
        /// <param name="edgeMatches">_out parameter for method GetEdgeMatches</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (115)]
        /// [Return type : void]
        /// [Arg #1: in AnsBodyGroup]
        /// [Arg #2: ByRef ref int32]
        /// [Arg #3: out edgeMatchStruct**]
        /// </remarks>
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetEdgeMatches(
            [MarshalAs(UnmanagedType.Interface)][In] IAnsBodyGroup bg,
            [MarshalAs(UnmanagedType.I4)][In, Out] ref int n_edgeMatches,
            out IntPtr edgeMatches);
        
        /// <summary>
        /// Wrapper for property IAGMGE_PlugIn.MaterialDefinitions
        /// </summary>
        /// <returns>
        /// Type returned is IPmAttributeColl
        /// </returns>
        /// <remarks>
        /// [Dispatch ID (116)]
        /// [PropGet, Property implementation]
        /// </remarks>
        [DispId(116)]
        IPmAttributeColl MaterialDefinitions
        {
            // The interface is declared InterfaceIsIUnknown, so calls go through vtable slots in
            // declaration order and the DispId values are not used to find a member. This getter
            // takes the slot between getEdgeMatches and Finalize. Adding a setter, reordering
            // these attributes into a different accessor, or moving the property would shift
            // Finalize and every later method by one slot, and calls would land on the wrong
            // native method with no error from the runtime. The return is marshalled as a COM
            // interface pointer, so the caller gets a runtime callable wrapper for
            // IPmAttributeColl. A null native pointer comes back as null.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(116)]
            get;
        }
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.Finalize
        /// </summary>
        /// <param name="activateFinalize">_in parameter for method Finalize</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (117)]
        /// [Return type : void]
        /// [Arg #1: in int32]
        /// </remarks>
        [DispId(117)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Finalize([MarshalAs(UnmanagedType.I4)][In] int activateFinalize);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.getPseudoCrossSections
        /// </summary>
        /// <param name="n_pcs">_ref parameter for method getPseudoCrossSections</param>
        /// <param name="pcs">_out parameter for method getPseudoCrossSections</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (118)]
        /// [Return type : void]
        /// [Arg #1: ByRef ref int32]
        /// [Arg #2: out crossSection2DStruct**]
        /// </remarks>
        [DispId(118)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPseudoCrossSections(
            [MarshalAs(UnmanagedType.I4)][In, Out] ref int n_pcs, 
            out IntPtr pcs);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetPseudoXMLIUO
        /// </summary>
        /// <param name="id">_in parameter for method GetPseudoXMLIUO</param>
        /// <param name="scaleFactor">_in parameter for method GetPseudoXMLIUO</param>
        /// <param name="piDocDisp">_out parameter for method GetPseudoXMLIUO</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (119)]
        /// [Return type : void]
        /// [Arg #1: in int32]
        /// [Arg #2: in double]
        /// [Arg #3: out IDispatch*]
        /// </remarks>
        [DispId(119)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPseudoXMLIUO(
            [MarshalAs(UnmanagedType.I4)][In] int id, 
            [MarshalAs(UnmanagedType.R8)][In] double scaleFactor, 
            [MarshalAs(UnmanagedType.IDispatch)] out object piDocDisp);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.getEnclosureSets
        /// </summary>
        /// <param name="n_sets">_ref parameter for method getEnclosureSets</param>
        /// <param name="selsets">_out parameter for method getEnclosureSets</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (120)]
        /// [Return type : void]
        /// [Arg #1: ByRef ref int32]
        /// [Arg #2: out enclosureSetStruct**]
        /// </remarks>
        [DispId(120)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEnclosureSets(
            [MarshalAs(UnmanagedType.I4)][In, Out] ref int n_sets, 
            out IntPtr selsets);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.getSymmPlaneSets
        /// </summary>
        /// <param name="n_sets">_ref parameter for method getSymmPlaneSets</param>
        /// <param name="selsets">_out parameter for method getSymmPlaneSets</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (121)]
        /// [Return type : void]
        /// [Arg #1: ByRef ref int32]
        /// [Arg #2: out enclosureSetStruct**]
        /// </remarks>
        [DispId(121)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSymmPlaneSets(
            [MarshalAs(UnmanagedType.I4)][In, Out] ref int n_sets, 
            out IntPtr selsets);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.getNoSheetAttributes
        /// </summary>
        /// <param name="e">_in parameter for method getNoSheetAttributes</param>
        /// <param name="nAtt">_out parameter for method getNoSheetAttributes</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (122)]
        /// [Return type : void]
        /// [Arg #1: in uint32]
        /// [Arg #2: out int32]
        /// </remarks>
        [DispId(122)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNoSheetAttributes(
            [MarshalAs(UnmanagedType.I4)][In] uint e, 
            [MarshalAs(UnmanagedType.I4)] out int nAtt);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.getIthSheetAttribute
        /// </summary>
        /// <param name="e">_in parameter for method getIthSheetAttribute</param>
        /// <param name="index">_in parameter for method getIthSheetAttribute</param>
        /// <param name="att">_out parameter for method getIthSheetAttribute</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (123)]
        /// [Return type : void]
        /// [Arg #1: in uint32]
        /// [Arg #2: in int32]
        /// [Arg #3: out char[1024]]
        /// </remarks>
        [DispId(123)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getIthSheetAttribute(
            [MarshalAs(UnmanagedType.I4)][In] uint e, 
            [MarshalAs(UnmanagedType.I4)][In] int index, 
            [MarshalAs(UnmanagedType.LPArray, SizeConst=1024, ArraySubType=UnmanagedType.I1)][Out] sbyte[] att);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetSpecialUnitType
        /// </summary>
        /// <returns>
        /// Return type is int32
        /// </returns>
        /// <remarks>
        /// [Dispatch ID (124)]
        /// </remarks>
        [DispId(124)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetSpecialUnitType();
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.getGeneralAttributes
        /// </summary>
        /// <param name="entity">_in parameter for method getGeneralAttributes</param>
        /// <param name="n_attribs">_ref parameter for method getGeneralAttributes</param>
        /// <param name="attrNames">_out parameter for method getGeneralAttributes</param>
        /// <param name="attrValues">_out parameter for method getGeneralAttributes</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (125)]
        /// [Return type : void]
        /// [Arg #1: in uint32]
        /// [Arg #2: ByRef ref int32]
        /// [Arg #3: out nameValueStruct**]
        /// [Arg #4: out nameValueStruct**]
        /// </remarks>
        [DispId(125)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGeneralAttributes(
            [MarshalAs(UnmanagedType.I4)][In] uint entity, 
            [MarshalAs(UnmanagedType.I4)][In, Out] ref int n_attribs, 
            out IntPtr attrNames, 
            out IntPtr attrValues);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.getShareTopologyFeaturePresence
        /// </summary>
        /// <returns>
        /// Return type is int32
        /// </returns>
        /// <remarks>
        /// [Dispatch ID (126)]
        /// </remarks>
        [DispId(126)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getShareTopologyFeaturePresence();
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.addShareTopologyFeature
        /// </summary>
        /// <returns>
        /// Return type is int32
        /// </returns>
        /// <remarks>
        /// [Dispatch ID (127)]
        /// </remarks>
        [DispId(127)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int addShareTopologyFeature();
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.deleteShareTopologyFeature
        /// </summary>
        /// <param name="featSeq">_in parameter for method deleteShareTopologyFeature</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (128)]
        /// [Return type : void]
        /// [Arg #1: in int32]
        /// </remarks>
        [DispId(128)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void deleteShareTopologyFeature([MarshalAs(UnmanagedType.I4)][In] int featSeq);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.getOwnerBodyOrShareTopoGroupOfPSEntity
        /// </summary>
        /// <param name="entity">_in parameter for method getOwnerBodyOrShareTopoGroupOfPSEntity</param>
        /// <param name="ownerBody">_out parameter for method getOwnerBodyOrShareTopoGroupOfPSEntity</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (129)]
        /// [Return type : void]
        /// [Arg #1: in uint32]
        /// [Arg #2: out uint32]
        /// </remarks>
        [DispId(129)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOwnerBodyOrShareTopoGroupOfPSEntity(
            [MarshalAs(UnmanagedType.I4)][In] uint entity, 
            [MarshalAs(UnmanagedType.I4)] out uint ownerBody);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.getPIDsOfShareTopologyGroupsFromGeneralBody
        /// </summary>
        /// <param name="body">_in parameter for method getPIDsOfShareTopologyGroupsFromGeneralBody</param>
        /// <param name="numBodyPIDs">_out parameter for method getPIDsOfShareTopologyGroupsFromGeneralBody</param>
        /// <param name="bodyPIDs">_out parameter for method getPIDsOfShareTopologyGroupsFromGeneralBody</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (130)]
        /// [Return type : void]
        /// [Arg #1: in uint32]
        /// [Arg #2: out int32]
        /// [Arg #3: out uint32*]
        /// </remarks>
        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getPIDsOfShareTopologyGroupsFromGeneralBody(
            [MarshalAs(UnmanagedType.I4)][In] uint body, 
            [MarshalAs(UnmanagedType.I4)] out int numBodyPIDs, 
            [Out] IntPtr bodyPIDs);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.isLargeModelSupportEnabled
        /// </summary>
        /// <returns>
        /// Return type is int32
        /// </returns>
        /// <remarks>
        /// [Dispatch ID (131)]
        /// </remarks>
        [DispId(131)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isLargeModelSupportEnabled();
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetModelerDbCrVersion
        /// </summary>
        /// <returns>
        /// Return type is int32
        /// </returns>
        /// <remarks>
        /// [Dispatch ID (132)]
        /// </remarks>
        [DispId(132)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetModelerDbCrVersion();
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetOwnerBodyGroup
        /// </summary>
        /// <param name="pBody">_in parameter for method GetOwnerBodyGroup</param>
        /// <param name="pBodyGroup">_ref parameter for method GetOwnerBodyGroup</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (133)]
        /// [Return type : void]
        /// [Arg #1: in AnsBody]
        /// [Arg #2: ByRef ref AnsBodyGroup]
        /// </remarks>
        [DispId(133)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOwnerBodyGroup(
            [MarshalAs(UnmanagedType.Interface)][In] IAnsBody pBody,
            [MarshalAs(UnmanagedType.Interface)][In, Out] ref IAnsBodyGroup pBodyGroup);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.BodyUserLabelFromGeomTag
        /// </summary>
        /// <param name="bodyTag">_in parameter for method BodyUserLabelFromGeomTag</param>
        /// <param name="uLabel">_out parameter for method BodyUserLabelFromGeomTag</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (134)]
        /// [Return type : void]
        /// [Arg #1: in ansGeomTag]
        /// [Arg #2: out BSTR]
        /// </remarks>
        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BodyUserLabelFromGeomTag(
            [In] ansGeomTag bodyTag, 
            [MarshalAs(UnmanagedType.BStr)] out string uLabel);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.BodyLabelFromGeomTag
        /// </summary>
        /// <param name="bodyTag">_in parameter for method BodyLabelFromGeomTag</param>
        /// <param name="bodyName">_out parameter for method BodyLabelFromGeomTag</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (135)]
        /// [Return type : void]
        /// [Arg #1: in ansGeomTag]
        /// [Arg #2: out char[1024]]
        /// </remarks>
        [DispId(135)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BodyLabelFromGeomTag(
            [In] ansGeomTag bodyTag, 
            [MarshalAs(UnmanagedType.LPArray, SizeConst=1024, ArraySubType=UnmanagedType.I1)][Out] sbyte[] bodyName);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetTopoFromGromTag
        /// </summary>
        /// <param name="entityTag">_in parameter for method GetTopoFromGromTag</param>
        /// <param name="topo">_ref parameter for method GetTopoFromGromTag</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (136)]
        /// [Return type : void]
        /// [Arg #1: in ansGeomTag]
        /// [Arg #2: ByRef ref AGMGE_Topo]
        /// </remarks>
        [DispId(136)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTopoFromGromTag(
            ansGeomTag entityTag,
            [MarshalAs(UnmanagedType.Interface)][In, Out] ref IAGMGE_Topo topo);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.BodyPIDFromGeomTag
        /// </summary>
        /// <param name="b">_in parameter for method BodyPIDFromGeomTag</param>
        /// <param name="bPID">_out parameter for method BodyPIDFromGeomTag</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (137)]
        /// [Return type : void]
        /// [Arg #1: in ansGeomTag]
        /// [Arg #2: out int32]
        /// </remarks>
        [DispId(137)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BodyPIDFromGeomTag(
            [In] ansGeomTag b, 
            [MarshalAs(UnmanagedType.I4)] out int bPID);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.FacePIDFromGeomTag
        /// </summary>
        /// <param name="f">_in parameter for method FacePIDFromGeomTag</param>
        /// <param name="fPID">_out parameter for method FacePIDFromGeomTag</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (138)]
        /// [Return type : void]
        /// [Arg #1: in ansGeomTag]
        /// [Arg #2: out int32]
        /// </remarks>
        [DispId(138)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FacePIDFromGeomTag(
            [In] ansGeomTag f, 
            [MarshalAs(UnmanagedType.I4)] out int fPID);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.EdgePIDFromGeomTag
        /// </summary>
        /// <param name="e">_in parameter for method EdgePIDFromGeomTag</param>
        /// <param name="ePID">_out parameter for method EdgePIDFromGeomTag</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (139)]
        /// [Return type : void]
        /// [Arg #1: in ansGeomTag]
        /// [Arg #2: out int32]
        /// </remarks>
        [DispId(139)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EdgePIDFromGeomTag(
            [In] ansGeomTag e, 
            [MarshalAs(UnmanagedType.I4)] out int ePID);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.VertexPIDFromGeomTag
        /// </summary>
        /// <param name="v">_in parameter for method VertexPIDFromGeomTag</param>
        /// <param name="vPID">_out parameter for method VertexPIDFromGeomTag</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (140)]
        /// [Return type : void]
        /// [Arg #1: in ansGeomTag]
        /// [Arg #2: out int32]
        /// </remarks>
        [DispId(140)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VertexPIDFromGeomTag(
            [In] ansGeomTag v, 
            [MarshalAs(UnmanagedType.I4)] out int vPID);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.getGeneralAttributes1
        /// </summary>
        /// <param name="entity">_in parameter for method getGeneralAttributes1</param>
        /// <param name="n_attribs">_ref parameter for method getGeneralAttributes1</param>
        /// <param name="attrNames">_out parameter for method getGeneralAttributes1</param>
        /// <param name="attrValues">_out parameter for method getGeneralAttributes1</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (141)]
        /// [Return type : void]
        /// [Arg #1: in ansGeomTag]
        /// [Arg #2: ByRef ref int32]
        /// [Arg #3: out nameValueStruct**]
        /// [Arg #4: out nameValueStruct**]
        /// </remarks>
        [DispId(141)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGeneralAttributes1(
            [In] ansGeomTag entity, 
            [MarshalAs(UnmanagedType.I4)][In, Out] ref int n_attribs, 
            out IntPtr attrNames, 
            out IntPtr attrValues);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetDSEngine
        /// </summary>
        /// <param name="DSEngine">_out parameter for method GetDSEngine</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (142)]
        /// [Return type : void]
        /// [Arg #1: out IUnknown*]
        /// </remarks>
        [DispId(142)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDSEngine([MarshalAs(UnmanagedType.IUnknown)] out object DSEngine);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.deleteShareTopologyAndOnwardFeatures
        /// </summary>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (143)]
        /// [Return type : void]
        /// </remarks>
        [DispId(143)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void deleteShareTopologyAndOnwardFeatures();
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetFirstSessionUnitIdx
        /// </summary>
        /// <returns>
        /// Return type is int32
        /// </returns>
        /// <remarks>
        /// [Dispatch ID (144)]
        /// </remarks>
        [DispId(144)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetFirstSessionUnitIdx();
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetSessionUnitIdx
        /// </summary>
        /// <returns>
        /// Return type is int32
        /// </returns>
        /// <remarks>
        /// [Dispatch ID (145)]
        /// </remarks>
        [DispId(145)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetSessionUnitIdx();
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetFacetQualityFlag
        /// </summary>
        /// <returns>
        /// Return type is int32
        /// </returns>
        /// <remarks>
        /// [Dispatch ID (146)]
        /// </remarks>
        [DispId(146)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetFacetQualityFlag();
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.DisablePlugIn
        /// </summary>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (147)]
        /// [Return type : void]
        /// </remarks>
        [DispId(147)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisablePlugIn();
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.EnablePlugIn
        /// </summary>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (148)]
        /// [Return type : void]
        /// </remarks>
        [DispId(148)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnablePlugIn();
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.GetImportSourceInfo
        /// </summary>
        /// <param name="n_entries">_ref parameter for method GetImportSourceInfo</param>
        /// <param name="entries">_out parameter for method GetImportSourceInfo</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (149)]
        /// [Return type : void]
        /// [Arg #1: ByRef ref int32]
        /// [Arg #2: out KeyValueListsStruct*]
        /// </remarks>
        [DispId(149)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetImportSourceInfo(
            [MarshalAs(UnmanagedType.I4)][In, Out] ref int n_entries, 
            out IntPtr entries);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.FaceBelongsToGeneralSurfaceBody
        /// </summary>
        /// <param name="entity">_in parameter for method FaceBelongsToGeneralSurfaceBody</param>
        /// <param name="bHasAttribute">_out parameter for method FaceBelongsToGeneralSurfaceBody</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (150)]
        /// [Return type : void]
        /// [Arg #1: in uint32]
        /// [Arg #2: out int32]
        /// </remarks>
        [DispId(150)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FaceBelongsToGeneralSurfaceBody(
            [MarshalAs(UnmanagedType.I4)][In] uint entity, 
            [MarshalAs(UnmanagedType.I4)] out int bHasAttribute);
        
        /// <summary>
        /// Wrapper for method IAGMGE_PlugIn.HandleVictoriaErrors
        /// </summary>
        /// <param name="errorCount">_in parameter for method HandleVictoriaErrors</param>
        /// <param name="errorGPs">_in parameter for method HandleVictoriaErrors</param>
        /// <param name="errorTypes">_in parameter for method HandleVictoriaErrors</param>
        /// <returns>No return values</returns>
        /// <remarks>
        /// [Dispatch ID (151)]
        /// [Return type : void]
        /// [Arg #1: in int32]
        /// [Arg #2: in double*]
        /// [Arg #3: in int32*]
        /// </remarks>
        [DispId(151)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HandleVictoriaErrors(
            [MarshalAs(UnmanagedType.I4)][In] int errorCount, 
            [In] IntPtr errorGPs, 
            [In] IntPtr errorTypes);
    }
}
