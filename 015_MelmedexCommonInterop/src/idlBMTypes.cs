/*
 * Declares the enums and plain structs of the melvirenBMTypes namespace. Enums with no member at 0
 * leave default(T) as an unnamed 0: the tolerance type, graph state, the three throat-area enums
 * and the fitted-by type. The structs carry no StructLayout attribute, so C# lays them out
 * sequentially in declaration order. idlBMPoint embeds the other three structs by value.
 */
using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop
{
namespace melvirenBMTypes
{
	/// <summary>
	/// Implicit values run 0 to 48. Same-named members here and in branoTortateType do not share
	/// numbers, because that enum adds BM_STATE_CRITICAL at 1 and puts NEWBLADECOMP_LOADNDF at 7.
	/// For example, EVENT_IMPORT is 1 but BM_STATE_IMPORT is 2, and EVENT_CADIMPORT is 44 but
	/// BM_STATE_CADIMPORT is 46, so a cast between the two lands on a different name.
	/// </summary>
	public enum melvirenBMEventHandlerType
	{
		EVENT_UNKNOWN = 0,
		EVENT_IMPORT,
		EVENT_SAVE,
		EVENT_RESUME,
		EVENT_REGEN,
		EVENT_NEWBLADECOMP,
		EVENT_SELABOVELAYER,
		EVENT_TRACKEDEDGE,
		EVENT_GRAPHZOOMFIT,
		EVENT_LAYERINSERTABOVE,
		EVENT_LAYERINSERTBELOW,
		EVENT_LAYERDELETE,
		EVENT_GRAPHCONTEXTMENU,
		EVENT_RUNVISTATF,
		EVENT_ADDSPLITTER,
		EVENT_ADDCAMTHKDEF,
		EVENT_ADDFLOWPATH,
		EVENT_ADDMAINBLADE,
		EVENT_ONAPPLYBUTTON,
		EVENT_DELETEAPPIEDCAMDEF,
		EVENT_DELETEVISTABODY,
		EVENT_DELETESPLITTERCAMDEF,
		EVENT_EXPORTPOINTS,
		EVENT_MULTIZONE,
		EVENT_PREFERENCES,
		EVENT_THROATAREA,
		EVENT_FEAPREDELETE,
		EVENT_DMGENERATEEND,
		EVENT_SELMULTICAMDEF,
		EVENT_REMOVEPARAPOINT,
		EVENT_HIGHLIGHTPARAGROUP,
		EVENT_HIGHLIGHTPARAPOINT,
		EVENT_REMOVEUSERDEFSK,
		EVENT_DELUNDEFLAYERSECTDEF,
		EVENT_DELUNDEFLAYERCMBTHKDEF,
		EVENT_DMNEWSESSIONDONE,
		EVENT_SNAPSHOTCREATE,
		EVENT_COMPARISONONOFF,
		EVENT_SNAPSHOTCLEAN,
		EVENT_SETFACETSLIDEPOS,
		EVENT_SECTORCUT,
		EVENT_UNITSCHANGE,
		EVENT_PANEENABLED,
		EVENT_PARAMASSIGNTABLECHECKBNT,
		EVENT_CADIMPORT,
		EVENT_NEWBLADECOMP_LOADNDF,
		EVENT_REMOVEPARAPOINT_BLENDOFFSET,
		EVENT_ADDPARAPOINTABOVE_BLENDOFFSET,
		EVENT_ADDPARAPOINTBELOW_BLENDOFFSET
	} ;

	public enum	melvirenBMExportPointToleranceType
	{
		eExportPointRelativeTol = 1,
		eExportPointAbsoluteTol
	} ;

	public enum melvirenBMFClientMode
	{
		eBMFClientModeUndefined = 0,
		eBMFClientModeCreation,
		eBMFClientModeResume,
		eBMFClientModeEdit,
		eBMFClientModeGen,
		eBMFClientModeSave,
		eBMFClientModeShutDown
	} ;

	public enum melvirenBMFeaErrorType
	{
		BM_ERROR_NONE = 0,
		BM_FILLET_ERROR_PSBLEND,
		BM_FILLET_ERROR_SHEETOP,
		BM_FILLET_ERROR_SOLIDOP,
		BM_FILLET_ERROR_GENERAL
	} ;

	/// <summary>
	/// Every value is explicit, 0 to 29, so inserting a member does not renumber the others.
	/// </summary>
	public enum melvirenBMFeatureItemType
	{
		eBMFUndefined = 0,
		eBMImportBGD = 1,
		eBMFMasterPlane = 2,
		eBMFMasterSketch = 3,
		eBMFHubBodySketch = 4,
		eBMFLTSketch = 5,
		eBMFShroudBodySketch = 6,
		eBMFBladeBody = 7,
		eBMFHubBody = 8,
		eBMFPeriodicSurf = 9,
		eBMFEnclosure = 10,
		eBMFMerDefinition = 11,
		eBMFBladeDesign = 12,
		eBMFHubContour = 13,
		eBMFShroudContour = 14,
		eBMFInletContour = 15,
		eBMFOutletContour = 16,
		eBMFEvalLayerSet = 17,
		eBMFNameSelection = 18,
		eBMFLEContour = 19,
		eBMFTEContour = 20,
		eBMFLayerSketch = 21,
		eBMFBladeGeom = 22,
		eBMFSplitter = 23,
		eBMFCamThkDef = 24,
		eBMFVistaGeo = 25,
		eBMFExportPoints = 26,
		eBMFMultiZone = 27,
		eBMFThroat = 28,
		eBMFUserDefineLayer = 29
	} ;

	/// <summary>
	/// Values are 0 or 1000 to 1014, so apart from 0 they never coincide with a
	/// melvirenBMFeatureItemType value, which runs 0 to 29.
	/// </summary>
	public enum melvirenBMFeatureType
	{
		BM_FEATURE_NOT_DEFINED = 0,
		BM_FEATURE_IMPORT = 1000,
		BM_FEATURE_BLADEBODY = 1001,
		BM_FEATURE_HUBBODY = 1002,
		BM_FEATURE_PERIODICBODY = 1003,
		BM_FEATURE_MERDEFINITION = 1004,
		BM_FEATURE_BLADECOMP = 1005,
		BM_FEATURE_BLADE = 1006,
		BM_FEATURE_SPLITTER = 1007,
		BM_FEATURE_CAMTHKDEF = 1008,
		BM_FEATURE_VISTAGEOM = 1009,
		BM_FEATURE_EXPORTPOINTS = 1010,
		BM_FEATURE_MULTIZONE = 1011,
		BM_FEATURE_THROAT = 1012,
		BM_FEATURE_SECTORCUT = 1013,
		BM_FEATURE_CADIMPORT = 1014
	} ;

	public enum melvirenBMFilingType
	{
		BM_LeSide1 = 0,
		BM_LeSide2 = 1,
		BM_TeSide1 = 2,
		BM_TeSide2 = 3
	} ;

	public enum melvirenBMGraphPntConstraintOptType
	{
		eBMBGraphPntConstraintOptUndef = 0,
		eBMBGraphPntConstraintOptPosition, 
		eBMBGraphPntConstraintOptTangent
	} ;

	/// <summary>
	/// Apart from GRAPH_IDLE = 1, value / 100 picks the group (1 ANGGRAPH, 2 THKGRAPH, 3
	/// STACKINGGRAPH, 4 SECTIONSHAPE). Value % 100 picks the action, from 00 INSERTPOINT to 05
	/// USEASPARA; e.g. THKGRAPH_CRVCONVERSIONBEZIER is 204. The SECTIONSHAPE group has only 00 and
	/// 01.
	/// </summary>
	public enum melvirenBMGraphState
	{
		GRAPH_IDLE = 1,
		ANGGRAPH_INSERTPOINT = 100,
		ANGGRAPH_DELETEPOINT = 101,
		ANGGRAPH_CHANGESEGTYPE = 102,
		ANGGRAPH_CRVCONVERSIONSPLINE = 103,
		ANGGRAPH_CRVCONVERSIONBEZIER = 104,
		ANGGRAPH_USEASPARA = 105,
		THKGRAPH_INSERTPOINT = 200,
		THKGRAPH_DELETEPOINT = 201,
		THKGRAPH_CHANGESEGTYPE = 202,
		THKGRAPH_CRVCONVERSIONSPLINE = 203,
		THKGRAPH_CRVCONVERSIONBEZIER = 204,
		THKGRAPH_USEASPARA = 205,
		STACKINGGRAPH_INSERTPOINT = 300,
		STACKINGGRAPH_DELETEPOINT = 301,
		STACKINGGRAPH_CHANGESEGTYPE = 302,
		STACKINGGRAPH_CRVCONVERSIONSPLINE = 303,
		STACKINGGRAPH_CRVCONVERSIONBEZIER = 304,
		STACKINGGRAPH_USEASPARA = 305,
		SECTIONSHAPE_INSERTPOINT = 400,
		SECTIONSHAPE_DELETEPOINT = 401
	} ;

	public enum melvirenBMGraphType
	{
		eBMGraphUndefined = 0,
		eBMGraphAngle = 1,
		eBMGraphThickness = 2,
		eBMGraphAuxiliary = 3,
		eBMGraphStacking = 4,
		eBMGraphSectionShape = 5,
		eBMGraphSectionData = 6,
		eBMGraphEdge = 7,
		eBMGraphBlendOffset = 8
	} ;

	public enum melvirenBMHorzDimType
	{
		eBMUndefinedDim = 0,
		eBMMeridDim = 1,
		eBMMeridFracDim = 2,
		eBMPerMeridDim = 3,
		eBMMeridPrimeDim = 4,
		eBMMeridPrimeFracDim = 5,
		eBMPerMeridPrimeDim = 6,
		eBMPerCamByPerCamDim = 7,
		eBMCamDim = 8
	} ;

	public enum melvirenBMLayerDefType
	{
		LAYER_UNKNOWN = 0,
		LAYER_SPAN = 1,
		LAYER_HUBGAP = 2,
		LAYER_SHRGAP = 3,
		LAYER_DATA = 4,
		LAYER_HUBOFF = 5,
		LAYER_SHROFF = 6
	} ;


	public enum melvirenBMLeTeType 
	{
		BM_UndefinedLeTeType = 0,
		BM_SquareEnd = 1,
		BM_CutOffEnd = 2,
		BM_EllipseEnd = 3
	} ;

	public enum melvirenBMLengthUnit
	{
		BM_UndefinedLenUnit = 0,
		BM_Kilometer = 1,
		BM_Meter = 2,
		BM_Decimeter = 3,
		BM_Centimeter = 4,
		BM_Millimeter = 5,
		BM_Micrometer = 6,
		BM_Inch = 7,
		BM_Foot = 8,
		BM_Yard = 9,
		BM_Mile = 10,
		BM_Mil = 11
	} ;

	public enum melvirenBMManagerType
	{
		eBMManagerUndefined = 0,
		eBMImportManager = 1,
		eBMReadManager = 2,
		eBMManualOpManager = 3
	} ;

	/// <summary>
	/// Holds 50 members with implicit values 0 to 49, one more than melvirenBMEventHandlerType; see
	/// the numbering note there.
	/// </summary>
	public enum branoTortateType
	{
		BM_STATE_IDLE = 0,
		BM_STATE_CRITICAL,
		BM_STATE_IMPORT,
		BM_STATE_SAVE,
		BM_STATE_RESUME,
		BM_STATE_REGEN,
		BM_STATE_NEWBLADECOMP,
		BM_STATE_NEWBLADECOMP_LOADNDF,
		BM_STATE_ABOVELAYER, 
		BM_STATE_TRACKEDEDGE,
		BM_STATE_GRAPHZOOMFIT,
		BM_STATE_LAYERINSERTABOVE,
		BM_STATE_LAYERINSERTBELOW,
		BM_STATE_LAYERDELETE,
		BM_STATE_GRAPHCONTEXTMENU,
		BM_STATE_RUNVISTATF,
		BM_STATE_ADDSPLITTER,
		BM_STATE_ADDCAMTHKDEF,
		BM_STATE_ADDFLOWPATH,
		BM_STATE_ADDMAINBLADE,
		BM_STATE_ONAPPLYBUTTON,
		BM_STATE_DELAPPIEDCAMDEF,
		BM_STATE_DELVISTABODY,
		BM_STATE_DELSPLITTERCAMDEF,
		BM_STATE_EXPORTPOINTS,
		BM_STATE_MULTIZONE,
		BM_STATE_PREFERENCES,
		BM_STATE_THROATAREA,	
		BM_STATE_FEAPREDELETE,
		BM_STATE_DMGENERATEEND,
		BM_STATE_SELMULTICAMDEF,
		BM_STATE_REMOVEPARAPOINT,
		BM_STATE_HIGHLIGHTPARAGROUP,
		BM_STATE_HIGHLIGHTPARAPOINT,
		BM_STATE_REMOVEUSERDEFSK,
		BM_STATE_DELUNDEFLAYERSECTDEF,
		BM_STATE_DELUNDEFLAYERCMBTHKDEF,
		BM_STATE_DMNEWSESSIONDONE,
		BM_STATE_SNAPSHOTCREATE,
		BM_STATE_COMPARISONONOFF,
		BM_STATE_SNAPSHOTCLEAN,
		BM_STATE_SETFACETSLIDEPOS,
		BM_STATE_SECTORCUT,
		BM_STATE_UNITSCHANGE,
		BM_STATE_PANEENABLED,
		BM_STATE_PARAMASSIGNTABLECHECKBNT,
		BM_STATE_CADIMPORT,
		BM_STATE_REMOVEPARAPOINT_BLENDOFFSET,
		BM_STATE_ADDPARAPOINTABOVE_BLENDOFFSET,
		BM_STATE_ADDPARAPOINTBELOW_BLENDOFFSET
	} ;

	public enum melvirenBMPointType
	{
		BM_UndefinedPnt = 0,
		BM_MerPnt,
		BM_MLDat,
		BM_GraphPnt
	} ;
	
	/// <summary>
	/// eBMSectionDataThroat is set to 1, the value it would take implicitly anyway, and the
	/// following members take 2 to 9.
	/// </summary>
	public enum melvirenBMSectionDataType
	{
		eBMSectionPitchLine = 0,
		eBMSectionDataThroat = 1,
		eBMSectionDataCentroid,
		eBMSectionDataLENose,
		eBMSectionDataTENose,
		eBMSectionDataThroatDesign,
		eBMSectionDataLEEllipse,
		eBMSectionDataTEEllipse,
		eBMSectionDataStaggerLine,
		eBMSectionDataCurvSelPt
	} ;
	
	public enum melvirenBMSectionReferenceLoc
	{
		eBMSectionRefLocUndef = 0,
		eBMSectionRefLocOrigin,
		eBMSectionRefLocCentroid,
		eBMSectionRefLocLE,
		eBMSectionRefLocTE,
		eBMSectionRefLocChordMid,
		eBMSectionRefLocThroatMid,
		eBMSectionRefLocUser
	} ;
	
	public enum melvirenBMThroatAreaCalMethodType
	{
		eBMThroatAreaMinLengthOnLayer = 1,
		eBMThroatAreaMinArea = 2
	} ;

	public enum melvirenBMThroatAreaSearchRegion
	{
		eBMThroatSearchLeadingToMid = 1, 
		eBMThroatSearchMidToTrail,
		eBMThroatSearchFull
	} ;

	public enum melvirenBMThroatAreaSurfConstType
	{
		eBMThroatSurfConstNo = 1,
		eBMThroatSurfConstFixed,
		eBMThroatSurfConstFixedLoTheta,
		eBMThroatSurfConstFixedHiTheta
	} ;
	
	public enum melvirenBMThroatFittedByType
	{
		eThroatFittedByApproximate = 1,
		eThroatFittedByPrecise
	} ;

	public enum melvirenBMVisualGeo3dMode
	{
		eVisualModeUndef = 0,
		eVisualModeHidden = 1,
		eVisualModeNormal,
		eVisualModeHighlightedByTree,
		eVisualModeHighlightedByDetails,
	} ;
		
	/// <summary>
	/// Two doubles and a uint make 20 bytes of fields. When marshalled they are padded to 24,
	/// because the doubles align the struct to 8 bytes.
	/// </summary>
	public struct idlBGGraphPnt
	{
		public double dX;
		public double dY;
		public uint m_uiFlags;
	} ;
	
	/// <summary>
	/// Twelve doubles followed by one int make 100 bytes of fields, padded to 104. bSharp is a
	/// 4-byte int, not a bool.
	/// </summary>
	public struct idlBGMLDat
	{
		public double dZ;
		public double dR;
		public double dT;
		public double dThk;
		public double dBeta;
		public double dS;
		public double dM;
		public double dMp;
		public double dC;
		public double dTp;
		public double dSec;
		public double dBLA;
		public int bSharp;
	} ;
	
	/// <summary>
	/// Ten doubles and a trailing uint. Field order fixes each field's native offset, so moving or
	/// inserting a field changes the layout.
	/// </summary>
	public struct idlBGMerPnt
	{
		public double dZ;
		public double dR;
		public double dS;
		public double dM;
		public double dMp;
		public double	 dU;
		public double dV;
		public double dNrmS;
		public double dExtS;
		public double dRadius;
		public uint m_uiFlags;
	} ;
	
	/// <summary>
	/// Holds all three point structs side by side rather than overlapped, after ePntType. The
	/// non-zero members of melvirenBMPointType carry the names of the three structs. Under default
	/// alignment the fields sit at offsets 0, 8, 96 and 200, for 224 bytes in all.
	/// </summary>
	public struct idlBMPoint
	{
		public melvirenBMPointType ePntType;
		public idlBGMerPnt pMerPnt;
		public idlBGMLDat pMLDat;
		public idlBGGraphPnt pGraphPnt;
	} ;
}}
