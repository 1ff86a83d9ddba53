using System.Collections.Generic;
using System.IO;
using OblaLio;
using OblaLio.Modeler;

/// <summary>
/// AcisModeler exchanges topologies with the ACIS modeling kernel by wrapping
/// ACIS API functions.
/// </summary>
public partial class AcisModeler
{
    private ModelerSettings m_settings;

    private OblaLio.Geometry.IGeometryServices m_geometryServices;

    private IModelerService m_modelerService;

    /// <summary>
    /// Undo marks keyed by an integer id.
    /// </summary>
    private Dictionary<int, AcisUndoMark> undoMarkMap = new Dictionary<int, AcisUndoMark>();

    private AcisUndoMark m_currentMark;


    /// <summary>
    /// Total number of modeler curves instantiated.
    /// </summary>
    private static long nAllocatedModelerCurves = 0;

    /// <summary>
    /// Total number of active modeler curves.
    /// </summary>
    private static long nActiveModelerCurves = 0;

    /// <summary>
    /// Total number of modeler surfaces instantiated.
    /// </summary>
    private static long nAllocatedModelerSurfaces = 0;

    /// <summary>
    /// Total number of active modeler surfaces.
    /// </summary>
    private static long nActiveModelerSurfaces = 0;

    /// <summary>
    /// Leading part of the history (.sat) and options file names.
    /// </summary>
    private static string m_AcisFilesPrefix;

    /// <summary>
    /// Bumped after each history file name is built, so names from one process differ by this
    /// index.
    /// </summary>
    private static int m_SaveHistoryIndex = 0;

    /// <summary>
    /// An internal checks flag.
    /// </summary>
    private static bool m_CheckArguments = false;

    /// <summary>
    /// An internal checks flag.
    /// </summary>
    private static bool m_CheckContinuity = false;

    /// <summary>
    /// An internal checks flag.
    /// </summary>
    private static bool m_CheckSelfIntersection = false;

    /// <summary>
    /// An internal checks flag.
    /// </summary>
    private static int m_ModelerInternalChecksLevel = 0;

    private static bool m_AllowNonManifoldVertex = false;

    private static bool m_AllowNonManifoldEdge = false;

    private static bool m_ReturnTightBoundingBoxes = false;

    private static bool m_AllowInterrupts = false;

    private static bool m_JournalCalls = false;

    private static StreamWriter m_TraceWriter = null;

    private static TrackMemoryUse m_TrackModelerMemoryUse = TrackMemoryUse.None;

    private static ModelerCommandExceptionCallback m_throwInterruptExceptionCallback = null;
    private static ModelerCommandExceptionCallback m_throwCommandExceptionCallback = null;

    /// <summary>
    /// The sign of a key selects between these two streams. Zero and positive keys map to
    /// m_undoableStream and negative keys to m_notUndoableStream. Tag 4 becomes key 5 in the
    /// undoable stream and key -5 in the other, so key 0 never names an entity.
    /// </summary>
    private static unsafe HISTORY_STREAM* m_undoableStream = null;
    private static unsafe HISTORY_STREAM* m_notUndoableStream = null;

    private static string[] CacheOptionNames =
   {
      "iccache_eval",
      "iccache_perp",
      "iccache_param",
      "iccache_closest",
      "sscache_eval",
      "sscache_perp",
      "sscache_param"
   };

    /// <summary>
    /// Filled on the first TryGetMessageID call and reused by every later call.
    /// </summary>
    private static IDictionary<int, CheckMessageID> acisToOblaLioMessageMap = null;
}
