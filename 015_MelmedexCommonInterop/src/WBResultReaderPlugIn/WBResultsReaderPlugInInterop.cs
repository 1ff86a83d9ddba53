#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBResultReaderPlugIn
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	

	
	#region Melmedex.Interop.WBAcousticMaterialProperty
    /// <summary>
	/// Indices for the acoustic material properties
	/// Which constants represent the following HBV tags:
	/// CNST_RHO0
	/// CNST_SONIC0
	/// CNST_RADEFF.
	/// CNST_POWREF
	/// </summary>
	public enum WBAcousticMaterialProperty
	{
		/// <summary>
		/// Index of acoustic RHO0 constant
		/// </summary>
		enumAcousticRho0 = 0,
		/// <summary>
		/// Index of acoustic SONIC0 constant
		/// </summary>
		enumAcousticSonic0 = 1,
		/// <summary>
		/// Index of acoustic RADEFF constant
		/// </summary>
		enumAcousticRadEff = 2,
		/// <summary>
		/// Index of acoustic POWREF constant
		/// </summary>
		enumAcousticPowref = 3,
		/// <summary>
		/// Total number of constants
		/// </summary>
		enumAcousticLast = 4,
	}
	#endregion //Melmedex.Interop.WBAcousticMaterialProperty
	
	#region Melmedex.Interop.WBElementCharacteristics
	/// <summary>
	/// Method to access and manipulate element characteristics from the underlying element types
	/// </summary>
	public enum WBElementCharacteristics
	{
		/// <summary>
		/// Beam4 characteristic.  Index parameter is ignored.
		/// </summary>
		enumBeamCharacteristic = 0,
		/// <summary>
		/// Pipe monitor characteristic. Index parameter is ignored.
		/// </summary>
		enumPipeCharacteristic = 1,
		/// <summary>
		/// NUMINT keyopt for solid185, 186, 187.  Index parameter is ignored.
		/// </summary>
		enumNumInteriorNodes = 2,
		/// <summary>
		/// Number of stiffness characteristics.  Index parameter is ignored.
		/// </summary>
		enumStiffnessCharacteristic = 3,
		/// <summary>
		/// Compatibility access to element shape, same as element type ECHAR_SHAPE1.  Index parameter is ignored.
		/// </summary>
		enumShapeCharacteristic = 4,
		/// <summary>
		/// Shell41 layer characteristic.  Returns maximum number of layers.  Index parameter is ignored.
		/// </summary>
		enumLayerCharacteristic = 5,
		/// <summary>
		/// All Element types support the following characteristics:
		/// ECHAR_SHAPE1
		/// ECHAR_ORDER
		/// ECHAR_NUMCNTRLBL
		/// ECHAR_NUMDOF
		/// ECHAR_SUPPORTTRANSIENT
		/// ECHAR_SHELLELEM
		/// ECHAR_FIBERELEM
		/// ECHAR_NUMSTRUCTSTRNCMPTS
		/// ECHAR_NUMTHERMSTRNCMPTS
		/// ECHAR_NUMSTRUCTSTRESSCMPTS
		/// ECHAR_NUMTHERMSTRESSCMPTS
		/// ECHAR_NUMELECSTRNCMPTS
		/// ECHAR_NUMMAGSTRNCMPTS
		/// ECHAR_NUMELECFLXCMPTS
		/// ECHAR_NUMMAGFLXCMPTS
		/// ECHAR_NUMNElSTRESSCMPTS
		/// ECHAR_NUMSTRUCTSTRNEPCMPTS
		/// ECHAR_NUMTHERMSTRNEPCMPTS
		/// ECHAR_NUMELECSTRNEPCMPTS
		/// ECHAR_NUMMAGSTRNEPCMPTS
		/// ECHAR_NUMGENERALCMPTS
		/// ECHAR_HASNODALSTRNGENERAL
		/// Use this enum to specify number of
		/// </summary>
		enumNumCharacteristicsSupported = 6,
	}
	#endregion //Melmedex.Interop.WBElementCharacteristics
	

	#region Melmedex.Interop.WBPsdInfoType
	/// <summary>
	/// This enumeration can be used with get_resultSetInfo in the IWBReaderPlugIn interface.
	/// </summary>
	public enum WBPsdInfoType
	{
		/// <summary>
		/// Enum value ID for reference.  This enum value cannot be used with either of the get methods.
		/// </summary>
		enumParticipationFactors = 0,
		/// <summary>
		/// Returns modal damping values.
		/// </summary>
		enumModalDampingValues = 2,
	}
	#endregion //Melmedex.Interop.WBPsdInfoType
	
	#region Melmedex.Interop.IWBRESULTSREADERPLUGIN_DUMMY
	/// <summary>
	/// Dummy interface for unused enums or structs.  When adding an interface to this plugin all unused structs and enums need to referenced by this dummy interface.
	/// Generated from GUID: {9E26D356-9B48-4d70-B8BF-0881A319A9D8}
	/// </summary>
	[Guid("9E26D356-9B48-4d70-B8BF-0881A319A9D8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]  
	[ComImport] 
	public interface IWBRESULTSREADERPLUGIN_DUMMY 
	{
		/// <summary>
		/// Dummy method for unused enums or structs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void DUMMY_ENUM_REFERENCES(Melmedex.Common.Interop.WBResultReaderPlugIn.WBPsdInfoType _BIDL_NAME_0000);
	}
	#endregion //Melmedex.Interop.IWBRESULTSREADERPLUGIN_DUMMY
	
	#region Melmedex.Interop.IWBReaderPlugIn
	/// <summary> 
	/// Generated from GUID: {FD568188-2552-4174-B6BA-AC3DEF044CAF}
	/// </summary>
	[Guid("fd568188-2552-4174-b6ba-ac3def044caf")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]  
	[ComImport] 
	public interface IWBReaderPlugIn 
	{
		/// <summary>
		/// Sets the file to be opened
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		void setFileName([MarshalAs(UnmanagedType.BStr)] System.String fname);
		
		/// <summary>
		/// Gets the current number of result sets on file.
		/// </summary>
		[DispId(2)]
		System.Int32 numberOfResultSets { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		
		/// <summary>
		/// Gets the current result set.
		/// </summary>
		[DispId(3)]
		System.Int32 resultSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][param: In] set; }
		
		/// <summary>
		/// Fills pData with three doubles.  pData[0] contains the current time of the results set.  pData[1] contains the minimum time across all result sets.  pData[2] contains the maximum time across all result sets.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(4)]
		void getFileInfo(   [Out, MarshalAs(UnmanagedType.LPArray)] double[] pData);
		
		/// <summary>
		/// Returns 1 if the result type is open on file
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(5)]
		System.Int32 get_isResultOnFile(Melmedex.Common.Interop.WBResultReaderPlugIn.WBResult resultType);
		
		/// <summary>
		/// Number of nodes on file in the current result set
		/// </summary>
		[DispId(6)]
		System.Int32 numberOfNodes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		
		/// <summary>
		/// Number of elements on file in the current result set
		/// </summary>
		[DispId(7)]
		System.Int32 numberOfElements { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		
		/// <summary>
		/// Number of element types on file
		/// </summary>
		[DispId(8)]
		System.Int32 numberOfElementTypes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		
		/// <summary>
		/// Returns information about the jth etype.  etypeNum is a j loop value that varies from 1 through numberOfElementTypes.  If there is an element shape represented by element type j, then pShape = 1.  Element order is placed into pOrder: 1 linear, 2 quadratic, -1 unknown, 0 no mid-nodes.  pShell = 1 if the j th element type is a shell and is 0 otherwise.  If stiffness terms are computed, pStif = 1.  If there is no matching element with element type j then zero is returned for both pShape and pOrder.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(9)]
		void getElementType(System.Int32 etypeNum,   ref System.Int32 pShape,   ref System.Int32 pOrder,   ref System.Int32 pShell,   ref System.Int32 pStif);
		
		/// <summary>
		/// Fills the passed safearrays with the primary nodal data.  The format of ppNodeIDs is  int *.  ppNodeXYZs is a double * to data of the form: x0, y0, z0, x1, y1, z1, x2, z2, z2...
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(10)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void getNodes(System.IntPtr ppNodeIDs,   System.IntPtr ppNodeXYZs);
		
		/// <summary>
		/// Obtains the X, Y, Z coordinates of node NodeID
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(11)]
		void getNodeByID(System.Int32 NodeID,   ref System.Double pXYZ);
		
		/// <summary>
		/// Fills the passed safearrays with the information of element, element id elemnum.  elemNum varies 0 through numberOfElements.  pElemID is the element ID.  pEtypeNum is the position of element type for getElementType.  pRtypeNum,and pMtypeNum are the real and material constant set that correspond to elemenum'th element of the database enumerates, respectively.  pNumNodes is the number of element nodes returned.  pNodes are the element nodal IDs in MELMEDEX order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(12)]
		void getElement([In]System.Int32 elemNum,   out System.Int32 pElemID,   out System.Int32 pEtypeNum,   out System.Int32 pRtypeNum,   out System.Int32 pMtypeNum,   out System.Int32 pNumNodes,   [Out] System.Int32[] pNodes);
		
		/// <summary>
		/// Obtains information using element ID (not a loop value).  NElem  and NEtype are integers to indicate which results set and which element of the database enumerates.  NEtype is the position of element type for getElementType(NEtype,, , , ,,).  NRtype and ,  NMtype are the real and material constant sets that correspond to the NElemth element of the database enumerates, respectively.  pNumNodes is the number of element nodes returned.  Array of  element nodes in MELMEDEX order is returned in Melmedex.Interop.Nodes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(13)]
		void getElementByID([In]System.Int32 elemID,   out System.Int32 pEtypeNum,   out System.Int32 pRtypeNum,   out System.Int32 pMtypeNum,   out System.Int32 pNumNodes,   [Out] System.Int32[] pNodes);
		
		/// <summary>
		/// Obtains an integer result set info item
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(14)]
		System.Int32 get_resultSetInfo([In]Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultSetInfoType type);
		
		/// <summary>
		/// Obtains a double result set info item
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(15)]
		System.Double get_resultSetInfoDP([In]Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultSetInfoType type);
		
		/// <summary>
		/// Returns the maximum number of results strings and the number of components for a specific element and given result type.  pString is filled with all results strings, space delimited, and pData is filled with results data.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(16)]
		void getElementalResults([In]System.Int32 elemID,   [In]Melmedex.Common.Interop.WBResultReaderPlugIn.WBResult resultType,   out System.Int32 pNStr,   out System.Int32 pNComp,   [Out, MarshalAs(UnmanagedType.LPArray)] double[] pElementalResults);

		/// <summary>
		/// Returns pseudo data for a given etype, rtype, and type
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(20)]
		void getPseudoShapeData(System.Int32 etypeNum,
		System.Int32 rtypeNum,
		Melmedex.Common.Interop.WBResultReaderPlugIn.WBPseudoShapeData type,
		ref double pData);
		
		/// <summary>
		/// Initializes the reader.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(21)]
		void Init();
		
		/// <summary>
		/// The result time
		/// </summary>
		[DispId(22)]
		System.Double resultTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][param: In] set; }
		
		/// <summary>
		/// Returns the number of distinct result types existing on file with current reader.
		/// </summary>
		[DispId(29)]
		System.Int32 numResultTypes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		
		/// <summary>
		/// Returns a result type string of index i.  i goes from 0 to numResultTypes - 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(30)]
		[return: MarshalAs(UnmanagedType.BStr)]
		System.String get_resultTypeName([In]System.Int32 inum);

		/// <summary>
		///  Number of components associated with ResultName
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(31)]
		System.Int32 get_numComponents([In, MarshalAs(UnmanagedType.BStr)] System.String ResultName);

		/// <summary>
		/// Returns the name of the resultName's inum componnet
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(32)]
		[return: MarshalAs(UnmanagedType.BStr)]
		System.String get_componentName(   [In, MarshalAs(UnmanagedType.BStr)] System.String ResultName,   [In]System.Int32 inum);
		
		/// <summary>
		/// Returns the result data type of the result type
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(33)]
		Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultDataType get_resultDataType([In, MarshalAs(UnmanagedType.BStr)] System.String ResultName);
		
		/// <summary>
		/// Returns the style of the results.  Nodal, Elemental, ElementalNodal, Equivalent Strain have Node numbers associated.  Nodal Forces, Nodal Loads, Elemental and Elemental XY do not.  
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(34)]
		Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultDataStyle get_resultDataStyle(   [In, MarshalAs(UnmanagedType.BStr)] System.String ResultName);
		
		/// <summary>
		/// Retrieves the load and sub step information and cumulative iteration for the currently loaded result set.  LoadStep and Sub Step are unit base.  CumIter is zero based.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(35)]
		void getStepInfo(   ref System.Int32 LoadStep,   ref System.Int32 SubStep,   ref System.Int32 CumIter);
		
		/// <summary>
		/// Tells the file to pull real or imaginary data from the result files.  By default all solutions are in real only.  This needs to be called after Init().
		/// </summary>
		[DispId(36)]
		System.Int32 imaginary { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][param: In] set; }
		
		/// <summary>
		/// Returns a unique number for each data item of Less than 500. Character names/ids are the same across measures and streams.  Error condition is ID = 0. This method can be used to request precision format with "precision" and "DP_FULL" names/IDs.  Precision form will enable data within ranges between 500 and 1048
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(37)]
		System.Int32 get_resultDataID([In, MarshalAs(UnmanagedType.BStr)] System.String ResultName);
		
		/// <summary>
		/// Fills pNodalResults with the component results of a node.  pNComp is the number of components in the data
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(38)]
		void getNodalResults(   [In]System.Int32 nodeID,   [In]Melmedex.Common.Interop.WBResultReaderPlugIn.WBResult resultType,   [Out, MarshalAs(UnmanagedType.LPArray)] double[] pNodalResults,  out System.Int32 pNComp);
		
		/// <summary>
		/// Returns unit id other than 0 for describing the units of ResultName, ComponentName (optional).    Return 0 if the unit system is unknown.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(39)]
		System.Int32 get_resultUnitType(   [In, MarshalAs(UnmanagedType.BStr)] System.String ResultName,    [In, MarshalAs(UnmanagedType.BStr)] System.String ComponentName);
		
		/// <summary>
		/// Returns misc result reader information.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(40)]
		System.Int32 get_Info([In]Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultReaderInfoType type);

		/// <summary>
		/// Set misc result reader information.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(40)]
		void set_Info([In]Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultReaderInfoType type,  [In]System.Int32 newVal);
	}
	#endregion //Melmedex.Interop.IWBReaderPlugIn
	#region Melmedex.Interop.IWBReaderPlugInPing
	/// <summary>
	/// Optional interface used by ACT to register to be pinged.
	/// Generated from GUID: {3B6DB9BB-CF46-4cf8-B732-CAD9097E12D6}
	/// </summary>
	[Guid("3b6db9bb-cf46-4cf8-b732-cad9097e12d6")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]  
	[ComImport] 
	public interface IWBReaderPlugInPing 
	{
		/// <summary>
		/// Output interface for use pinging
		/// </summary>
		[DispId(1)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnPing  { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; } 

        /// <summary>
        /// Clients query this property to do a pinging.
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		void DoPing(); 
	}
	#endregion //Melmedex.Interop.IWBReaderPlugInPing
}

#pragma warning restore 1591
