using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using AcisBodyWrapper = OblaLio.Modeler.Acis.Body;

public partial class AcisModeler : IDisposable, IModeler, IModelerDebug
{
    public static string AcisModelerDebugKey = "DebugAcis";
    public static string AcisModelerDebugKeyCallAll = "all";
    public static string DebugAcisCheckBodyInGetEntityString =
        "DebugAcisCheckBodyInGetEntityString";
    public static string DebugAcisShowBodyAreaInGetEntityString =
        "DebugAcisShowBodyAreaInGetEntityString";

    bool disposed = false;

    private static AcisModeler m_SingleActiveInstance;

    /// <summary>
    /// Starts the modeler (OblaLio.Modeler.Acis.Start): it becomes the single active instance, takes the callbacks,
    /// journal file and memory tracking of the start arguments (a journal file given turns call journaling on), and
    /// makes the first undo mark on the kernel's default history stream, which undoable entities are kept in.
    /// </summary>
    public unsafe AcisModeler (ModelerStartArguments startArguments)
    {
        m_SingleActiveInstance = this;
        m_throwInterruptExceptionCallback = startArguments.ModelerInterruptExceptionCallBack;
        m_throwCommandExceptionCallback = startArguments.ModelerCommandExceptionCallBack;
        m_TrackModelerMemoryUse = startArguments.TrackModelerMemoryUse;
        m_AcisFilesPrefix = startArguments.ModelerJournalFile;
        SetJournalCalls (!string.IsNullOrEmpty (startArguments.ModelerJournalFile));
        m_settings = new ModelerSettings ();
        m_modelerService = new OblaLio.Modeler.AcisService ();
        m_undoableStream = Module1.get_default_stream (0);
        CreateUndoMark ();
    }

    ~AcisModeler ()
    {
        Dispose (false);
    }

    /// <summary>
    /// The destructor's work, run once by Dispose: the resources go while managed objects are still alive.
    /// </summary>
    private void afxy ()
    {
        if (!this.disposed)
        {
            this.DisposeResources (false);
            this.disposed = true;
        }
    }

    /// <summary>
    /// Ends this modeler: it stops being the active instance and drops its undo marks; the trace file is closed
    /// only on Dispose, as on finalization it may already be finalized itself.
    /// </summary>
    private void DisposeResources (bool finalizing)
    {
        if (m_SingleActiveInstance == this)
            m_SingleActiveInstance = null;
        undoMarkMap.Clear ();
        m_currentMark = null;
        if (!finalizing && m_TraceWriter != null)
        {
            m_TraceWriter.Dispose ();
            m_TraceWriter = null;
        }
    }

    /// <summary>
    /// The kernel's history stream that changes go to now.
    /// </summary>
    public static unsafe HISTORY_STREAM* GetCurrentHistoryStream ()
    {
        return Module1.get_default_stream (0);
    }

    public virtual IModelerSettings Settings
    {
        get { return m_settings; }
    }

    public virtual OblaLio.Geometry.IGeometryServices GeometryServices
    {
        get { return m_geometryServices; }
    }

    public virtual IModelerService ModelerService
    {
        get { return m_modelerService; }
    }

    [System.Obsolete("No longer supported, and neither is IModelObject.IsCreated.", true)]
    public virtual int CurrentTimestamp
    {
        get { throw new NotSupportedException("CurrentTimestamp is no longer supported."); }
    }

    /// <summary>
    /// How many pushes of PushDisableCaching are not yet popped.
    /// </summary>
    private int m_disableCachingCount;

    /// <summary>
    /// The first push turns the kernel's evaluation caches (CacheOptionNames) off; they stay off until the matching pop.
    /// </summary>
    public virtual void PushDisableCaching()
    {
        if (m_disableCachingCount++ == 0)
            SetCacheOptions(0);
    }

    /// <summary>
    /// Pops one push; the last pop turns the caches on again. False when there was no push to pop.
    /// </summary>
    public virtual bool PopDisableCaching()
    {
        if (m_disableCachingCount == 0)
            return false;
        if (--m_disableCachingCount == 0)
            SetCacheOptions(1);
        return true;
    }

