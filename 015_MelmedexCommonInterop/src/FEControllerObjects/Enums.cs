#pragma warning disable 1591

namespace Melmedex.Common.Interop.FEControllerObjects
{
  /// <summary>
  /// kAttributeCount has the value 22, which equals the number of members from kAttributeUnknown
  /// through kAttributeStiffnessBehavior, while kAttributeHashValue sits above it at 23, so a loop
  /// bounded by kAttributeCount stops before kAttributeHashValue.
  /// </summary>
  public enum _eAttribute
  {
    kAttributeUnknown = 0,
    kAttributeThickness = 1,
    kAttributeMaterial = 2,
    kAttributeType = 3,
    kAttributeShape = 4,
    kAttributePart = 5,
    kAttributeBody = 6,
    kAttributeRodProperty = 7,
    kAttributeBarProperty = 8,
    kAttributeBeamProperty = 9,
    kAttributeSpringProperty = 10,
    kAttributeMassProperty = 11,
    kAttributeTopo = 12,
    kAttributeLine3rdNode = 13,
    kAttributeEsys = 14,
    kAttributeComposite = 15,
    kAttributePropertySet = 16,
    kAttributeComponent = 17,
    kAttributeId = 18,
    kAttributeBendProperty = 19,
    kAttributeJointProperty = 20,
		kAttributeStiffnessBehavior = 21,
    kAttributeCount = 22,
    kAttributeHashValue = 23
  }

  /// <summary>
  /// Shares the values 0 to 2 with _eOutputType, but STL is 5 here and 3 there, so converting
  /// between the two enums by casting the number gives the matching member only for Melmedex,
  /// Nastran and Abaqus.
  /// </summary>
  public enum _eCaeEnvironment
  {
    kCaeEnvironmentMelmedex = 0,
    kCaeEnvironmentNastran = 1,
    kCaeEnvironmentAbaqus = 2,
    kCaeEnvironmentTemplate = 3,
    kCaeEnvironmentGeneric = 4,
    kCaeEnvironmentSTL = 5
  }

  public enum _eCompCategory
  {
    kCompCategoryNormal = 0,
    kCompCategoryLoad = 1,
    kCompCategoryContactSource = 2,
    kCompCategoryContactTarget = 3
  }

  public enum _eCompType
  {
    kCompTypeElements = 0,
    kCompTypeFaces = 1,
    kCompTypeEdges = 2,
    kCompTypeNodes = 3,
    kCompTypeComponent = 4,
    kCompTypeAssembly = 5,
    kCompTypeFaceNodes = 6
  }

  /// <summary>
  /// Numbering starts at 1001 and kContactElementTypeUnknown is 1018, so the default value 0 that
  /// an uninitialized field of this enum holds matches no named member, not even Unknown.
  /// </summary>
  public enum _eContactElementType
  {
    kContactElementTypeQuadraticQuadrilateralContact = 1001,
		kContactElementTypeQuadraticQuadrilateralTarget = 1002,
		kContactElementTypeQuadraticTriangularContact = 1003,
		kContactElementTypeQuadraticTriangularTarget = 1004,
		kContactElementTypeQuadraticLineContact = 1005,
		kContactElementTypeQuadraticLineTarget = 1006,
		kContactElementTypeLinearQuadrilateralContact = 1007,
		kContactElementTypeLinearQuadrilateralTarget = 1008,
		kContactElementTypeLinearTriangularContact = 1009,
		kContactElementTypeLinearTriangularTarget = 1010,
		kContactElementTypeLinearLineContact = 1011,
		kContactElementTypeLinearLineTarget = 1012,
		kContactElementTypeSpotWeldContact = 1013,
		kContactElementTypeSpotWeldTarget = 1014,
		kContactElementTypePointToSurface = 1015,
		kContactElementTypeLineToSurface = 1016,
		kContactElementTypePointTarget = 1017,
    kContactElementTypeUnknown = 1018
  }

  public enum _eDateInfo
  {
    kDateInfoCreationDate = 0,
    kDateInfoCreationTime = 1,
    kDateInfoModifiedDate = 2,
    kDateInfoModifiedTime = 3,
    kDateInfoAccessedDate = 4,
    kDateInfoAccessedTime = 5
  }

