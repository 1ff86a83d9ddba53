using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{

  /// <summary>
  /// This object contains a set of miscellaneous functions that are available to the extensions.
  /// </summary>
  [ComImport]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("d74391a6-9627-4be0-b3e2-3c4bec4e51b7")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public class _FEUtilsClass : IFEUtils
  {

    /// <summary>
    /// Returns the file type based on the extension and also based on factors such as existence of a key word within the file. If the file cannot be identified, then the file type is considered unknown.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1)]
    public virtual extern _eSourceType DetermineFileType([MarshalAs(UnmanagedType.BStr), In] string bsFilePath);

    /// <summary>
    /// Returns the function name and id. IF lOption is 0 (constant), THEN inquires the requested Type in terms of Function, function ID, character fields. IF lOption is 1 (constant), THEN inquries the Requested Type in terms of the returned descriptor for an available expression search-function. IF vbFlag is True, THEN lShape is treated as an ID of a Shape. ELSE lShape is treated as an enumerated shape. Negative shape IDs mean opposite direction for faces, and opposite direction for distributed load. The enumerated _eShape can take the following values: kShapeEmag == 2, kShapePseudo == 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(2)]
    public virtual extern _sTypeInfo get_TypeInfoForShape([In] int lShape, [In] bool vbFlag, [In] int lOption);

    /// <summary>
    /// Returns the type of contact element based on the element type, contact or target type and the number of nodes on a single face. If the contact element type is unknown then the returned value is kContactElementTypeUnknown.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern _eContactElementType get_ContactType(int lElemType, bool vbIsTarget, int lNumNodesOnFace);

    /// <summary>
    /// Converts the face index of a FEElement that is understood by one environment to the face index understood by another. This is useful while communicating with solvers that have different face index numbering. For example Melmedex and Nastran have different mappings for the faces (site faces) of a solid element.
    /// </summary>
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void ConvertFaceIndex([In] _eSourceType eSourceTypeFrom, [In] _eSourceType eSourceTypeTo, [In] int lElementType, [Out] [In] ref int plFaceIndex);

    /// <summary>
    /// This function allocates memory for input parameters within an operation.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(5)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void AllocPropArrays([In] int n, [In] IntPtr bstr, [In] [Out] IntPtr cVals);

    /// <summary>
    /// The object that contains the STRINGS collection. This can be piped to other extensions and used to construct a string.
    /// </summary>
    [DispId(6)]
    public virtual extern object StringTable { [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(6)] set; }

    /// <summary>
    /// Returns the file version. Possible file versions for design simulation files are as follows: _FE_FILEVERSION_NONE - File is not a design simulation file. _FE_FILEVERSION_UNCOMP - File is an uncompressed design simulation file. _FE_FILEVERSION_PKZIPSTD - File is a PK-Zip compressed design simulation file. _FE_FILEVERSION_COMPPAKFILE1 - File is a binary design simulation file.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern int GetFileVersion([MarshalAs(UnmanagedType.BStr), In] string bsFileName);
  }
  /// <summary>
  /// Attribute selectors; kAttributeCount follows the real attributes and marks how many precede
  /// it, so new attributes belong before it to keep that count meaningful.
  /// </summary>
  public enum _eAttribute : int
  {
    kAttributeUnknown,
    kAttributeThickness,
    kAttributeMaterial,
    kAttributeType,
    kAttributeShape,
    kAttributePart,
    kAttributeBody,
    kAttributeRodProperty,
    kAttributeBarProperty,
    kAttributeBeamProperty,
    kAttributeSpringProperty,
    kAttributeMassProperty,
    kAttributeTopo,
    kAttributeLine3rdNode,
    kAttributeEsys,
    kAttributeComposite,
    kAttributePropertySet,
    kAttributeComponent,
    kAttributeId,
    kAttributeBendProperty,
    kAttributeJointProperty,
    kAttributeCount,
    kAttributeHashValue,
  }
  /// <summary>
  /// Values are implicit and start at 0, so inserting a member shifts every later value seen across
  /// the COM boundary.
  /// </summary>
  public enum _eCaeEnvironment : int
  {
    kCaeEnvironmentMelmedex,
    kCaeEnvironmentNastran,
    kCaeEnvironmentAbaqus,
    kCaeEnvironmentTemplate,
    kCaeEnvironmentGeneric,
    kCaeEnvironmentSTL,
  }
  public enum _eCompCategory : int
  {
    kCompCategoryNormal,
    kCompCategoryLoad,
    kCompCategoryContactSource,
    kCompCategoryContactTarget,
  }
  public enum _eCompType : int
  {
    kCompTypeElements,
    kCompTypeFaces,
    kCompTypeEdges,
    kCompTypeNodes,
    kCompTypeComponent,
    kCompTypeAssembly,
  }
  /// <summary>
  /// Values start at 1001 and must match the native side exactly; kContactElementTypeUnknown (1012)
  /// is what get_ContactType returns when no type fits.
  /// </summary>
  public enum _eContactElementType : int
  {
    kContactElementTypeQuadraticQuadrilateralContact = 1001,
    kContactElementTypeQuadraticQuadrilateralTarget = 1002,
    kContactElementTypeQuadraticTriangularContact = 1003,
    kContactElementTypeQuadraticTriangularTarget = 1004,
    kContactElementTypeLinearQuadrilateralContact = 1005,
    kContactElementTypeLinearQuadrilateralTarget = 1006,
    kContactElementTypeLinearTriangularContact = 1007,
    kContactElementTypeLinearTriangularTarget = 1008,
    kContactElementTypeSpotWeldContact = 1009,
    kContactElementTypeSpotWeldTarget = 1010,
    kContactElementTypePointToSurface = 1011,
    kContactElementTypeUnknown = 1012,
  }
  public enum _eDateInfo : int
  {
    kDateInfoCreationDate,
    kDateInfoCreationTime,
    kDateInfoModifiedDate,
    kDateInfoModifiedTime,
    kDateInfoAccessedDate,
    kDateInfoAccessedTime,
  }
  /// <summary>
  /// Same members and values as _eBodyGrouping in FEDefines (0 to 5); the two must stay in step.
  /// </summary>
  public enum _eFECBodyGrouping : int
  {
    kBodyGroupByNone,
    kBodyGroupByMat,
    kBodyGroupByType,
    kBodyGroupByThickness,
    kBodyGroupByComp,
    kBodyGroupByMatThick,
  }
  public enum _eFECIDHandling : int
  {
    kIDHandlingNone,
    kIDHandlingAutomatic,
  }
  public enum _eFEMShellOffsetType : int
  {
    kOffsetTypeMid,
    kOffsetTypeTop,
    kOffsetTypeBot,
    kOffsetTypeUser,
  }
  /// <summary>
  /// Order fixes each member's numeric value (kFENodes = 0, kFEElements = 1, ...), so new members
  /// belong at the end.
  /// </summary>
  public enum _eFEModelMembers : int
  {
    kFENodes,
    kFEElements,
    kFEParts,
    kFEBodies,
    kFEBarProperties,
    kFEBeamProperties,
    kFEBeamSection,
    kFEBendProperties,
    kFEBody,
    kFEComponent,
    kFEComposite,
    kFEConstraint,
    kFEConstraintEquation,
    kFEContactProperties,
    kFECoordinateSystem,
    kFEElementType,
    kFEForce,
    kFEMassProperties,
    kFEMaterial,
    kFEPressure,
    kFERodProperties,
    kFESimulationStep,
    kFESpotWeldProperties,
    kFESpringProperties,
    kFEThickness,
    kFEResult,
    kFETable,
    kFEPlot,
    kFETimeHistory,
    kFEJointProperties,
    kFEJointSection,
  }
  /// <summary>
  /// Each DOF is a single bit, so values can be OR-combined into a mask, e.g. UX | UY | ROTZ = 1 +
  /// 2 + 32 = 35; kFE_DOF_UNKNOWN (0) means no bits set.
  /// </summary>
  public enum _eFE_DOF : int
  {
    kFE_DOF_UNKNOWN = 0,
    kFE_DOF_UX = 1,
    kFE_DOF_UY = 2,
    kFE_DOF_UZ = 4,
    kFE_DOF_ROTX = 8,
    kFE_DOF_ROTY = 16,
    kFE_DOF_ROTZ = 32,
  }
  public enum _eImportState : int
  {
    kImportStateIdle,
    kImportStateLoading,
    kImportStateComplete,
    kImportStateFailed,
  }
  /// <summary>
  /// kLES_NumValidEnums is the count of the solvers above it (12), not a solver; a new solver
  /// belongs before it.
  /// </summary>
  public enum _eLinearEquationSolver : int
  {
    kLES_FRONT,
    kLES_SPARSE,
    kLES_JCG,
    kLES_JCGOUT,
    kLES_ICCG,
    kLES_PCG,
    kLES_PCGOUT,
    kLES_AMG,
    kLES_ITER,
    kLES_DDS,
    kLES_DPCG,
    kLES_DJCG,
    kLES_NumValidEnums,
  }
  public enum _eLoadType : int
  {
    kLoadTypeUnknown,
    kLoadTypeOnNode,
    kLoadTypeOnEdge,
    kLoadTypeOnSurface,
  }
  /// <summary>
  /// kME_NumValidEnums equals the number of extraction methods listed before it (7) and is not a
  /// method itself.
  /// </summary>
  public enum _eModalExtractionMethod : int
  {
    kME_LANB,
    kME_SUBSP,
    kME_REDUC,
    kME_UNSYM,
    kME_DAMP,
    kME_QRDAMP,
    kME_SX,
    kME_NumValidEnums,
  }
  public enum _eOutputType : int
  {
    kOutputTypeMelmedex,
    kOutputTypeNastran,
    kOutputTypeAbaqus,
    kOutputTypeSTL,
  }
  public enum _eParameterType : int
  {
    kParameterTypeUnknown,
    kParameterTypeComponent,
    kParameterTypeResultSet,
  }
  public enum _eSectionJointProp : int
  {
    kSectionJointPropUnknown,
    kSectionJointPropUniversal,
    kSectionJointPropRevolute,
    kSectionJointPropSlot,
    kSectionJointPropPtInPlane,
    kSectionJointPropPrismatic,
    kSectionJointPropCylindrical,
    kSectionJointPropPlanar,
    kSectionJointPropWeld,
    kSectionJointPropOrient,
    kSectionJointPropSpherical,
    kSectionJointPropGeneral,
    kSectionJointPropScrew,
    kSectionJointPropX1XX,
    kSectionJointPropX2XX,
    kSectionJointPropX3XX,
    kSectionJointPropBushing,
  }
  public enum _eSectionProp : int
  {
    kSectionPropUnknown,
    kSectionPropAsec,
    kSectionPropBar,
    kSectionPropRod,
    kSectionPropTube,
    kSectionPropIBeam,
    kSectionPropChannel,
    kSectionPropTBeam,
    kSectionPropLBeam,
    kSectionPropHat,
    kSectionPropBox,
    kSectionPropZBeam,
    kSectionPropQuad,
  }
  /// <summary>
  /// Explicit values 1 and 2 are the enumerated shapes named in get_TypeInfoForShape when its flag
  /// is false.
  /// </summary>
  public enum _eShape : int
  {
    kShapePseudo = 1,
    kShapeEmag = 2,
  }
  /// <summary>
  /// Values are implicit from 0; DetermineFileType returns kSourceTypeUnknown (0) when a file
  /// cannot be identified, and ConvertFaceIndex takes these as its from and to environments.
  /// </summary>
  public enum _eSourceType : int
  {
    kSourceTypeUnknown,
    kSourceTypeDesignSimulation,
    kSourceTypeNastran,
    kSourceTypeMelmedex,
    kSourceTypeAbaqus,
    kSourceTypeJScript,
    kSourceTypeMelmedexCDWRITE,
    kSourceTypeMelmedexResults,
    kSourceTypeTemplateAbaqus,
    kSourceTypeTemplateMelmedex,
    kSourceTypeTemplateNastran,
    kSourceTypeSTL,
    kSourceTypeMechanicalCDWRITE,
    kSourceTypeAcpCDWRITE,
  }
  public enum _eStringType : int
  {
    kStringTypeName,
    kStringTypeDescription,
    kStringTypeSource,
    kStringTypeNameInSource,
  }
  public enum _eUnitSystemFor : int
  {
    kUnitSystemForCurrent,
    kUnitSystemForCAD,
    kUnitSystemForMaterials,
  }
  /// <summary>
  /// The first four members select a scale, the next four its numeric value and the last four its
  /// name, in the same Length, Time, Mass, Temperature order.
  /// </summary>
  public enum _eUnitsScale : int
  {
    kUnitsScaleLength,
    kUnitsScaleTime,
    kUnitsScaleMass,
    kUnitsScaleTemperature,
    kUnitsScaleLengthValue,
    kUnitsScaleTimeValue,
    kUnitsScaleMassValue,
    kUnitsScaleTemperatureValue,
    kUnitsScaleLengthName,
    kUnitsScaleTimeName,
    kUnitsScaleMassName,
    kUnitsScaleTemperatureName,
  }
  /// <summary>
  /// An edge is given by its two end node ids plus the FEBodies id that owns it.
  /// </summary>
  public struct _sEdgeInfo
  {
    public int NodeId1;
    public int NodeId2;
    public int FEBodiesId;
  }
  /// <summary>
  /// NumIds gives the element count of the native arrays at pIds and pSubIds; the struct holds raw
  /// pointers only, so the memory is owned outside this struct.
  /// </summary>
  public struct _sIdList
  {
    public int NumIds;
    public IntPtr pIds;
    public IntPtr pSubIds;
  }
  /// <summary>
  /// Filled by get_TypeInfoForShape; bsName is marshalled as a BSTR.
  /// </summary>
  public struct _sTypeInfo
  {
    public int GetContact;
    public int TypeId;
    [MarshalAs(UnmanagedType.BStr)]
    public string bsName;
  }
}