    private static unsafe void SetCacheOptions(int value)
    {
        foreach (string name in CacheOptionNames)
        {
            IntPtr text = Marshal.StringToHGlobalAnsi(name);
            try
            {
                Module1.absq(Module1.find_option((sbyte*)text), value);
            }
            finally
            {
                Marshal.FreeHGlobal(text);
            }
        }
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            afxy ();
        }
        else
        {
            FinalizeResources ();
        }
    }

    public void Dispose ()
    {
        this.Dispose (true);
        System.GC.SuppressFinalize (this);
    }

    private void FinalizeResources ()
    {
        OblaLio.Debug.Assert (!this.disposed, "!disposed");
        this.DisposeResources (true);
        this.disposed = true;
        OblaLio.Debug.Assert (this.disposed, "disposed");
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool EntityIsUndoable(int key)
    {
        HISTORY_STREAM* stream;

        // Get the stream
        if (key < 0)
        {
            stream = m_notUndoableStream;
        }
        else
        {
            stream = m_undoableStream;
        }

        // Check the stream
        return stream != m_notUndoableStream;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool EntityIsUndoable(HISTORY_STREAM* entityHistory)
    {
        // Check the stream
        return entityHistory != m_notUndoableStream;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool EntityIsUndoable(ENTITY* entity)
    {
        // Check the stream
        return Module1.abqu(entity) != m_notUndoableStream;
    }

    public static unsafe int GetEntityKeyFromTag(int tag, HISTORY_STREAM* entityHistory)
    {
        if (entityHistory == m_notUndoableStream)
        {
            return -1 - tag;
        }
        else
        {
            return tag + 1;
        }
    }

    /// <summary>
    /// If an entity is in the non-undoable stream, but the current stream is undoable,
    /// returns false.  All other cases are true.
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool CheckCurrentHistoryStreamNoLock(ENTITY* entity)
    {
        HISTORY_STREAM* entityHistory = Module1.abqu(entity);
        HISTORY_STREAM* current = Module1.get_default_stream(0);
        if (current == m_notUndoableStream)
        {
            return entityHistory == m_notUndoableStream;
        }
        else
        {
            if (entityHistory != m_undoableStream && entityHistory == m_notUndoableStream)
                return false;

            return true;
        }
    }

    public static unsafe HISTORY_STREAM* GetHistoryStream(int key)
    {
        // Get the stream
        if (key < 0)
        {
            return m_notUndoableStream;
        }
        else
        {
            return m_undoableStream;
        }
    }

    public static unsafe HISTORY_STREAM* GetHistoryStream(ENTITY* entity)
    {
        // Check the stream
        return Module1.abqu(entity);
    }

    public static unsafe HISTORY_STREAM* GetHistoryStream(Partition partition)
    {
        if (partition == Partition.Model)
            return m_undoableStream;
        else
            return m_notUndoableStream;
    }

    #region Deleted methods

    /// <summary>
    /// NOT IMPLEMENTED.
    /// Bends the target body by applying a 2-dimensional transformation relative to the
    /// given axis: only one of the 3 axis coordinates is effected. (X=0, Y=1, Z=2)
    /// </summary>
    /// <param name="targetBody">The body being bent.</param>
    /// <param name="axisStart">The start point of the axis.</param>
    /// <param name="axisEnd">The end point of the axis.</param>
    /// <param name="bendVector">A vector to orient the bent line.</param>
    /// <param name="angle">The angle in radians to bend upwards.</param>
    /// <param name="radius">The radius to use for the bend.</param>
    /// <param name="tracker">For tracking changes.</param>
    /// <returns>The new bent body.</returns>
    public virtual ISolidBody BendBody(ISolidBody targetBody, Point3D axisStart, Point3D axisEnd, Vector bendVector, double angle, double radius, ITracker tracker)
    {
        throw new NotImplementedException("Not implemented for ACIS.");
    }

    /// <summary>
    /// NO LONGER IMPLEMENTED. SimplifyByTol is supported within the Healing project.
    /// 
    /// Modifies the given face so that its topology is as simple as possible.
    /// For example, any small edges (edges with length smaller than tol) are removed.
    /// </summary>
    /// <param name="iFace">the face to simplify</param>
    /// <param name="tol">the tolerance for simplification</param>
    /// <returns>
    /// bool. True, if the face was simplified. False, otherwise.
    /// </returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool SimplifyFace(IFace iFace, double tol)
    {
        return false;
    }

    /// <summary>
    /// NO LONGER IMPLEMENTED. SimplifyByTol is supported within the Healing project.
    /// 
    /// Modifies the given faces so that their topology is as simple as possible.
    /// For example, any small edges (edges with length smaller than tol) are removed.
    /// </summary>
    /// <param name="iFaces">the face to simplify</param>
    /// <param name="oModifiedFaces">the edges that were removed</param>
    /// <param name="tol">the tolerance for simplification</param>
    /// <returns>
    /// bool. True, if the face was simplified. False, otherwise.
    /// </returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool SimplifyFaces(ICollection<IFace> iFaces, ref ICollection<IFace> oModifiedFaces, double tol)
    {
        return false;
    }

    #endregion

    #region IModeler members.
    public virtual int ActiveTarget
    {
        get { return m_currentMark.Target; }
        // The target is the current mark's: a new mark is made for it.
        set { m_activeTarget = value; CreateUndoMark(); }
    }

    /// <summary>
    /// Adds the input target id to the list of related parents as part of UndoMark linkages.
    /// </summary>
    /// <param name="targetId">Target id to add to related parents</param>
    public virtual void AddAsRelatedTarget(int targetId)
    {
    }

    public virtual unsafe TTopology GetTopology<TTopology>(int key, ModelerImplementation modeler) where TTopology : class, ITopology
    {
        if (key == 0 || modeler != ModelerImplementation.Acis)
            return null;

        var ct = typeof(TTopology);
        if (ct == typeof(IBody))
        {
            return AcisBodyWrapper.GetBody(null, key) as TTopology;
        }
        else if (ct == typeof(IFace))
        {
            return Face.GetFace(null, key) as TTopology;
        }
        else if (ct == typeof(IEdge))
        {
            return Edge.GetEdge(null, key) as TTopology;
        }
        else if (ct == typeof(ILoop))
        {
            return Loop.GetLoop(null, key) as TTopology;
        }
        else if (ct == typeof(IFin))
        {
            return Fin.GetFin(null, key) as TTopology;
        }
        else if (ct == typeof(IShell))
        {
            return Shell.GetShell(null, key) as TTopology;
        }
        else if (ct == typeof(IVertex))
        {
            return Vertex.GetVertex(null, key) as TTopology;
        }

        return null;
    }

    public virtual unsafe TTopology GetByKey<TTopology>(int key, ModelerImplementation modeler) where TTopology : class, ITopology
    {
        if (key == 0 || modeler != ModelerImplementation.Acis)
            return null;

        var ent = Module1.ykt(key);
        var ct = typeof(TTopology);

        // A null pointer would be bad!
        if (ent == null)
            return null;

        if (ct == typeof(IBody) || ct == typeof(ISolidBody) || ct == typeof(ITopology))
        {
            if (Module1.is_BODY(ent) != 0)
            {
                return AcisBodyWrapper.GetBody((BODY*)ent, key) as TTopology;
            }
        }

        if (ct == typeof(IFace) || ct == typeof(ITopology))
        {
            if (Module1.is_FACE(ent) != 0)
            {
                return Face.GetFace((FACE*)ent, key) as TTopology;
            }
        }

        if (ct == typeof(IEdge) || ct == typeof(ITopology))
        {
            if (Module1.is_EDGE(ent) != 0)
            {
                return Edge.GetEdge((EDGE*)ent, key) as TTopology;
            }
        }

        if (ct == typeof(ILoop) || ct == typeof(ITopology))
        {
            if (Module1.is_LOOP(ent) != 0)
            {
                return Loop.GetLoop((LOOP*)ent, key) as TTopology;
            }
        }

        if (ct == typeof(IFin) || ct == typeof(ITopology))
        {
            if (Module1.is_COEDGE(ent) != 0)
            {
                return Fin.GetFin((COEDGE*)ent, key) as TTopology;
            }
        }

        if (ct == typeof(IShell) || ct == typeof(ITopology))
        {
            if (Module1.is_SHELL(ent) != 0)
            {
                return Shell.GetShell((SHELL*)ent, key) as TTopology;
            }
        }

        if (ct == typeof(IVertex) || ct == typeof(ITopology))
        {
            if (Module1.is_VERTEX(ent) != 0)
            {
                return Vertex.GetVertex((VERTEX*)ent, key) as TTopology;
            }
        }

        return null;
    }
    #endregion

    #region IModelerDebug members
    public virtual int ThreadCount
    {
        get { return Module1.thread_count(); }
    }

    public virtual unsafe Partition Partition
    {
        get {
            if (AcisModeler.GetCurrentHistoryStream() != AcisModeler.m_undoableStream)
            {
                return Partition.Config;
            }

            return Partition.Model;
        }
    }

    public virtual bool IsLockedInThisThread 
    { 
        [return: MarshalAs(UnmanagedType.U1)]
        get { return global::Lock.IsLocked; }
    }

    public virtual System.IDisposable Lock()
    {
        return new ModelerLock();
    }

    public virtual IModel CreateModel()
    {
        return new Model(this);
    }

    /// <summary>
    /// Get which modeler is being used.
    /// </summary>
    public virtual ModelerImplementation Type
    {
        get { return ModelerImplementation.Acis; }
    }

    public virtual IModelerVersion Version
    {
        get {
            return new OblaLio.ModelerVersion (Module1.get_major_version(), Module1.get_minor_version(), Module1.get_point_version());
        }
    }

    public virtual Type SolidBodyType
    {
        get { return typeof(AcisBodyWrapper); }
    }

    public virtual bool ModelerBodyDeletedEventSupported
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return true; }
    }

    public override string ToString()
    {
        return string.Format("Acis");
    }
    #endregion

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool RepairBody(ICollection<CheckMessage> issues, RepairOptions options, ITracker tracker)
    {
        throw new NotImplementedException("AcisModeler::RepairBody" + " Not implemented for ACIS.");
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool Repair(CheckMessage issue, RepairOptions options, ITracker tracker)
    {
        throw new NotImplementedException("AcisModeler::Repair" + " Not implemented for ACIS.");
    }

    public virtual IBody RevolveProfileCurves(ICollection<ITrimmedCurve> profileCurves, Point3D origin, Direction axis, double angleInDegrees)
    {
        throw new NotImplementedException("AcisModeler::RevolveProfileCurves" + " Not implemented for ACIS.");
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool WalkFinBoxUVs(IEnumerable<IFin> walkFins, VisitFinMethod visitFin)
    {
        return Fin.WalkFinBoxUVs(walkFins, visitFin);
    }

    public virtual ICollection<ILoop> GetOuterLoops(IEnumerable<ILoop> loops)
    {
        return Loop.GetOuterLoops(loops);
    }

    #region IAcisModeler members.
    public static AcisModeler ActiveInstance()
    {
        return m_SingleActiveInstance;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool BodyDebugKeysCheck()
    {
        DebugKeys.KeyValue<ISolidBody>("Body.Check");
        return false;
    }

    public static string GetAcisFilesPrefix ()
    {
        return m_AcisFilesPrefix;
    }

    public static unsafe int ApiNestingLevel()
    {
        var current = Module1.get_default_stream(0);
        return Module1.absw(current);
    }

    public static void ThrowInterruptedException()
    {
        // InterruptedException
        if (m_throwInterruptExceptionCallback != null)
        {
            m_throwInterruptExceptionCallback();
        }
    }

    public static void ThrowCommandException()
    {
        if (m_throwCommandExceptionCallback != null)
        {
            m_throwCommandExceptionCallback();
        }
    }

    /// <summary>
    /// Indicates whether ACIS operations that create new bodies when running in the layered surface modeler should allow
    /// non-manifold vertices.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool GetAllowNonManifoldVertex()
    {
        return m_AllowNonManifoldVertex;
    }

    /// <summary>
    /// Sets  whether ACIS operations that create new bodies when running in the layered surface modeler should allow
    /// non-manifold vertices.
    /// </summary>
    /// <param name="allowState">TRUE, if allowed.</param>
    public static void SetAllowNonManifoldVertex([MarshalAs(UnmanagedType.U1)] bool allowState)
    {
        m_AllowNonManifoldVertex = allowState;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool GetAllowNonManifoldEdge()
    {
        return m_AllowNonManifoldEdge;
    }

    public static void SetAllowNonManifoldEdge([MarshalAs(UnmanagedType.U1)] bool allowState)
    {
        m_AllowNonManifoldEdge = allowState;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool GetReturnTightBoundingBoxes()
    {
        return m_ReturnTightBoundingBoxes;
    }

    public static void SetReturnTightBoundingBoxes([MarshalAs(UnmanagedType.U1)] bool allowState)
    {
        m_ReturnTightBoundingBoxes = allowState;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool GetAllowInterrupts()
    {
        return m_AllowInterrupts;
    }

    public static void SetAllowInterrupts([MarshalAs(UnmanagedType.U1)] bool allowState)
    {
        m_AllowInterrupts = allowState;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool GetJournalCalls()
    {
        return m_JournalCalls;
    }

    public static void SetJournalCalls([MarshalAs(UnmanagedType.U1)] bool journalCalls)
    {
        m_JournalCalls = journalCalls;
    }

    public static void TraceLine(string line)
    {
        if (m_TraceWriter != null)
        {
            m_TraceWriter.WriteLine(line);
        }
    }
    #endregion 

    #region Debugging code
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool SaveHistory(sbyte* saveTag)
    {
        string tag = new string(saveTag);
        int procId = Module1.swi();

        string fileName = m_AcisFilesPrefix + "_History" +
            "_" + m_SaveHistoryIndex + '_' + procId + '_' + tag + ".sat";

        ++m_SaveHistoryIndex;

        return SaveHistory(fileName, true);
    }

    /// <summary>
    /// Convenience method for quickly dumping the ACIS definition
    /// of a modeler object to a string.
    /// </summary>
    /// <param name="modelerObject">
    /// The modeler topology or body to get details from.
    /// </param>
    /// <returns>A String containing the modeler details.</returns>
    public static string PrintEntity(ITopology modelerObject)
    {
        StringWriter writer = new StringWriter();
        try
        {
            DumpEntity(writer, modelerObject);
            return writer.ToString();
        }
        catch (Exception exception)
        {
            return exception.Message;
        }
        finally
        {
            writer.Dispose();
        }
    }
    #endregion

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TryGetMessageID(int acisMessageID, ref CheckMessageID oblaLioID, ICollection<ITopology> topol)
    {
        oblaLioID = CheckMessageID.UNRECOGNIZED_MESSAGE;

        if (acisToOblaLioMessageMap == null)
        {
            acisToOblaLioMessageMap = new Dictionary<int, CheckMessageID>();
            Module1.sjj(acisToOblaLioMessageMap);
        }

        if (acisToOblaLioMessageMap.TryGetValue(acisMessageID, out oblaLioID))
        {
            return true;
        }
        oblaLioID = CheckMessageID.UNRECOGNIZED_MESSAGE;

        // try to determine if face or edge and use that instead

        ITopology topoEntity = null;
        foreach (var test in topol)
        {
            topoEntity = test;
            break;
        }

        if (topoEntity != null)
        {
            if (topoEntity is IFace)
            {
                oblaLioID = CheckMessageID.UNRECOGNIZED_FACE;
                return true;
            }
            else if (topoEntity is IEdge)
            {
                oblaLioID = CheckMessageID.UNRECOGNIZED_EDGE;
                return true;
            }
        }

        return false;
    }

    internal unsafe void OnModelerBodyDeleted(BODY* acisBody)
    {
        if (acisBody != null)
        {
            int tag = Module1.abrd((ENTITY*)acisBody, 0);
            if (tag >= 0)
            {
                HISTORY_STREAM* entityHistoryStreamPointer = Module1.abqu((ENTITY*)acisBody);
                if (entityHistoryStreamPointer != AcisModeler.m_notUndoableStream)
                {
                    int key;
                    if (entityHistoryStreamPointer == AcisModeler.m_notUndoableStream)
                    {
                        key = -1 - tag;
                    }
                    else
                    {
                        key = tag + 1;
                    }

                    Key<ISolidBody> bodyKey = new Key<ISolidBody>(key, ModelerImplementation.Acis);

                    ModelerEvents.OnModelerBodyDeleted(bodyKey);
                }
            }
        }
    }

    internal static void DebugOnModelerCurveAllocated()
    {
        ++nAllocatedModelerCurves;
        ++nActiveModelerCurves;
    }

    internal static void DebugOnModelerCurveFinalized()
    {
        --nActiveModelerCurves;
    }

    internal static void DebugOnModelerSurfaceAllocated()
    {
        ++nAllocatedModelerSurfaces;
        ++nActiveModelerSurfaces;
    }

    internal static void DebugOnModelerSurfaceFinalized()
    {
        --nActiveModelerSurfaces;
    }

    internal unsafe static string GetEntityTypeString (ENTITY* entity)
    {
        return GetEntityString (entity, false);
    }

    internal unsafe static string GetEntityString(int key, bool extended)
    {
        return GetEntityString( Module1.ykt(key), extended);
    }

    internal unsafe static string GetEntityString(int key)
    {
        return GetEntityString ( Module1.ykt(key), false);
    }

    internal unsafe static string GetEntityString (ENTITY* entity)
    {
        return GetEntityString ( entity, false);
    }

    /// <summary>
    /// The entity's kernel type and key ("NULL" for none), as "type #key#"; extended adds the history stream it is
    /// kept in.
    /// </summary>
    internal unsafe static string GetEntityString (ENTITY* entity, bool extended)
    {
        if (entity == null)
            return Module1.ykx (entity);

        string text = Module1.ykx (entity) + " #" + Module1.ykr (entity) + "#";
        if (extended)
            text += EntityIsUndoable (entity) ? " (undoable stream)" : " (not undoable stream)";
        return text;
    }

    internal unsafe static string GetEntityListString (ENTITY_LIST* list, bool extended)
    {
        var ret = new StringBuilder ();

        int iterationCount = Module1.abnn (list);

        ret.Append ("(");
        ret.AppendFormat ("iteration_count={0}", iterationCount);
        if (iterationCount > 0)
        {
            Module1.abnl (list);

            ENTITY* entity = Module1.abnk (list);
            while (entity != null)
            {
                ret.Append (", ");
                ret.Append (GetEntityString (entity, extended));

                entity = Module1.abnk (list);
            }
        }

        ret.Append (")");

        return ret.ToString ();
    }

    /// <summary>
    /// Special case for call by kernel
    /// </summary>
    /// <param name="method"></param>
    /// <returns></returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CallOnDebug(string method)
    {
#if DEBUG
        return true;
#else
        return false;
#endif
    }

    internal unsafe static void DebugOnEntity (ENTITY* entity, string method, int lineNumber)
    {
#if DEBUG
        if (CallOnDebug (method))
            ForceDebugOnEntity (entity, method, lineNumber);
#endif
    }

    internal unsafe static void DebugOnEntities (ENTITY_LIST* list, string method, int lineNumber)
    {
#if DEBUG
        if (CallOnDebug (method))
            ForceDebugOnEntities (list, method, lineNumber);
#endif
    }

    internal unsafe static void ForceDebugOnEntity (ENTITY* entity, string method, int lineNumber)
    {
        if (entity != null)
        {
            string numStr = string.Format ("{0} (line {1})", method, lineNumber);
            string entityTypeStr = GetEntityString (entity, true);
            System.Diagnostics.Trace.WriteLine (numStr + ": " + entityTypeStr);
            OblaLio.AcisFoundation.AcisDebugHelper.OnEntity (Module1.ykq (entity));
        }
    }

    internal unsafe static void ForceDebugOnEntities (ENTITY_LIST* list, string method, int lineNumber)
    {
        Module1.abnl (list);
        ENTITY* entity = Module1.abnk (list);
        while (entity != null)
        {
            ForceDebugOnEntity (entity, method, lineNumber);

            entity = Module1.abnk (list);
        }
    }

    internal static long OblaLioMallocCallCount
    {
        get { return Module1.evg; }
    }

    internal static long OblaLioFreeCallCount
    {
        get { return Module1.evf; }
    }

    internal static long OblaLioMallocActiveCount
    {
        get { return Module1.evg - Module1.evf; }
    }

    private unsafe void WriteAcisOptions()
    {
        var writer = new System.IO.StreamWriter(m_AcisFilesPrefix + "_Options.txt");

        option_header* p = Module1.get_option_list();
        while (p != null)
        {
            bool haveValue = false;
            string prefix = null;
            if (Module1.acar(p) != 0)
            {
                prefix = "Option:D:";
            }
            else
            {
                prefix = "Option:M:";
            }

            var type = Module1.acaq(p);
            string name = new string(Module1.acap(p));
            if (type == option_type.BOOLEAN_TYPE)
            {
                if (Module1.acao(p) != 0) haveValue = true;
                string aline = prefix + name + "=" + haveValue;
                writer.WriteLine(aline);
            }
            else if (type == option_type.INT_TYPE)
            {
                var val = Module1.abqv(p);
                string aline = prefix + name + "=" + val;
                writer.WriteLine(aline);
            }
            else if (type == option_type.DOUBLE_TYPE)
            {
                var val = Module1.accr(p);
                string aline = prefix + name + "=" + val;
                writer.WriteLine(aline);
            }
            else if (type == option_type.STRING_TYPE)
            {
                var val = Module1.acce(p);
                string aline = prefix + name + "=" + new string(val);
                writer.WriteLine(aline);
            }

            // else ignore it.

            p = Module1.acas(p);
        }
        writer.Close();
    }

    private unsafe static HISTORY_STREAM* GetHistoryStreamForHLR(IList<BodyWithTransformation> bodiesInScene)
    {
        HISTORY_STREAM* recordStream = null;
        foreach (var item in bodiesInScene)
        {
            var body = item.Body;
            if (body == null)
            {
                continue;
            }
            var acisBody = ((AcisBodyWrapper)body).GetAcisBody();
            if (acisBody == null)
            {
                continue;
            }

            var stream = AcisModeler.GetHistoryStream((ENTITY*)acisBody);
            if (recordStream == null)
            {
                recordStream = stream;
                continue;
            }
            if (recordStream != stream)
            {
                recordStream = AcisModeler.GetHistoryStream(Partition.Config);
                break;
            }
        }
        // When no body gives a stream, the calls are recorded to the current stream.
        if (recordStream == null)
        {
            recordStream = AcisModeler.GetCurrentHistoryStream();
        }
        return recordStream;
    }

    private static void DebugDump(object sender, IDebugDump e)
    {
        foreach (ITopology body in e.Objects)
        {
            string s = string.Format("{0}\n", body.ToString());
            e.AddText(s);
        }
        AcisModeler.DumpAcisHistoryData("c:/temp/acisstreams.txt");
    }
}
