/*
 * Gives a name to each of a large set of integer result codes: general failure and success,
 * license, library load, mesher, load transfer, solver, post-processing, remote job and input
 * failures, as the member names label them. Every member has an explicit value, so a member's
 * number never depends on where it sits in the list. The declarations are not kept in numeric
 * order. Numbers inside one block do not always share a name prefix, and one name prefix can
 * appear in several blocks. The enum has no behavior of its own, so callers only compare, cast,
 * switch on or print its values.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    /// <summary>
    /// No base type is given, so the underlying type is int, and no Flags attribute is applied.
    /// Values are single codes, not bits: FA_SUCCESS | FA_USERABORT is 1 | 2 = 3, which reads back
    /// as FA_SUCCESS_DIDNOTRUN, so combining members with bitwise operators lands on an unrelated
    /// member. No two members share a number, so ToString and Enum.GetName map any defined value to
    /// exactly one name.
    /// </summary>
    public enum FAERRORCODE
    {
        
        /// <summary>
        /// Holding 0 makes this the default(FAERRORCODE) value. A field, array element or out
        /// variable that is never assigned therefore reads as this member, not as FA_SUCCESS.
        /// Giving it any other number would change what every uninitialized value reports.
        /// </summary>
        FA_GENERALFAILURE = 0,
        
        /// <summary>
        /// Names with SUCCESS appear at 1, 3, 4, 6 and 455. A test written as code == FA_SUCCESS
        /// matches only 1, so FA_SUCCESS_PARTIAL_SOLVE, whose value is 4, compares unequal and has
        /// to be listed separately by any caller that accepts it.
        /// </summary>
        FA_SUCCESS = 1,
        
        /// <summary>
        /// Names for a user abort, stop or interrupt sit at 2, 5, 7 and 2011. They are not
        /// adjacent, so a caller that tells user stops apart from failures has to name each one
        /// rather than test a range.
        /// </summary>
        FA_USERABORT = 2,
        
        FA_SUCCESS_DIDNOTRUN = 3,
        
        FA_SUCCESS_PARTIAL_SOLVE = 4,
        
        FA_USERABORT__MESHER = 5,
        
        /// <summary>
        /// Value 6 puts a SUCCESS prefix in front of a did-not-run condition. A check on the name
        /// prefix and a check on the exact value FA_SUCCESS give different answers for it.
        /// </summary>
        FA_SUCCESS_DIDNOTRUN__CANNOT_PREVIEW_INFLATE = 6,
        
        FA_USER_INTERRUPT = 7,
        
        FA_FAILED_RESUMEBASEMESH = 8,
        
        /// <summary>
        /// Values 0 through 9 are contiguous, so (FAERRORCODE)v is a named member for any v from 0
        /// to 9. Nothing is defined from 10 to 99.
        /// </summary>
        FA_FAILED_WITH_STORED_IDENTIFIER = 9,
        
        /// <summary>
        /// Names beginning FA_LICENSE_NOT_AVAILABLE fill 100 to 146 except 128. Casting 128
        /// therefore gives an unnamed value whose ToString is "128" and for which Enum.IsDefined
        /// returns false. Members with license in the name also sit at 1230, 1390, 1466, 2016 and
        /// 2027, so a range test of 100 to 199 misses them.
        /// </summary>
        FA_LICENSE_NOT_AVAILABLE = 100,
        
        FA_LICENSE_NOT_AVAILABLE__ASSEMBLIES = 101,

        FA_LICENSE_NOT_AVAILABLE__SHEETS = 102,

        FA_LICENSE_NOT_AVAILABLE__MESHER__SHEETS = 103,
        
        FA_LICENSE_NOT_AVAILABLE__ADVANCED_CONTACT = 104,

        FA_LICENSE_NOT_AVAILABLE__CAE_TEMPLATES = 105,

        FA_LICENSE_NOT_AVAILABLE__FATIGUE = 106,

        FA_LICENSE_NOT_AVAILABLE__MESH_CONTROLS = 107,
        
        FA_LICENSE_NOT_AVAILABLE__MESH_CONTROLS_HEX_DOMINANT = 108,

        FA_LICENSE_NOT_AVAILABLE__MESH_CONTROLS_AUTOBLOCKER = 109,

        FA_LICENSE_NOT_AVAILABLE__MESH_CONTROLS_TETRA = 110,

        FA_LICENSE_NOT_AVAILABLE__MESH_CONTROLS_CFX = 111,

        FA_LICENSE_NOT_AVAILABLE__MESH_CONTROLS_THINSWEEP = 112,

        FA_LICENSE_NOT_AVAILABLE__MESHER__MESH_CONTROLS = 113,

        FA_LICENSE_NOT_AVAILABLE__MESHER__MESH_CONTROLS_HEX_DOMINANT = 114,

        FA_LICENSE_NOT_AVAILABLE__MESHER__TOO_MANY_ELEMENTS = 115,

        FA_LICENSE_NOT_AVAILABLE__MESHER__TOO_MANY_NODES = 116,

        FA_LICENSE_NOT_AVAILABLE__BROWSE_ONLY = 117,

        FA_LICENSE_NOT_AVAILABLE__MESHER__BROWSE_ONLY = 118,

        FA_LICENSE_NOT_AVAILABLE__TIME_DOMAIN_ANALYSIS = 119,
        
        FA_LICENSE_NOT_AVAILABLE__LARGE_DEFORMATION = 120,

        FA_LICENSE_NOT_AVAILABLE__HARMONICS = 121,
        
        FA_LICENSE_NOT_AVAILABLE__CONTACT_FRICTION_INPUT = 122,
        
        FA_LICENSE_NOT_AVAILABLE__CONTACT_INPUT_OPTIONS = 123,
        
        FA_LICENSE_NOT_AVAILABLE__CONTACT_RESULTS = 124,
        
        FA_LICENSE_NOT_AVAILABLE__VIRTUAL_TOPOLOGY = 125,
        
        FA_LICENSE_NOT_AVAILABLE__MAPPED_MESHING = 126,
        
        FA_LICENSE_NOT_AVAILABLE__SOFT_ELEMENT_SIZING = 127,
        
        /// <summary>
        /// Numbering steps from 127 straight to 129 here. Adding a member at 128 would give that
        /// number a name, which changes what Enum.IsDefined and ToString report for any 128 already
        /// held in a variable or stored data.
        /// </summary>
        FA_LICENSE_NOT_AVAILABLE__SOLUTION_COMBINATION = 129,
        
        FA_LICENSE_NOT_AVAILABLE__THERMAL = 130,
        
        FA_LICENSE_NOT_AVAILABLE__PRETENSION_BOLT_LOADS = 131,
        
        FA_LICENSE_NOT_AVAILABLE__THERMAL_TRANSIENT = 132,
        
        /// <summary>
        /// Values 133 and 134 sit inside the license block although their names start
        /// FA_INPUT_FAILURE. For these two members, grouping by numeric range and grouping by name
        /// prefix give different answers.
        /// </summary>
        FA_INPUT_FAILURE__LICENSE_LEVEL_INSUFFICIENT_FOR_INPUTS = 133,

        FA_INPUT_FAILURE__CFX_LICENSE_OR_INSTALLATION_PROBLEM = 134,
        
        FA_LICENSE_NOT_AVAILABLE__MESH_CONTROLS_MZ = 135,
        
        FA_LICENSE_NOT_AVAILABLE__ELECTRIC = 136,
        
        FA_LICENSE_NOT_AVAILABLE__MESH_CONTROLS_BFCART = 137,
        
        FA_LICENSE_NOT_AVAILABLE__CORIOLIS_EFFECTS_FOR_ROTORDYNAMICS = 138,
        
        FA_LICENSE_NOT_AVAILABLE__MODAL_DAMPING_FOR_ROTORDYNAMICS = 139,
        
        FA_LICENSE_NOT_AVAILABLE__CAMPBELL_DIAGRAM_FOR_ROTORDYNAMICS = 140,
        
        FA_LICENSE_NOT_AVAILABLE__SORTING_FOR_ROTORDYNAMICS = 141,
        
        FA_LICENSE_NOT_AVAILABLE__FRACTURE = 142,
        
        FA_LICENSE_NOT_AVAILABLE__TOPOLOGY_OPTIMIZATION = 143,
        
        FA_LICENSE_NOT_AVAILABLE__MECHANICAL_ACOUSTICS = 144,
        
        FA_LICENSE_NOT_AVAILABLE__ADDITIVE_MANUFACTURING = 145,
        
        FA_LICENSE_NOT_AVAILABLE__STRESS_TOPO_CONSTRAINT = 146,
        
        /// <summary>
        /// Names with DLL_LOAD_FAILURE take 200 to 205, and names with INTERFACE_NOT_SUPPORTED take
        /// 250 to 252. Nothing is defined from 206 to 249 or from 253 to 299.
        /// </summary>
        FA_DLL_LOAD_FAILURE__MESHER = 200,
        
        FA_DLL_LOAD_FAILURE__LOAD_TRANSFER = 201,
        
        FA_DLL_LOAD_FAILURE__SOLVER_WRAPPER = 202,
        
        FA_DLL_LOAD_FAILURE__SOLVER_ENGINE = 203,
        
        FA_DLL_LOAD_FAILURE__POST = 204,
        
        FA_DLL_LOAD_FAILURE__POST_FATIGUE = 205,
        
        FA_INTERFACE_NOT_SUPPORTED__MESHER = 250,
        
        FA_INTERFACE_NOT_SUPPORTED__LOAD_TRANSFER = 251,
        
        FA_INTERFACE_NOT_SUPPORTED__SOLVER = 252,
        
        /// <summary>
        /// From here every value from 300 to 370 is named. Most names begin with a mesh or mesher
        /// prefix, but others such as 331, 343 and 350 are mixed in. Further mesher-named members
        /// appear at 1208, 1265, 1447, 1492, 1502 to 1506 and 2030, so mesher names are not
        /// confined to this block.
        /// </summary>
        FA_PROCESS_FAILURE__MESHER = 300,
        
        FA_PROCESS_FAILURE__MESHER__UNATTACHED_MESH_CONTROL = 301,
        
        FA_PROCESS_FAILURE__MESHER_CATASTROPHIC_EXCEPTION = 302,

        FA_PROCESS_FAILURE__MESHER_UNDEFINED_ERROR = 303,

        FA_PROCESS_FAILURE__MESHER_AUTOBLOCKER_UNDERDEFINED_ENVIRONMENT = 304,

        FA_PROCESS_FAILURE__MESH_REFINEMENT = 305,
        
        FA_PROCESS_FAILURE__MESH_MANUAL_REFINEMENT = 306,
        
        FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__NO_SPHERECENTER = 307,
        
        FA_PROCESS_FAILURE__MESH_GAP_SIZE_CONTROL__NO_ENCLOSURE_AIRBODY = 308,
        
        FA_PROCESS_FAILURE__MESH_GAP_SIZE_CONTROL__NO_VALID_GAP_PARTS = 309,
        
        FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__INVALID = 310,

        FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__SIZE_INVALID = 311,
        
        FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__NO_BIAS = 312,
        
        FA_PROCESS_FAILURE__MESH_MAX_NUM_ELEMENTS__ZERO = 313,
        
        FA_PROCESS_FAILURE__MESH_INFLATION__NO_BOUNDARY = 314,
        
        FA_PROCESS_FAILURE__MESH_INFLATION__NO_HEIGHT = 315,
        
        FA_PROCESS_FAILURE__MESH_INFLATION__NO_THICKNESS = 316,
        
        FA_PROCESS_FAILURE__MESH_METHOD_SOLID_SHEET = 317,
        
        FA_PROCESS_FAILURE__MESH_CONTACT_SIZE_CONTROL__NO_CONTACT_REGION = 318,
        
        FA_PROCESS_FAILURE__MESH_MATCH_CONTROL__INVALID = 319,
        
        FA_PROCESS_FAILURE__MESH_MATCH_CONTROL__NO_SECTOR_Z = 320,
        
        FA_PROCESS_FAILURE__MESH_WIRE_MANUAL_REFINEMENT = 321,
        
        FA_PROCESS_FAILURE__MESH_LOW_ORDER_MANUAL_REFINEMENT = 322,
        
        FA_PROCESS_FAILURE__MESH_LOW_ORDER_CONVERGENCE_REFINEMENT = 323,
        
        FA_PROCESS_FAILURE__MESH_HEX_DOMINANT_WITH_ENCLOSURE = 324,
        
        FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_ON_2D_ANALYSIS = 325,
        
        FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_ON_UNIX = 326,
        
        FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_ON_64_BIT = 327,
        
        FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_ON_MIXED_SHEET_WIRE = 328,
        
        FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_SIZE_INVALID = 329,
        
        FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_SIZE_MINMAXMIXUP = 330,
        
        FA_PROCESS_FAILURE__CONTROL_ON_CONFLICTING_MESHERS = 331,
        
        FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_VIRTUALCELL__INVALID = 332,
        
        FA_PROCESS_FAILURE__MESHER_WIRE_NOT_CIRCLE_ARC_LINE = 333,

        FA_PROCESS_FAILURE__MESHER_SEE_FEEDBACK = 334,
        
        FA_PROCESS_FAILURE__MESHER_PERIODIC_AND_HEXDOM = 335,
        
        FA_PROCESS_FAILURE__MESHER_ZERO_NODES = 336,
        
        FA_PROCESS_FAILURE__MESHER_UNSUPPORTED_SURFACE_PREVIEW = 337,
        
        FA_PROCESS_FAILURE__MESHER_OUT_OF_DISK_SPACE = 338,

        FA_PROCESS_FAILURE__MESHER_NO_INFLATION = 339,
        
        FA_PROCESS_FAILURE__MESHER_CONTROL_HAS_UNDEFINED_INPUT = 340,
        
        FA_PROCESS_FAILURE__MESH_TETRA_SIZE_MINMAXMIXUP = 341,
        
        FA_PROCESS_FAILURE__MESHER_SYMMETRY_ACROSS_PARTS = 342,
        
        FA_PROCESS_FAILURE__INVALID_METHOD_CONTROL__ON_RIGID = 343,
        
        FA_PROCESS_FAILURE__MESHER__SLAVE_ON_MASTER = 344,

        FA_PROCESS_FAILURE__MESH_INFLATION__NO_FACES = 345,
        
        FA_PROCESS_FAILURE__MESH_INFLATION__MIXED = 346,
        
        FA_PROCESS_FAILURE__MESH_INFLATION__INVALID_METHOD = 347,
        
        FA_PROCESS_FAILURE__MESH_INFLATION__INVALID_ALGORITHM = 348,

        FA_PROCESS_FAILURE__MESH_INFLATION__INVALID_TOPOLOGY = 349,

        FA_PROCESS_FAILURE__SLICER_METHOD_CONTROL_HAS_MULTIPLE_TOPOS_INPUT = 350,

        FA_PROCESS_FAILURE__MESHER__SIZE_INFLUENCE_GSF_OFF = 351,
        
        FA_PROCESS_FAILURE__MAPMESH_SPECIFY_OVERLAP = 352,
        
        FA_PROCESS_FAILURE__CFX_WB2_BATCH_UNSUPPORTED = 353,
        
        FA_PROCESS_FAILURE__MESHER_OUT_OF_MEMORY = 354,
        
        FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__INVALID_GEOM_SELECTION = 355,
        
        FA_PROCESS_FAILURE__MESHER_MIXED_ORDER_BBB = 356,
        
        FA_PROCESS_FAILURE__CUTCELL_INFLATION = 357,
        
        FA_PROCESS_FAILURE__MESHER_REFINE_POST_CONNECTION = 358,
        
        FA_PROCESS_FAILURE__MESHER_WRAP_SAME_PRIORITY = 359,
        
        FA_PROCESS_FAILURE__MESHER_WRAP_UNATTACHED = 360,
        
        FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__LOCAL_MIN_INVALID = 361,
        
        FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__LOCAL_PROXIMITY_MIN_INVALID = 362,
        
        FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__LOCAL_DEFEATURE_INVALID = 363,
        
        FA_PROCESS_FAILURE__SLICER_METHOD_CONTROL_HAS_MULTIPLE_BODIES_PER_PART_INPUT = 364,

        FA_PROCESS_FAILURE__SIZE_CONTROL__INVALID = 365,

        FA_PROCESS_FAILURE__AXISWEEP_ON_GEN_BODY = 366,

        FA_PROCESS_FAILURE__SPH_METHOD_CONTROL_HAS_MULTIPLE_BODIES_PER_PART_INPUT = 367,

        FA_PROCESS_FAILURE__SPH_METHOD_CONTROL_HAS_MULTIPLE_TOPOS_INPUT = 368,

        FA_PROCESS_FAILURE__SPH_METHOD_CONTROL_SOLID_ONLY = 369,

		/// <summary>
		/// Value 370 closes the 300 block, and the next member jumps to 400, leaving 371 to 399
		/// unnamed.
		/// </summary>
		FA_PROCESS_FAILURE__SPH_METHOD_CONTROL_ONLY = 370,

		/// <summary>
		/// Load transfer names take 400 to 407, but 401 and 403 have no member. Casting either of
		/// those numbers gives an undefined value that prints as its digits.
		/// </summary>
		FA_PROCESS_FAILURE__LOAD_TRANSFER = 400,
        
        FA_PROCESS_FAILURE__LOAD_TRANSFER__UNATTACHED_LOAD = 402,
        
        FA_PROCESS_FAILURE__LOAD_TRANSFER__LOAD_ON_DEFEATURED = 404,
        
        FA_PROCESS_FAILURE__LOAD_TRANSFER__BOUNDARY_CONDITION_CONFLICT = 405,
        
        FA_PROCESS_FAILURE__LOAD_TRANSFER__CFX_RESULTS_FILE_FILED = 406,
        
        FA_PROCESS_FAILURE__LOAD_TRANSFER__CFX_RESULTS_MAPPING_FAILED = 407,
        
        /// <summary>
        /// Solver names fill 500 to 546 except 515: the member after 514 is 516, so 515 casts to an
        /// unnamed value.
        /// </summary>
        FA_PROCESS_FAILURE__SOLVER = 500,
        
        FA_PROCESS_FAILURE__SOLVER__INVALID_MATERIAL_PROPERTIES = 501,
        
        FA_PROCESS_FAILURE__SOLVER__INSUFFICIENT_MEMORY = 502,
        
        FA_PROCESS_FAILURE__SOLVER__INSUFFICIENT_DISK_SPACE = 503,
        
        FA_PROCESS_FAILURE__SOLVER__EXTREME_SOLUTION = 504,
        
        FA_PROCESS_FAILURE__SOLVER__INSUFFICIENT_FIXED_MEMORY = 505,
        
        FA_PROCESS_FAILURE__SOLVER__UNCONVERGED = 506,

        FA_PROCESS_FAILURE__SOLVER__MISSING_XML_OUTPUT_FILE = 507,
        
        FA_PROCESS_FAILURE__SOLVER__ERROR_READING_XML_FILE = 508,
        
        FA_PROCESS_FAILURE__SOLVER__DS_OUT_OF_MEMORY = 509,
        
        FA_PROCESS_FAILURE__SOLVER__NO_ELEMENTS_TO_OPTIMIZE = 510,
        
        FA_PROCESS_FAILURE__SOLVER__TOPO_SOLVER_FAILURE = 511,
        
        FA_PROCESS_FAILURE__SOLVER__XML_PARSER_DID_NOT_LOAD = 512,
        
        FA_PROCESS_FAILURE__SOLVER__LOW_ORDER_PYRAMIDS = 513,
        
        FA_PROCESS_FAILURE__SOLVER__TOPO_BAD_2D_OPTIONS = 514,

        FA_PROCESS_FAILURE__SOLVER__NO_ELEMENTS_ON_BODY = 516,
        
        FA_PROCESS_FAILURE__SOLVER__LOAD_SCOPED_TO_MULT_RIGID_BODIES = 517,

        FA_PROCESS_FAILURE__SOLVER__NULL_SOLVER_AUXILIARY_OBJECT = 518,
        
        FA_PROCESS_FAILURE__SOLVER__MISSING_FILES_FOR_RESTART = 519,

        FA_PROCESS_FAILURE__SOLVER__LINKED_ENVIRONMENT_UNITS_MISMATCH = 520,
        
        FA_PROCESS_FAILURE__SOLVER__LOADBC_ERROR = 521,

        FA_PROCESS_FAILURE__SOLVER__INCOMPATIBLE_DOF_CONSTRAINTS = 522,
        
        FA_PROCESS_FAILURE__SOLVER__MESH_CORRUPTION = 523,
        
        FA_PROCESS_FAILURE__SOLVER__MIXED_ORDER_ON_LOAD = 524,
        
        FA_PROCESS_FAILURE__SOLVER__BEARING_WITH_AXIAL_COMPONENT = 525,
        
        /// <summary>
        /// Value 526 lies inside the solver run although its name lacks __SOLVER, and so does 528
        /// below. Code that selects solver failures by the range 500 to 546 includes both, while a
        /// test on the solver name prefix does not.
        /// </summary>
        FA_PROCESS_FAILURE__REFINEMENT_NOTHING_TO_REFINE = 526,
        
        FA_PROCESS_FAILURE__SOLVER__ADJACENT_LOADS_ERROR = 527,
        
        FA_PROCESS_FAILURE__CAEREP__CORRUPTION = 528,
        
        FA_PROCESS_FAILURE__SOLVER__EXTERNALLOAD__TIME__MISMATCH = 529,
        
        FA_PROCESS_FAILURE__SOLVER_ROTATEDNODES_NOT_SUPPORTED_EXTERNALLOAD_FORCEDENSITY = 530,
        
        FA_PROCESS_FAILURE__SOLVER__CREEP_UNITS_MISMATCH = 531,
        
        FA_PROCESS_FAILURE__SOLVER__INCOMPATIBLE_NODAL_ROTATIONS = 532,
        
        FA_PROCESS_FAILURE__SOLVER__END_RELEASE_NODE_NOT_FOUND = 533,
        
        FA_PROCESS_FAILURE__SOLVER__MAXIMUM_LAYERS_EXCEEDED = 534,
        
        FA_PROCESS_FAILURE__SOLVER__LAYERED_SECTION_WITH_INVALID_THERMAL_CONDITION = 535,
        
        FA_PROCESS_FAILURE__SOLVER__MATERIAL_PROP_REFERENCE_UNITS_MISMATCH = 536,
        
        FA_PROCESS_FAILURE__SOLVER__INCOMPATIBLE_REMOTE_POINTS = 537,
        
        FA_PROCESS_FAILURE__SOLVER__INVALID_EXTERNAL_LAYERED_SECTION = 538,
        
        FA_PROCESS_FAILURE__SOLVER__INCORRECT_ENCLOSURE_TYPE = 539,
        
        FA_PROCESS_FAILURE__SOLVER__LAYERED_SECTION_WITH_INITIAL_STATE = 540,
        
        FA_PROCESS_FAILURE__SOLVER__MISSING_RESTART_FILES = 541,
        
        FA_PROCESS_FAILURE__SOLVER__EXTERNALLOAD__FREQUENCY__MISMATCH = 542,
        
        FA_PROCESS_FAILURE__SOLVER_GENERATION_PASS = 543,
        
        FA_PROCESS_FAILURE__SOLVER__PARIS_LAW_UNITS_MISMATCH = 544,
        
        FA_PROCESS_FAILURE__SOLVER__PREMATURE_END_OF_FILE = 545,
        
        FA_PROCESS_FAILURE__SOLVER__NO_MASTER_DOF_ERROR = 546,
        
        /// <summary>
        /// Post names take 600 to 615. The next run, 650 to 667, mixes post, solver and other
        /// names, for example 655, 657 and 660, so within it numbers follow names only loosely.
        /// </summary>
        FA_PROCESS_FAILURE__POST = 600,
        
        FA_PROCESS_FAILURE__POST__INVALID_MATERIAL_PROPERTIES = 601,
        
        FA_PROCESS_FAILURE__POST_FATIGUE = 602,
        
        FA_PROCESS_FAILURE__POST_FATIGUE__INVALID_MATERIAL_PROPERTIES = 603,
        
        FA_PROCESS_FAILURE__POST_FATIGUE__INVALID_YIELD = 604,
        
        FA_PROCESS_FAILURE__POST_FATIGUE__INVALID_ULTIMATE = 605,
        
        FA_PROCESS_FAILURE__POST_FATIGUE__INVALID_SN_CURVE = 606,
        
        FA_PROCESS_FAILURE__POST_FATIGUE__INVALID_EN_CURVE = 607,
        
        FA_PROCESS_FAILURE__POST_FATIGUE__INVALID_STRESS_STRAIN_PARMS = 608,
        
        FA_PROCESS_FAILURE__POST_FATIGUE__UNABLE_TO_CONVERGE = 609,
        
        FA_PROCESS_FAILURE__POST__INVALID_RESULT_FILE = 610,
        
        FA_PROCESS_FAILURE__POST__ERROR_WHILE_READING_RST_FILE = 611,
        
        FA_PROCESS_FAILURE__POST__MIXING_OF_RST_XML_FOR_SOLN_COMB = 612,
        
        FA_PROCESS_FAILURE__POST_HARMONIC_CONTOUR_RESULT_REQUEST_AT_UNAVAILABLE_FREQUENCY = 613,
        
        /// <summary>
        /// Value 614 starts with FA_FAILURE and has no PROCESS in its name. Several members break
        /// the FA_PROCESS_FAILURE__ pattern, so matching on name text cannot rely on one fixed
        /// prefix.
        /// </summary>
        FA_FAILURE__FINDING_RESULTS = 614,
        
        FA_PROCESS_FAILURE__POST__ERROR_IN_REPOSITORY = 615,
        
        FA_PROCESS_FAILURE__CAD_REGENERATION = 650,
        
        FA_PROCESS_FAILURE__NO_MODES_IN_RANGE = 651,
        
        FA_PROCESS_FAILURE__POST__ERROR_ALREADY_REPORTED = 652,
        
        FA_PROCESS_FAILURE__POST_INVALID_YIELD = 653,
        
        FA_PROCESS_FAILURE__POST_INVALID_ULTIMATE = 654,

        FA_INCONSISTENT_OFFSETS_FOR_VARIABLE_THICKNESS = 655,
        
        FA_PROCESS_FAILURE__POST_NO_REQUESTED_PSD_RESULTS = 656,
        
        FA_PROCESS_FAILURE__SOLVER__NODE_ROTATION_OVERCONSTRAINTS_NODE = 657,
        
        FA_PROCESS_FAILURE__POST__PROBE_CANNOT_PROCESS_RESULT = 658,
        
        FA_PROCESS_FAILURE__POST__PROBE_CANNOT_PROCESS_SCOPING = 659,
        
        FA_PROCESS_FAILURE__BASE_EXCITATION_NOT_ALLOWED_WITH_MODAL_SOLVER_TYPE = 660,
        
        FA_PROCESS_FAILURE__SOLVER__EXTERNAL_LOADBC_SIZE_MISMATCH_ERROR = 661,

        FA_PROCESS_FAILURE__SOLVER__MIXED_ORDER_ELEMENTS_ON_SHELL_BODY = 662,
        
        FA_PROCESS_FAILURE__POST_COMPOSITE_FAILURE = 663,

        FA_PROCESS_FAILURE__POST__INSUFFICIENT_ACOUSTIC_FARFIELD_CONSTRAINTS = 664,
        
        FA_PROCESS_FAILURE__POST__INSUFFICIENT_ACOUSTIC_POWERLOSS_CONSTRAINTS = 665,
        
        FA_PROCESS_FAILURE__POST__INSUFFICIENT_ACOUSTIC_DFSTL_CONSTRAINTS = 666,
        
        FA_PROCESS_FAILURE__POST__INSUFFICIENT_ACOUSTIC_ERP_CONSTRAINTS = 667,
        
        /// <summary>
        /// Declaration order is not numeric order: 706 and 743 are declared here, ahead of 450 to
        /// 455 below. Enum.GetValues returns members sorted by value, not in textual order, so any
        /// list built from it puts 450 before 706.
        /// </summary>
        FA_INPUT_FAILURE__SHEET_THICKNESS = 706,
        
        FA_INPUT_FAILURE__INVALID_LOADING_TYPE_FOR_RESULT_CHART = 743,
        
        /// <summary>
        /// Remote-job names take 450 to 455. Value 455 carries a SUCCESS name inside that otherwise
        /// failure-named group, so a success check on the exact value FA_SUCCESS does not cover it.
        /// </summary>
        FA_REMOTE_JOB_NOT_SUBMITTED = 450,
        
        FA_REMOTE_BAD_RESULT_FILE = 451,
        
        FA_REMOTE_JOB_NOT_SUBMITTED_PORTAL_NOT_SUPPORTED_EXD_RBD = 452,

        FA_REMOTE_CLIENT_SERVER_MISMATCH = 453,
        
        FA_REMOTE_SERVER_CONNECTION_FAILED = 454,
        
        FA_SUCCESS_LOADREMOTERESULTS = 455,
        
        /// <summary>
        /// Values 906 to 909 are contiguous, and each pairs one of two script kinds with running or
        /// compiling.
        /// </summary>
        FA_PROCESS_FAILURE__RUNNING_DA_SOLVE_SCRIPT = 906,
        
        FA_PROCESS_FAILURE__COMPILING_DA_SOLVE_SCRIPT = 907,
        
        FA_PROCESS_FAILURE__RUNNING_DA_EVALUATE_SCRIPT = 908,
        
        FA_PROCESS_FAILURE__COMPILING_DA_EVALUATE_SCRIPT = 909,
        
        /// <summary>
        /// From here the values wander through the 700s, 900s, 1200s and beyond in no fixed order.
        /// The next members are 1209, 1211, 1217 and 1225, so numeric neighbours are not a reliable
        /// guide to related members.
        /// </summary>
        FA_INPUT_FAILURE__PSD_ANALYSIS_LOAD_EXCEEDING_ALLOWABLE = 1209,
        
        FA_INPUT_FAILURE_RS_CQC_MISSING_DAMPING = 1211,
        
        FA_AUTOMATIC_CONTACT_UPTODATE = 1217,

        FA_INPUT_FAILURE__SPECTRUM_ANALYSIS_ROTATED_NODE_NOT_SUPPORTED = 1225,
        
        /// <summary>
        /// Value 1230 carries a license name far from the 100 block. A license check limited to
        /// that block misses it.
        /// </summary>
        FA_SHARE_LICENSE_NOT_AVAILABLE = 1230,
        
        FA_PROCESS_FAILURE__SOLVER__INVALID_MATERIAL_PROPERTIES_FOUND_WHILE_CREATING_BEAMS_AT_VERTICES = 1253,
        
        FA_PROCESS_FAILURE__SOLVER__NO_CONTACT_ELEMENTS_IN_PAIR_FOR_POINT_MASS = 1254,
        
        FA_PROCESS_FAILURE_SOLVER_INVALID_CONTACT_BEHAVIOR_SCOPING_WHILE_APPLYING_LOADS_ON_BEAM_EDGE = 1269,
        
        FA_INPUT_FAILURE__RS_ANALYSIS_LOAD_EXCEEDING_ALLOWABLE = 1286,
        
        FA_INPUT_FAILURE__PSD_ANALYSIS_LOAD_TABLE_EXCEEDING_ALLOWABLE = 1287,
        
        FA_INPUT_FAILURE__MUST_BE_MESHED_WITH_HIGHER_ORDER_PIPE_ELEMENTS = 1317,
        
        FA_INPUT_FAILURE__ELBOW_ANGLE_MORE_THAN_45 = 1318,
        
        FA_INPUT_FAILURE__CAMPBELL_ROTATIONAL_VELOCITY_NOT_FOUND = 1319,
        
        FA_INPUT_FAILURE__REMOTE_POINT_NOT_IN_INDEPENDENT_MESH = 1323,
        
        FA_INPUT_FAILURE__CAMPBELL_POST_NOT_SUCCESSFUL = 1325,
        
        FA_PROCESS_FAILURE__NEGATIVE_IMPORTED_THICKNESS = 1343,
        
        FA_INPUT_FAILURE__INPUT__RIGID_BODY_ELEMENT_NODE_INFORMATION_MISSING = 1348,
        
        FA_INPUT_FAILURE__INVALID_LOAD_APPLIED_TO_GEOMETRY_WITH_ZERO_AREA = 1353,
        
        FA_INPUT_FAILURE__INVALID_RESULT_AVERAGING_WITH_UNMATCHED_EXTERNAL_CYCLIC_PAIRS = 1354,
        
        /// <summary>
        /// Value 1377 and value 523 both name a mesh corruption for the solver but share no numeric
        /// range, so a handler keyed to one range does not catch the other.
        /// </summary>
        FA_PROCESS_FAILURE__SOLVER__CYCLIC_MESH_CORRUPTION = 1377,
        
        FA_ERROR_CREATING_SKIN_COMPONENTS = 1393,
        
        FA_INPUT_FAILURE__ENHANCED_MODEL_DATA_NOT_AVAILABLE = 1407,
        
        FA_INPUT_FAILURE__DELAMINATION_ERROR = 1425,
        
        FA_INPUT_FAILURE__DELAMINATION_VCCT_SUPPORTED_WITH_LINEAR_ELEMENTS_ONLY = 1426,
        
        FA_INPUT_FAILURE__DELAMINATION_2D_BEHAVIOR_MUST_BE_EQUAL = 1427,
        
        FA_INPUT_FAILURE__DELAMINATION_2D_THICKNESS_MUST_BE_EQUAL = 1428,
        
        FA_INPUT_FAILURE__DELAMINATION_CANNOT_FIND_MATCHING_ELEMENTS = 1429,
        
        FA_INPUT_FAILURE__DELAMINATION_CANNOT_FIND_CRACK_ID = 1430,
        
        FA_INPUT_FAILURE__DELAMINATION_SOURCE_TARGET_SCOPED_TO_SAME_GEOMETRY = 1436,
        
        FA_INPUT_FAILURE__SMART_CRACK_GROWTH_ERROR = 1437,
        
        FA_INPUT_FAILURE__SMART_CRACK_GROWTH_CANNOT_FIND_CRACK_ID = 1438,
        
        FA_INPUT_FAILURE__DIFFERENT_CSYS_FOR_DIFFERENT_ANALYSIS_TIMES_NOT_ALLOWED = 1439,
        
        FA_PROCESS_FAILURE__SOLVER__INVALID_RIGID_MESH = 1441,
        
        FA_INPUT_FAILURE__INVALID_NONLINEAR_SPRING_TABLE = 1444,
        
        FA_INPUT_FAILURE__INVALID_NONLINEAR_SPRING_TABLE_GREATER_MAX_POINTS = 1445,
        
        FA_PROCESS_FAILURE__SOLVER__PIVOT_ERROR = 1458,
        
        FA_PROCESS_FAILURE__SOLVER__HIGHLY_IMBALANCED_DISTRIBUTED_LOAD = 1468,
        
        FA_INPUT_FAILURE__DELAMINATION_NOT_SUPPORTED_WITH_LINEAR_TRIANGLES = 1469,
        
        FA_PROCESS_FAILURE__SOLVER__INCORRECT_BOLT_AXIS = 1471,
        
        FA_INPUT_FAILURE__NONLINEAR_ADAPTIVITY_ERROR = 1487,
        
        FA_INPUT_FAILURE__ELEMENT_CONTROLS_ERROR = 1491,
        
        /// <summary>
        /// Value 1490 is declared after 1491, and 1489 comes further down after 1602. Reordering
        /// declarations never changes any value here, because every member is numbered explicitly.
        /// </summary>
        FA_INPUT_FAILURE_REMOTE_POINT_RENUMBERING_FOR_MSUP_HARMONIC_OR_TRANSIENT_ANALYSIS = 1490,
        
        FA_PROCESS_FAILURE__SOLVER__BAD_THERMAL_FLUID_MATERIALS = 1497,
        
        FA_PROCESS_FAILURE__SOLVER__BEAM_ELEMENT_AXIS_NOT_ALONG_SPIN_AXIS = 1499,
        
        FA_INPUT_FAILURE__PLY_SUB_SCOPING_ONLY_SUPPORTED_IN_BETA = 1557,
        
        FA_INPUT_FAILURE__INVALID_NONLINEAR_ADAPTIVITY_WEAK_SPRINGS = 1602,
        
        FA_PROCESS_FAILURE_INCOMPATIBLE_EXTERNAL_CYCLIC_CONSTRAINTS = 1489,
        
        /// <summary>
        /// Values 1492 and 1447 use FA_PROCESS_FAILURE_ followed by a single underscore. A text
        /// match on the double-underscore form FA_PROCESS_FAILURE__ skips them.
        /// </summary>
        FA_PROCESS_FAILURE_MESHER_INVALID_PINCH_TOLERANCE = 1492,
        
        FA_PROCESS_FAILURE_MESHER_INVALID_THIN_FACE_WIDTH = 1447,
        
        /// <summary>
        /// Values 1502 to 1506 form a contiguous run of weld-named mesher members. Value 1500,
        /// declared much later, sits directly below them.
        /// </summary>
        FA_PROCESS_FAILURE__MESHER__INVALID_WELD_ANGLE = 1502,
        
        FA_PROCESS_FAILURE__MESHER__INVALID_WELD_TOLERANCE = 1503,
        
        FA_PROCESS_FAILURE__MESHER__INVALID_WELD_PITCH = 1504,
        
        FA_PROCESS_FAILURE__MESHER__INVALID_WELD_LAP_ANGLE_TOL = 1505,
        
        FA_PROCESS_FAILURE__MESHER__INVALID_WELD_THICKNESS = 1506,
        
        /// <summary>
        /// Values 714, 723, 727 and 741 return to the 700s after values above 1500, another place
        /// where textual and numeric order differ. A switch over this enum matches by value, so its
        /// cases need not follow this order.
        /// </summary>
        FA_INPUT_FAILURE__ZERO_END_TIME = 714,
        
        FA_INPUT_FAILURE__NO_RESULTS = 723,
        
        FA_INPUT_FAILURE__USE_LARGE_DEFORMATION_ON = 727,
        
        FA_LICENSE_NOT_AVAILABLE__CONTACT_CORRECTION = 1466,
        
        FA_INPUT_FAILURE__INVALID_GEOMETRY_FOR_ANALYSIS = 741,
        
        FA_INPUT_FAILURE__INVALID_ROTATINGFORCE_NO_NODE_AT_HITPOINT = 962,
        
        FA_INPUT_FAILURE__INVALID_ROTATINGFORCE_NO_REMOTEPOINT_AT_HITPOINT = 967,
        
        FA_PROCESS_FAILURE_POSSIBLE_DATABASE_CORRUPTION = 1291,
        
        FA_PROCESS_FAILURE_SOLVER_TYPE_NOT_SUPPORTED_FOR_CAMPBELL_DIAGRAM = 1394,
        
        /// <summary>
        /// Names for a CAEREP corruption sit at 528, 1413, 1483, 1484, 1485, 2024 and 2025, spread
        /// across three numeric ranges. Only 1483 to 1485 are adjacent.
        /// </summary>
        FA_PROCESS_FAILURE__CAEREP__CORRUPTION_NONLINEARADAPTIVITY = 1483,
        
        FA_PROCESS_FAILURE__CAEREP__CORRUPTION_DELAMINATION = 1413,
        
        FA_PROCESS_FAILURE__CAEREP__CORRUPTION_PHYSICSREGION = 1484,
        
        FA_PROCESS_FAILURE__CAEREP__CORRUPTION_ELEMENTCONTROLS = 1485,
        
        /// <summary>
        /// Size-related mesh members here (1208, 1214 to 1216, 1278 to 1285) use several name
        /// patterns, FA_PROCESS_FAILURE__MESH, FA_INPUT_MESH, FA_INPUT_CUTCELL and FA_MESH, so no
        /// single prefix selects them all.
        /// </summary>
        FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__GROWTHRATE_INVALID = 1208,
        
        FA_INPUT_MESH_MINSIZE_INVALID = 1214,
        
        FA_INPUT_MESH_MAXSIZE_INVALID = 1215,
        
        FA_INPUT_MESH_MAXFACESIZE_INVALID = 1216,
        
        FA_PROCESS_FAILURE__GASKET_MESH_CONTROL = 1265,
        
        FA_INPUT_CUTCELL_MESH_MINSIZE_INVALID = 1278,
        
        FA_INPUT_CUTCELL_MESH_MAXSIZE_INVALID = 1279,
        
        FA_MESH_MAXSIZE_LT_ELEMSIZE = 1280,
        
        FA_MESH_MINCURVSIZE_LT_DEFSIZE = 1281,
        
        FA_MESH_MINPROXSIZE_LT_DEFSIZE = 1282,
        
        FA_MESH_MINCURVSIZE_GT_ELEMSIZE = 1283,
        
        FA_MESH_MINPROXSIZE_GT_ELEMSIZE = 1284,
        
        FA_MESH_DEFSIZE_GT_ELEMSIZE = 1285,
        
        FA_ADVANCED_MESHING_NOT_AVAIL_IN_CURRENT_LICENSE_LEVEL = 1390,
        
        /// <summary>
        /// Values 1532, 1533, 1535 and 1536 share the FA_MESH_ATTACH_INVALID prefix, but 1534 has
        /// no member. Casting 1534 yields an undefined value even though its neighbours are named.
        /// </summary>
        FA_MESH_ATTACH_INVALID_IN_PRESENCE_OF_MESH_CONTROLS = 1532,
        
        FA_MESH_ATTACH_INVALID_IN_PRESENCE_OF_CYCLIC_SYMMETRY = 1533,
        
        FA_MESH_ATTACH_INVALID_IN_PRESENCE_OF_MESH_CONNECTIONS = 1535,
        
        FA_MESH_ATTACH_INVALID_IN_PRESENCE_OF_MESH_NUMBERING = 1536,
        
        /// <summary>
        /// Values 2019 and 2020 are declared here, apart from the 2001 to 2034 run near the end.
        /// Neither number appears again there, so every value stays unique.
        /// </summary>
        FA_INPUT_MESH_CONNECTION_SIZE_INVALID = 2019,
        
        FA_INPUT_MESH_CONNECTION_TOL_INVALID = 2020,
        
        /// <summary>
        /// CHCKER is the spelling in these names, so string lookups such as Enum.Parse must use it
        /// exactly as written. Values 1001 to 1004, then 1101, then 1201 to 1206 form three
        /// separate small runs.
        /// </summary>
        FA_AD_CHCKER__FAILURE_GENERIC = 1001,
        
        FA_AD_CHCKER__FAILURE_NODES_SYM_NEGATIVE_X = 1002,
        
        FA_AD_CHCKER__FAILURE_NODES_SYM_NEGATIVE_Y = 1003,
        
        FA_AD_CHCKER__FAILURE_NODES_SYM_NEGATIVE_Z = 1004,
        
        FA_AD_SETTER__FAILURE_GENERIC = 1101,
        
        /// <summary>
        /// Values 1201 to 1206 are contiguous and 1207 is unnamed. Value 1208 belongs to the mesh
        /// growth-rate member declared earlier, not to this group.
        /// </summary>
        FA_AD_SOLVER__FAILURE_GENERIC = 1201,
        
        FA_AD_SOLVER__FAILURE_TIMESTEP_TOO_SMALL = 1202,
        
        FA_AD_SOLVER__FAILURE_ENERGY_ERROR = 1203,
        
        FA_AD_SOLVER__FAILURE_DEGENERATE_ELEMENTS = 1204,
        
        FA_AD_SOLVER__FAILURE_NEGATIVE_SOUNDSPEED = 1205,
        
        FA_AD_SOLVER__FAILURE_PART_MASS_SCALE_LIMIT = 1206,
        
        /// <summary>
        /// Values 824, 1315 and 798 are declared out of numeric order. Because they sit near
        /// unrelated names, a search by number is more reliable here than reading the list in
        /// order.
        /// </summary>
        FA_INPUT_FAILURE__ANALYSIS_SETTING_TIME_STEPS = 824,
        
        FA_SETUP_FAILURE__INVALID_REFERENCE_FRAMES_FOR_TRACKER = 1315,
        
        FA_INPUT_FAILURE__CURRENT = 798,
        
        /// <summary>
        /// Values 1500 and 1501 are washer-named and sit just below the weld run at 1502 to 1506
        /// declared earlier.
        /// </summary>
        FA_WASHER_HEIGHT_INVALID = 1500,
        
        FA_WASHER_MOVE_TOLERANCE_INVALID = 1501,
        
        /// <summary>
        /// Together with 2019 and 2020 declared above, the members from here to the end cover every
        /// value from 2001 to 2034, so any int in that range casts to a named member.
        /// </summary>
        FA_TOPOOPT_SOLVER_NOT_CONVERGED = 2001,
        
        FA_TOPOOPT_SOLUTION_DIDNOTRUN = 2002,
        
        FA_TOPOOPT_SOLUTION_TERMINATED = 2003,
        
        FA_TOPOOPT_MAPDL_SOLUTION_TERMINATED = 2004,
        
        FA_TOPOOPT_FAILURE_DISPLACEMENT_FORCE_APPLYTOGETHER = 2005,
        
        FA_PROCESS_FAILURE__SOLVER__MISSING_FIELD_DEPENDENT_MATERIAL_PROPERTIES = 2006,
        
        FA_TOPOOPT_SOCKET_ERROR = 2007,
        
        FA_TOPOOPT_INVALID_CONFIG = 2008,
        
        FA_TOPOOPT_INPUT_MISSING = 2009,
        
        FA_TOPOOPT_INVALID_DESIGNREGION = 2010,
        
        FA_TOPOOPT_USER_STOP = 2011,
        
        FA_TOPOOPT_INERTIA_BETA_ONLY = 2012,
        
        /// <summary>
        /// Value 2013 carries an RSM name inside the mostly TOPOOPT-named stretch from 2001 to
        /// 2015. Handling topology optimization by range also sweeps in 2006 and 2014, whose names
        /// point to a solver and a refinement failure.
        /// </summary>
        FA_RSM_SOLVE_TOPO_ERRORS = 2013,
        
        FA_PROCESS_FAILURE__REFINEMENT_PREP_NO_REFINE = 2014,
        
        FA_TOPOOPT_NO_ELEMENT = 2015,
        
        FA_MATERIAL_LICENSE_ERROR = 2016,

        FA_PROCESS_FAILURE__SMART_CRACK_REMESHING = 2017,

        FA_PROCESS_FAILURE_ANONYMOUS = 2018,
        
        FA_PROCESS_FAILURE__WELD_CONTROL__EDGE_MESH_SIZE_INVALID = 2021,
        
        FA_PROCESS_FAILURE__MISSING_GEN_PASS_FILES = 2022,

        FA_PROCESS_FAILURE__MISSING_USE_PASS_FILES = 2023,

        FA_PROCESS_FAILURE__CAEREP__CORRUPTION_PLASTICHEATING = 2024,

        FA_PROCESS_FAILURE__CAEREP__CORRUPTION_VISCOELASTICHEATING = 2025,
        
        FA_PROCESS_FAILURE_CRITERION_NOT_SOLVED = 2026,
        
        /// <summary>
        /// Value 2027 is the last license-named member. It has a single underscore after AVAILABLE,
        /// unlike the FA_LICENSE_NOT_AVAILABLE__ members in the 100s, so a prefix match on the
        /// double-underscore form misses it.
        /// </summary>
        FA_LICENSE_NOT_AVAILABLE_COUPLED_FIELD_ANALYSIS = 2027,

        FA_TOPOOPT_NO_KNOCKDOWN_FILE_FOUND = 2028,

        FA_PROCESS_FAILURE__SOLVER__CYCLIC_SYMM_WITH_DIFFERENT_SECTOR_OFFSET = 2029,

        FA_PROCESS_FAILURE_MESHER_INVALID_SHORT_EDGE_LENGTH = 2030,
        
        FA_PROCESS_FAILURE__NO_HARMONIC_INDICES_SOLVED = 2031,

        FA_PROCESS_FAILURE__SOLVER__NUM_PROCS_EXCEED_AVAILABLE = 2032,

        FA_PROCESS_FAILURE_PROBE_NO_PARTIAL_RESULT = 2033,

        /// <summary>
        /// Value 2034 is the highest one, well inside int range. Appending a member after it keeps
        /// every existing number intact. Renumbering any member changes what a stored or exchanged
        /// int maps back to, and renaming one changes the text ToString returns.
        /// </summary>
        FA_PROCESS_FAILURE__SOLVER__INVALID_MATERIAL_PROPERTIES_INITIAL_CONTACT_TRACE_MAP = 2034,

    }
}