  /// <summary>
  /// Values run 0 to 5 in sequence rather than as bit flags, so kBodyGroupByMatThick is a choice of
  /// its own and not the bitwise union of kBodyGroupByMat and kBodyGroupByThickness, which would be
  /// 1 | 3 = 3, the value of kBodyGroupByThickness.
  /// </summary>
  public enum _eFECBodyGrouping
  {
    kBodyGroupByNone = 0,
    kBodyGroupByMat = 1,
    kBodyGroupByType = 2,
    kBodyGroupByThickness = 3,
    kBodyGroupByComp = 4,
    kBodyGroupByMatThick = 5
  }

  public enum _eFECIDHandling
  {
    kIDHandlingNone = 0,
    kIDHandlingAutomatic = 1
  }

  public enum _eFEMShellOffsetType
  {
    kOffsetTypeMid = 0,
    kOffsetTypeTop = 1,
    kOffsetTypeBot = 2,
    kOffsetTypeUser = 3
  }
  public enum _eFEStiffnessBehavior
  {
    kFEStiffnessBehaviorUnknown = 0,
    kFEStiffnessBehaviorRigid = 1,
    kFEStiffnessBehaviorFlexible = 2
  }

  /// <summary>
  /// Each direction after UNKNOWN is a distinct power of two, so degrees of freedom can be combined
  /// and tested bitwise: UX | UZ gives 5, and 5 &amp; UY is 0. The enum has no Flags attribute, so
  /// ToString on a combination such as 5 prints the number rather than the names.
  /// </summary>
  public enum _eFE_DOF
  {
    kFE_DOF_UNKNOWN = 0,
    kFE_DOF_UX = 1,
    kFE_DOF_UY = 2,
    kFE_DOF_UZ = 4,
    kFE_DOF_ROTX = 8,
    kFE_DOF_ROTY = 16,
    kFE_DOF_ROTZ = 32
  }

  public enum _eImportState
  {
    kImportStateIdle = 0,
    kImportStateLoading = 1,
    kImportStateComplete = 2,
    kImportStateFailed = 3
  }

  public enum _eLineBodyModelType
  {
    kBeamModelType = 0,
    kFluidThermalModelType = 1,
    kPipeModelType = 2,
    kLinkModelType = 3,
    kSpringModelType = 4,
    kCableModelType = 5,
    kShellModelType = 6,
    kReinforcementRepModelType = 7,
    kAxisymmetricShellModelType = 8
  }

  /// <summary>
  /// kLES_NumValidEnums is 12, the count of solver members 0 to 11, so a solver value v is one of
  /// the named solvers exactly when 0 &lt;= v &lt; kLES_NumValidEnums.
  /// </summary>
  public enum _eLinearEquationSolver
  {
    kLES_FRONT = 0,
    kLES_SPARSE = 1,
    kLES_JCG = 2,
    kLES_JCGOUT = 3,
    kLES_ICCG = 4,
    kLES_PCG = 5,
    kLES_PCGOUT = 6,
    kLES_AMG = 7,
    kLES_ITER = 8,
    kLES_DDS = 9,
    kLES_DPCG = 10,
    kLES_DJCG = 11,
    kLES_NumValidEnums = 12
  }

  public enum _eLoadType
  {
    kLoadTypeUnknown = 0,
    kLoadTypeOnNode = 1,
    kLoadTypeOnEdge = 2,
    kLoadTypeOnSurface = 3
  }

  /// <summary>
  /// kME_NumValidEnums follows the same pattern: 7 equals the number of extraction methods numbered
  /// 0 to 6.
  /// </summary>
  public enum _eModalExtractionMethod
  {
    kME_LANB = 0,
    kME_SUBSP = 1,
    kME_REDUC = 2,
    kME_UNSYM = 3,
    kME_DAMP = 4,
    kME_QRDAMP = 5,
    kME_SX = 6,
    kME_NumValidEnums = 7
  }

  public enum _eOutputType
  {
    kOutputTypeMelmedex = 0,
    kOutputTypeNastran = 1,
    kOutputTypeAbaqus = 2,
    kOutputTypeSTL = 3
  }

  public enum _eParameterType
  {
    kParameterTypeUnknown = 0,
    kParameterTypeComponent = 1,
    kParameterTypeResultSet = 2
  }
}

#pragma warning restore 1591
