using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using AcisBodyWrapper = OblaLio.Modeler.Acis.Body;
using Loop = OblaLio.Modeler.Acis.Loop;
using Fin = OblaLio.Modeler.Acis.Fin;
using Shell = OblaLio.Modeler.Acis.Shell;
using Model = OblaLio.Modeler.Acis.Model;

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
        // The partition's stream becomes the one changes go to.
        set { Module1.set_default_stream(GetHistoryStream(value)); }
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
    /// Saves the kernel's history (with its states when withStates) to the .sat file; with the kernel a stand-in
    /// there is no history to save, and nothing is written.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool SaveHistory(string fileName, bool withStates)
    {
        return false;
    }

    /// <summary>
    /// Writes the modeler object's ACIS definition: its wrapper type and key (the kernel's own dump needs the
    /// kernel, which is a stand-in here).
    /// </summary>
    public static void DumpEntity(TextWriter writer, ITopology modelerObject)
    {
        if (modelerObject == null)
        {
            writer.WriteLine(" -- NULL -- ");
            return;
        }
        writer.WriteLine("{0} {1}", modelerObject.GetType().Name, modelerObject.Key);
    }

    /// <summary>
    /// Writes the data of the kernel's history streams to the file; with the kernel a stand-in there are none,
    /// and nothing is written.
    /// </summary>
    public static void DumpAcisHistoryData(string fileName)
    {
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

    /// <summary>
    /// The modeler's linear precision (the one the settings' Precision reports).
    /// </summary>
    double IModelerDebug.DebugCurrentLinearPrecision
    {
        get { return m_settings.Precision.Linear; }
    }

    // The interface's out parameters, over the members above that take them by ref.
    bool IModeler.TryGetClosestSpan(IBoundedSpatialWithExtremePointsAndSpan firstBounded, IBoundedSpatialWithExtremePointsAndSpan secondBounded, out Point3D firstPoint, out Point3D secondPoint, out double distance)
    {
        firstPoint = default;
        secondPoint = default;
        distance = default;
        return TryGetClosestSpan(firstBounded, secondBounded, ref firstPoint, ref secondPoint, ref distance);
    }

    bool IModeler.TryGetClosestSpan(IBoundedSpatialWithExtremePointsAndSpan firstBounded, Matrix firstTrans, IBoundedSpatialWithExtremePointsAndSpan secondBounded, Matrix secondTrans, out Point3D firstPoint, out Point3D secondPoint, out double distance)
    {
        firstPoint = default;
        secondPoint = default;
        distance = default;
        return TryGetClosestSpan(firstBounded, firstTrans, secondBounded, secondTrans, ref firstPoint, ref secondPoint, ref distance);
    }

    ITrimmedCurve ISketchModeler.CreateSplineByFittingPts(IList<Point3D> samplePnts, Vector startTangent, Vector endTangent, double fitTol, bool periodic, out double actTol)
    {
        actTol = default;
        return CreateSplineByFittingPts(samplePnts, startTangent, endTangent, fitTol, periodic, ref actTol);
    }

    bool IFacetModeler.SolidMeshGap(ISolidBody body, IFacetBody facetBody, out double gap)
    {
        gap = default;
        return SolidMeshGap(body, facetBody, ref gap);
    }

    bool IFacetModeler.WarpMeshGaps(ISolidBody bodyO, ISolidBody bodyW, IFacetBody facetBodyOriginal, IFacetBody facetBodyWarped, double fitTol, out double gapQ0, out double gapQ1)
    {
        gapQ0 = default;
        gapQ1 = default;
        return WarpMeshGaps(bodyO, bodyW, facetBodyOriginal, facetBodyWarped, fitTol, ref gapQ0, ref gapQ1);
    }

    void IModeler.GetBodiesTessellation(ICollection<Tuple<ISolidBody, TessellationInfo, ICollection<KeyValuePair<IFace, TessellationInfo>>>> tessInfo, out ICollection<IBodyRendering> resultbodies)
    {
        resultbodies = null;
        GetBodiesTessellation(tessInfo, ref resultbodies);
    }

    ICollection<ICurveCurveIntPoint> ISketchModeler.IntersectCurves(IHasCurve curve1, IHasCurve curve2)
    {
        return IModeler_IntersectCurves(curve1, curve2);
    }

    /// <summary>
    /// The raw intersections of two curves, which the kernel computes; with the kernel a stand-in none are found
    /// (null, which IModeler_IntersectCurves passes on).
    /// </summary>
    public virtual ICollection<IIntersectionGeometry> Intersect(IHasCurve curve1, IHasCurve curve2)
    {
        return null;
    }

    /// <summary>
    /// Projects the trimmed curve onto the target body within the projection tolerance; the kernel does the
    /// projection, and with the kernel a stand-in no edges result (an empty collection).
    /// </summary>
    public virtual ICollection<IEdge> GetProjectedCurves(ITrimmedCurve trimmedCurve, ISolidBody target, ITracker tracker, double projectionTolerance)
    {
        return new List<IEdge>();
    }

    /// <summary>
    /// The extended wire rendering: the kernel computes the wire of each body in the scene; with the kernel a
    /// stand-in nothing is drawn and the quality obtained is the default.
    /// </summary>
    public virtual void CreateWire(RenderingMode renderingMode, RenderingModeQualityFlags qualityFlags, Matrix projection,
                                   bool wantInterval, bool wantEdgeClassification, bool wantInteriorAndExterior,
                                   Predicate<Visibility> filter, IList<BodyWithTransformation> scene,
                                   ref RenderingModeQualityFlags obtainedQuality)
    {
        obtainedQuality = RenderingModeQualityFlags.Default;
    }

    void IModeler.CreateWire(RenderingMode renderingMode, RenderingModeQualityFlags qualityFlags, Matrix projection, bool wantInterval, bool wantEdgeClassification, bool wantInteriorAndExterior, Predicate<Visibility> filter, IList<BodyWithTransformation> scene, out RenderingModeQualityFlags obtainedQuality)
    {
        obtainedQuality = RenderingModeQualityFlags.Default;
        CreateWire(renderingMode, qualityFlags, projection, wantInterval, wantEdgeClassification, wantInteriorAndExterior, filter, scene, ref obtainedQuality);
    }

    /// <summary>
    /// A B-spline surface from its knots, control points and weights, bounded by the given ranges; the kernel
    /// builds it, and with the kernel a stand-in no surface results (null).
    /// </summary>
    public virtual ISurface CreateBSplineSurface(int KU, int KV, int NU, int NV, bool closedU, bool closedV, bool periodicU, bool periodicV,
                                                 IList<double> knotsUList, IList<double> knotsVList, IList<double> controlsList, IList<double> weightsList,
                                                 Interval rangeU, Interval rangeV)
    {
        return null;
    }

    /// <summary>
    /// The spline on the surface that follows the curve; the kernel builds it, and with the kernel a stand-in
    /// none results (null, which IModeler_CreateSplineUV answers with an empty collection).
    /// </summary>
    public virtual ITrimmedCurve CreateSplineUV(ICurve curve, ISurface surface)
    {
        return null;
    }

    #region Kernel operations the decompile holds no glue for
    // Each is done by the kernel, which is a stand-in here: each answers that nothing was done (false, null, an
    // empty collection, 0; out values their defaults).

    ICollection<ISurfaceCurveIntPoint> IModeler.Intersect(ISurface surface, ITrimmedCurve curve)
    {
        return new List<ISurfaceCurveIntPoint>();
    }

    ISurfaceSurfaceIntersection IModeler.Intersect(ISurface surf1, ISurface surf2)
    {
        return default;
    }

    bool IModeler.ContainsCurve(ISurface surface, ITrimmedCurve curve, bool partialOk)
    {
        return false;
    }

    IList<ITrimmedCurve> IModeler.OffsetLoops(ICollection<IEdge> seedEdges, double offset, OffsetCurveGapType offsetGapMode, IFace face)
    {
        return new List<ITrimmedCurve>();
    }

    IList<ITrimmedCurve> IModeler.OffsetCurve(ITrimmedCurve trimmedCurve, double offset, IPlane section)
    {
        return new List<ITrimmedCurve>();
    }

    Point3D[] IModeler.CreateEvenlySpacedPolyline(IList<ITrimmedCurve> trimmedCurves, double dist)
    {
        return new Point3D[0];
    }

    ICollection<ITrimmedCurve> IModeler.OffsetEdgesOnFace(ICollection<IEdge> edges, IFace face, double offset)
    {
        return new List<ITrimmedCurve>();
    }

    IModelerHelixCurve IModeler.CreateHelix(Point3D axisStart, Point3D axisEnd, Point3D startPos, double helixRadius, double helixPitch, double taperAngle, bool rightHanded, double startParam, double endParam)
    {
        return default;
    }

    ITrimmedCurve IModeler.CreateSplineUV(IList<ParamUV> points, ISurface surface)
    {
        return default;
    }

    ITrimmedCurve IModeler.CreateSplineUV(ParamUV startUV, ParamUV endUV, ISurface surface)
    {
        return default;
    }

    bool IModeler.TryGetSplineUVLength(ParamUV startUV, ParamUV endUV, ISurface surface, out double length)
    {
        length = default;
        return false;
    }

    bool IModeler.TryGetSplineUVLength(ParamUV startUV, ParamUV endUV, IFace face, out double length)
    {
        length = default;
        return false;
    }

    bool IModeler.TryGetUVFactor(IFace face, out double uFactor, out double vFactor)
    {
        uFactor = default;
        vFactor = default;
        return false;
    }

    ISolidBody IModeler.CreateBlock(Point3D origin, Vector dirU, Vector dirV, double dx, double dy, double dz)
    {
        return default;
    }

    ICollection<ITrimmedCurve> IModeler.CreateSplineUV(BSplineData data, ISurface surface)
    {
        return new List<ITrimmedCurve>();
    }

    ISurface IModeler.TrimmedNurbsFromFace(IFace face, ref BoxUV uvBox)
    {
        return default;
    }

    ISurface IModeler.TrimmedNurbsFromFace2(IFace face, ref BoxUV uvBox, ref bool isReversed)
    {
        return default;
    }

    ISurface IModeler.InterpolateBSplineSurface(int nU, int nV, IList<Point3D> dataPts, IList<Knot> knotsU, IList<Knot> knotsV)
    {
        return default;
    }

    ISurface IModeler.FitBSplineSurface(int nU, int nV, Point3D[] dataPts, double tol)
    {
        return default;
    }

    ISurface IModeler.IntpBSplineSurface(int nU, int nV, Point3D[] dataPts, double tol)
    {
        return default;
    }

    ISolidBody IModeler.FitBSplineSurfaceAndCreateBody(int nU, int nV, Point3D[] dataPts, double tol)
    {
        return default;
    }

    IDictionary<IEdge, System.Collections.Generic.HashSet<IFace>> IModeler.FindEdgeFaceInteractions(ICollection<ISolidBody> solidBodies, double tol, IDictionary<ISolidBody, ITracker> trackers, IProgressTrackerTask progressTracker)
    {
        return default;
    }

    bool IModeler.FindContactFacesFPQ(IList<IBody> solidBodies, double tol, IProgressTrackerTask progressTracker, ref bool wasInterrupted, out IList<Pair<IFace, IFace>> contactFaces)
    {
        contactFaces = new List<Pair<IFace, IFace>>();
        return false;
    }

    bool IModeler.FindCoincidentFacesFPQ(IList<IBody> solidBodies, double tol, IProgressTrackerTask progressTracker, out IList<Pair<IFace, IFace>> concidentFaces)
    {
        concidentFaces = new List<Pair<IFace, IFace>>();
        return false;
    }

    void IModeler.PerformBodyLevelImprintWithFPQTracker(ICollection<ISolidBody> solidBodies, ITracker bodyTracker, double tol, IProgressTrackerTask progressTracker, out IList<IList<IVertex>> vertexClusters, out IDictionary<IEdge, IList<Point3D>> edgeToSplitPoints, ref bool wasInterrupted)
    {
        vertexClusters = new List<IList<IVertex>>();
        edgeToSplitPoints = default;
    }

    void IModeler.PerformBodyLevelImprintWithFPQ(ICollection<ISolidBody> solidBodies, double tol, IProgressTrackerTask progressTracker, out IList<IList<IVertex>> vertexClusters, out IDictionary<IEdge, IList<Point3D>> edgeToSplitPoints, ref bool wasInterrupted)
    {
        vertexClusters = new List<IList<IVertex>>();
        edgeToSplitPoints = default;
    }

    void IModeler.PerformFacetBasedImprint(ICollection<ISolidBody> solidBodies, double tol, IProgressTrackerTask progressTracker, bool imprintXJunctions, ref bool wasInterrupted)
    {
    }

    void IModeler.PerformFacetBasedImprintWithFPQTracker(ICollection<ISolidBody> solidBodies, ITracker bodyTracker, double tol, IProgressTrackerTask progressTracker, bool imprintXJunctions, ref bool wasInterrupted)
    {
    }

    void IModeler.SetShareTopologyTrackingAttribute(ITopology topo, int value)
    {
    }

    int IModeler.GetShareTopologyTrackingAttribute(ITopology topo)
    {
        return default;
    }

    void IModeler.SetShareTopologyNoMergeAttribute(ICollection<IEdge> edges)
    {
    }

    bool IModeler.ProjectEdgeFaceInteractions(IDictionary<IEdge, System.Collections.Generic.HashSet<IFace>> edgeFaceDic, double tol, ITracker tracker)
    {
        return false;
    }

    ICollection<ISolidBody> IModeler.ProjectEdgesOntoFaces(ICollection<Pair<ISolidBody, ICollection<IFace>>> data, double tol, ITracker tracker)
    {
        return new List<ISolidBody>();
    }

    ISolidBody IModeler.IntpBSplineSurfaceAndCreateBody(int nU, int nV, Point3D[] dataPts, double tol)
    {
        return default;
    }

    ISolidBody IModeler.IntpBSplineSurfaceAndCreateBody(int nU, int nV, Point3D[] dataPts, Vector[] boundaryDerivs, double tol)
    {
        return default;
    }

    ISurface IModeler.CreateFilletSurface(ISurface surface1, bool reversed1, IEdge edge1, ISurface surface2, bool reversed2, IEdge edge2, double radius, Point3D start, Point3D end)
    {
        return default;
    }

    bool IModeler.CreateCADFromMesh(IFacetBody mesh, bool smoothenCurves, bool smoothenCurvesMore, IProgressTrackerTask progressTracker, string[] messages, Point3D[] boundaryLoopPts, List<List<int>> boundaryLoopIndices, List<int> boundaryLoopVerticesMeshIndex, List<IEdge> boundaryEdges, out ISolidBody[] CADbodies, out int numBadQuad, out int numMissingBsplines, out int numPatches)
    {
        CADbodies = new ISolidBody[0];
        numBadQuad = default;
        numMissingBsplines = default;
        numPatches = default;
        return false;
    }

    List<List<int>> IModeler.SmoothBoundaryOfMeshWithFaceConstraintsAndSplitCADFaces(IFacetBody mesh, IList<int> vertexIndices, List<IFace> faces, List<List<int>> groups, List<int> bcFaceIndices, out ISolidBody[] splitBodies, List<Point3D> vertices, bool useLooserTolForRemeshing, IProgressTrackerTask progressTracker, string[] messages)
    {
        splitBodies = new ISolidBody[0];
        return new List<List<int>>();
    }

    bool IModeler.IndexMeshForBody(ISolidBody solidBody, TessellationInfo tessellationInfo, List<Point3D> triangleVertices, List<int> triangleIndices, List<int> faceDelimiters, List<List<int>> edgePolyIndices)
    {
        return false;
    }

    bool IModeler.EstimateFilletRadius(IEdge edge, Point3D pt, Direction normal, bool chamfer, out double radius, out double offset1, out double offset2)
    {
        radius = default;
        offset1 = default;
        offset2 = default;
        return false;
    }

    void IModeler.PrecomputeFilletInfo(IEnumerable<IFace> faces)
    {
    }

    ICollection<IEdge> IModeler.GetProjectedCurves(ICollection<ITrimmedCurve> trimmedCurves, Direction direction, ISolidBody target, ImprintOptionsStruct imprintOptions, ITracker tracker)
    {
        return new List<IEdge>();
    }

    void IModeler.GetIntersectionCurves(ISolidBody iBlank, ISolidBody iTool, out ICollection<ITrimmedCurve> oCurves)
    {
        oCurves = new List<ITrimmedCurve>();
    }

    ICollection<IEdge> IModeler.ProjectWireOnBody(ISolidBody inputWireBody, ISolidBody targetBody, ITracker tracker, out IBody projectedWireBody)
    {
        projectedWireBody = default;
        return new List<IEdge>();
    }

    bool IModeler.ProjectPlanarCurvesOnBody(ICollection<ITrimmedCurve> trimmedCurves, Direction direction, double dist, ISolidBody target, ITracker tracker)
    {
        return false;
    }

    ICollection<IEdge> IModeler.GetWrappedCurves(ICollection<ITrimmedCurve> trimmedCurves, Direction direction, ISolidBody target, ImprintOptionsStruct imprintOptions, ref Point3D startSourcePoint, ref Point3D startTargetPoint, ITracker tracker, ProgressTrackerTask progressTracker)
    {
        return new List<IEdge>();
    }

    ICollection<IEdge> IModeler.WrapSheet(IList<IBody> sourceBodies, Point3D sourcePoint, Direction sourceDir, Direction sourceNormal, IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir, Direction targetNormal, out IBody wrappedBody, ITracker tracker, ProgressTrackerTask progressTracker, IModelerStatus modelerStatus)
    {
        wrappedBody = default;
        return new List<IEdge>();
    }

    void IModeler.WrapPoints(IList<Point3D> sourcePoints, Point3D sourcePoint, Direction sourceDir, Direction sourceNormal, IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir, Direction targetNormal, out IList<Point3D> wrappedPoints, ITracker tracker, ProgressTrackerTask progressTracker, IModelerStatus modelerStatus)
    {
        wrappedPoints = new List<Point3D>();
    }

    void IModeler.WrapPlanarCurves(IList<ITrimmedCurve> sourceCurves, Point3D sourcePoint, Direction sourceDir, Direction sourceNormal, IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir, Direction targetNormal, out IList<ITrimmedCurve> wrappedCurves, ITracker tracker, ProgressTrackerTask progressTracker, IModelerStatus modelerStatus, bool connected)
    {
        wrappedCurves = new List<ITrimmedCurve>();
    }

    void IModeler.WrapPlanarCurvesOld(IList<ITrimmedCurve> sourceCurves, Point3D sourcePoint, Direction sourceDir, Direction sourceNormal, IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir, Direction targetNormal, out IList<ITrimmedCurve> wrappedCurves, ITracker tracker, ProgressTrackerTask progressTracker, IModelerStatus modelerStatus, bool connected)
    {
        wrappedCurves = new List<ITrimmedCurve>();
    }

    void IModeler.WrapPlanarCurvesParallel(IList<ITrimmedCurve> sourceCurves, Point3D sourcePoint, Direction sourceDir, Direction sourceNormal, IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir, Direction targetNormal, int cores, out IList<ITrimmedCurve> wrappedCurves, ITracker tracker, ProgressTrackerTask progressTracker, IModelerStatus modelerStatus, bool connected)
    {
        wrappedCurves = new List<ITrimmedCurve>();
    }

    void IModeler.WrapPlanarCurvesParallelOld(IList<ITrimmedCurve> trueCurveList, Point3D unwrap, Direction sourceDir, Direction sourceNormal, IList<IFace> toList, Point3D point3D, Direction targetDir, Direction targetNormal, int numThreads, out IList<ITrimmedCurve> wrappedTrimmedCurves, ITracker tracker, ProgressTrackerTask o, IModelerStatus modelerStatus, bool connected)
    {
        wrappedTrimmedCurves = new List<ITrimmedCurve>();
    }

    ICollection<ISolidBody> IModeler.CreateBodiesFromTessFile(string fileName)
    {
        return new List<ISolidBody>();
    }

    ICollection<ICollection<ITopology>> IModeler.FindCoincidentTopology(Pair<ICollection<IFace>, ICollection<IFace>> faces, Pair<ICollection<IEdge>, ICollection<IEdge>> edges, double tol, TessellationInfo tessellationInfo, IProgressTrackerTask progressTracker, bool searchWithInBodyAsWell, out IList<Pair<Point3D, ICollection<ITopology>>> beamVertexConnections)
    {
        beamVertexConnections = new List<Pair<Point3D, ICollection<ITopology>>>();
        return new List<ICollection<ITopology>>();
    }

    Box IModeler.GetFaceExactCostlyBoundingBox(IFace firstFace, Matrix trans)
    {
        return default;
    }

    IDictionary<ITrimmedCurve, Pair<IList<int>, IList<int>>> IModeler.GetClosestPoints(ICollection<ITrimmedCurve> trimCurves, IDictionary<int, Point3D> indexToPoint, double tol)
    {
        return default;
    }

    void IModeler.HandleIntersections(IBody targetBody, IList<IBody> toolBodies, ITracker bodyToTracker, double tol)
    {
    }

    void IModeler.SubtractBodies(IBody targetBody, IBody toolBody, ITracker bodyToTracker, double tol)
    {
    }

    void IModeler.HandleEnclosures(IBody targetBody, IList<IBody> toolBodies, ITracker bodyToTracker, double tol)
    {
    }

    void IModeler.ShortEdgeRemovalByBodyClash(IList<IBody> bodies, ITracker bodyToTracker, double tol, bool doRemoveScars, IList<IEdge> doNotRemoveEdges)
    {
    }

    void IModeler.ImprintOverlappingEdgesOnBodies(IDictionary<IBody, IList<IEdge>> bodyToImprintEdges, IDictionary<IBody, IList<ITopology>> bodyToSelectedEntities, ProgressTrackerTask progressTracker, double tol)
    {
    }

    void IModeler.ImprintOverlappingFaces(IList<IFace> faces, ProgressTrackerTask progressTracker, double tol)
    {
    }

    void IModeler.SplitWiresUsingConceptSelection(ICollection<IBody> wireBodies, ICollection<ITopology> conceptTopology, double tol)
    {
    }

    ICollection<ITrimmedCurve> IModeler.CreateOutline(ICollection<ITrimmedCurve> projectedCurves, IPlane plane, double tolerance)
    {
        return new List<ITrimmedCurve>();
    }

    ICollection<Pair<float[], int[]>> IModeler.CreateCappingFaces(ICollection<Pair<Point3D, Point3D>> edges, Point3D origin, Direction normal, bool capWithInterior)
    {
        return new List<Pair<float[], int[]>>();
    }

    ISolidBody IModeler.ConvertConnectedMeshToSolid(float[] vertices, int[] faceData, int[] edgeData, int[] vertexData, int[] globalEdgeArray, bool mergeFaces, System.Collections.Generic.HashSet<int> doubleSidedFaces, double[] ptAndNormal, bool[] mergeableEdges, int[][] faceLoops, int[] nonManifoldEdges, int[] nonManifoldVertices, int[] badEdges, IProgressTrackerTask progressTracker, out IBodyRendering bodyRendering)
    {
        bodyRendering = default;
        return default;
    }

    IDictionary<ITrimmedCurve, ITrimmedCurve> IModeler.CopyManyTrimmedCurvesOrEdges(IEnumerable<ITrimmedCurve> trimCurves)
    {
        return default;
    }

    double IModeler.DefaultSplineFitPrecision
    {
        get { return default; }
    }

    bool IModeler.PerformBlend3Faces(IBlend3Faces blend3F, out ISolidBody modifiedBody)
    {
        modifiedBody = default;
        return false;
    }

    ISolidBody IModeler.CreatePatchSheet(ISurface surface, double uMin, double uMax, double vMin, double vMax)
    {
        return default;
    }

    ISolidBody[] IModeler.CreateSolidFromFacets(Point3D[] vertices, double lengthFactor, bool mergeFaces, IProgressTrackerTask progressTracker, out IBodyRendering[] bodyRendering)
    {
        bodyRendering = new IBodyRendering[0];
        return new ISolidBody[0];
    }

    ITrimmedCurve IModeler.MergeTrimmedCurvesSmooth(IList<ITrimmedCurve> tCurvesToMerge, double precision, out IList<double> tangencyDiscontinuities)
    {
        tangencyDiscontinuities = new List<double>();
        return default;
    }

    ITrimmedCurve IModeler.MergeTrimmedCurvesApproximately(IList<ITrimmedCurve> tCurvesToMerge, out double mergePrec)
    {
        mergePrec = default;
        return default;
    }

    void IModeler.ClearAllFreeLists()
    {
    }

    ICollection<ISolidBody> IModeler.CreateCylindersFromPoints(float[] coords, double r)
    {
        return new List<ISolidBody>();
    }

    ICollection<ISolidBody> IModeler.CreateCylindersFromPoints(Point3D[] pts, double r, bool combine, bool unite)
    {
        return new List<ISolidBody>();
    }

    ISolidBody IModeler.CreateLatticeBodyFromStars(Point3D[] verts, Pair<int, int>[] latticeEdges, int[][] stars, int[][] edgeConnections, double cylRadius)
    {
        return default;
    }

    bool IModeler.CreateMeshBodyFromStars(Point3D[] verts, Pair<int, int>[] latticeEdges, int[][] stars, int[][] edgeConnections, double cylRadius, float[] radiusPerStar, out float[] outVertices, out int[] outTriangleIndices)
    {
        outVertices = new float[0];
        outTriangleIndices = new int[0];
        return false;
    }

    IFrame[] IModeler.CreateTransformsFor3DSweep(ITrimmedCurve trimmedCurve, int steps)
    {
        return new IFrame[0];
    }

    ISolidBody IModeler.CreateSubDivisionBlock(double sideLength)
    {
        return default;
    }

    ISolidBody IModeler.CreateSubDivisionCrtlCageBody(IFace face)
    {
        return default;
    }

    Point3D[] IModeler.GetSubDivisionControlCage(IFace face)
    {
        return new Point3D[0];
    }

    void IModeler.SubDivisionSurfaceSubDivide(IBody body, ref ICollection<ISolidBody> ccBodies, ITracker tracker)
    {
    }

    ICollection<ISolidBody> IModeler.SubDivisionSurfaceUpdateControlPoints(IBody body, ICollection<Pair<int, Point3D>> pts, ITracker tracker)
    {
        return new List<ISolidBody>();
    }

    bool IModeler.IsSubDivisionControlCageBody(IBody body)
    {
        return false;
    }

    ICollection<ISolidBody> IModeler.GetSubDivisonControlCageBodies(ISolidBody body)
    {
        return new List<ISolidBody>();
    }

    ICollection<ISolidBody> IModeler.GetSubDivisionBodyFromControlCage(ISolidBody ccBody)
    {
        return new List<ISolidBody>();
    }

    void IModeler.UpdateControlCageBody(ISolidBody ccBody, ITracker tracker, bool afterSubdivide)
    {
    }

    ICollection<ISolidBody> IModeler.SubDivisionSurfaceExtrude(ISolidBody ccBody, ICollection<IFace> faces, ITracker tracker, double dist)
    {
        return new List<ISolidBody>();
    }

    ISolidBody IModeler.SubDivisionSurfaceBridge(ISolidBody ccBody, IFace face1, IFace face2, ITracker tracker)
    {
        return default;
    }

    int IModeler.SubDivisionControlCageVertexIndex(IVertex vertex)
    {
        return default;
    }

    ISolidBody IModeler.CreateSubDivisionFromIndexMesh(Point3D[] verts, int[] faces)
    {
        return default;
    }

    ISolidBody IModeler.MakeSplineFromPoints(ICollection<Point3D> pts, IPlane plane)
    {
        return default;
    }

    bool IModeler.MergeFaces(IBody targetBody, ICollection<IFace> faceCollection, double tol, ITracker tracker)
    {
        return false;
    }

    ISolidBody IModeler.CoverCurves(ICollection<BoundaryConstraint> boundary, ICollection<GuideConstraint> guides, CoverCurvesOptions options)
    {
        return default;
    }

    ISolidBody IModeler.CoverCurvesStitch(IBody targetBody, IBody coveredBody, ICollection<BoundaryConstraint> boundary, ICollection<IEdge> sewingTargetEdges, ITracker tracker)
    {
        return default;
    }

    bool IModeler.PerformCompoundOperation<T1, T2, T3, T4>(ModelerTask<T1, T2, T3, T4> task, T1 arg1, T2 arg2, T3 arg3, ref T4 arg4)
    {
        return false;
    }

    bool IModeler.WalkEdgeBoundingBoxes(IEdgeBoundBoxEnumerator walkEdges)
    {
        return false;
    }

    ICollection<IEdge> IModeler.GetFaceEdges(ICollection<IFace> faces)
    {
        return new List<IEdge>();
    }

    bool IModeler.TryGetCollision(ICollection<IFace> facesA, Matrix transformA, ICollection<IFace> facesB, Matrix transformB, out IFace faceA, out IFace faceB)
    {
        faceA = default;
        faceB = default;
        return false;
    }

    void IModeler.OnStartReplayJournal(bool createLog)
    {
    }

    void IModeler.OnStartReplayJournalStep(int stepNumber)
    {
    }

    void IModeler.OnFinishReplayJournal(bool closeLog)
    {
    }

    ICollection<ITrimmedCurve> IModeler.ComputeShadowCurves(ICollection<IFace> faces, Direction referenceDirection, double angle, bool bothDirections)
    {
        return new List<ITrimmedCurve>();
    }

    IList<IList<ISolidBody>> IModeler.DetectAndUnhookCoincidentFaces(IList<Pair<ISolidBody, ITracker>> bodyToTracker, double tol, IMultiValueDictionary<ISolidBody, IFace> newCoinfaceBodyToOldCoinfaceDict)
    {
        return new List<IList<ISolidBody>>();
    }

    void IModeler.ImprintOverlappingBodiesOnEachOther(IDictionary<IBody, IList<IBody>> bodyToToolBodies, ProgressTrackerTask progressTracker, double tol)
    {
    }

    void IModeler.SaveImprintedBodies(ICollection<IBody> imprintedBodies)
    {
    }

    void IModeler.ImprintBodies(IBody target, IList<IBody> tools, ITracker tracker)
    {
    }

    void IModeler.GetBafflesAndExternalShells(IDictionary<ISolidBody, Matrix> solidBodyToTransforms, IDictionary<ISolidBody, Matrix> surfBodyToTransforms, double tolerance, out Dictionary<ISolidBody, IList<ISolidBody>> SolidBaffles, out Dictionary<ISolidBody, IList<ISolidBody>> SolidExternalShells)
    {
        SolidBaffles = default;
        SolidExternalShells = default;
    }

    void IModeler.ImprintCurvesOnBody(IDictionary<IBody, IList<Pair<ITrimmedCurve, double>>> bodyToTrimmedCurves, IDictionary<IBody, Matrix> bodyToTransform, IDictionary<IBody, ITracker> bodyToTracker, ProgressTrackerTask progressTracker, double tol, bool useFacetedApproach)
    {
    }

    void IModeler.ProjectCurvesOnBody(IDictionary<IBody, IList<Pair<ITrimmedCurve, double>>> bodyToTrimmedCurves, IDictionary<IBody, Matrix> bodyToTransform, IDictionary<IBody, ITracker> bodyToTracker, ProgressTrackerTask progressTracker, double tol)
    {
    }

    void IModeler.RemoveSliversAndShortEdges(IDictionary<IBody, ITracker> bodyToTracker, double tol, bool removeShortEdges, bool removeSlivers)
    {
    }

    void IModeler.RemoveImprintedEdges(IBody body, ICollection<IEdge> edges, ITracker tracker)
    {
    }

    void IModeler.RepairBodyVerticesInXYPlane(ISolidBody body, Matrix transform, double cutoffTol)
    {
    }

    void IModeler.ImprintCurvesOnWire(IDictionary<IBody, IList<ITrimmedCurve>> bodyToTrimmedCurves, ProgressTrackerTask progressTracker, double tol)
    {
    }

    void IModeler.ImprintPointOnBody(IBody body, Matrix bodyTransform, Point3D location, ITracker tracker, double tol)
    {
    }

    void IModeler.ImprintPointsOnBodyEdges(IDictionary<IEdge, IList<Point3D>> edgeToPointMap, ITracker tracker, double tol)
    {
    }

    bool IModeler.IsEdgeCoincident(ITrimmedCurve edgeCurve, ITrimmedCurve curve, double tol)
    {
        return false;
    }

    bool IModeler.IsPointOnEdge(IEdge edge, Point3D point, double tol)
    {
        return false;
    }

    void IModeler.GetEdgeReferencePoints(IEdge edge, out Point3D firstPoint, out Point3D secondPoint)
    {
        firstPoint = default;
        secondPoint = default;
    }

    bool IModeler.GetEdgeLengthsQuantile(IList<IBody> bodies, double quantile, out double value)
    {
        value = default;
        return false;
    }

    List<IBodyRendering> IModeler.GetFacetRendering(IList<ISolidBody> bodies, TessellationInfo tessInfo)
    {
        return new List<IBodyRendering>();
    }

    bool IModeler.DoesBodyHasSelfIntersections(ISolidBody body)
    {
        return false;
    }

    bool IModeler.GetClashGlobalFuzz(IList<IBody> bodies, out double value)
    {
        value = default;
        return false;
    }

    ISolidBody IModeler.FlattenSheetBody(ISolidBody body, Point3D refPoint)
    {
        return default;
    }

    ISurface IModeler.CreateSurfacePatchFromCurves(ICollection<ITrimmedCurve> boundaryCurves, bool[] fixedBoundaries)
    {
        return default;
    }

    ISolidBody IModeler.CreateSheetBodyFrom4Curves(ICollection<ITrimmedCurve> boundaryCurves, bool[] fixedBoundaries)
    {
        return default;
    }

    ISolidBody IModeler.CreateSheetBodyFromMesh(Point3D[] positions, int nPos, int[] indices, int nInd, Point3D[] corners, int nCorner, int nU, int nV, IEdge[] adjacentEdges, int nAdjEdges)
    {
        return default;
    }

    ISolidBody IModeler.CreateSheetBodyFromUntrimmedMesh(Point3D[] positions, int[] indices, Point3D[] corners, Point3D[] trimPts, int nU, int nV, IEdge[] adjacentEdges, bool[] edgeIsTangent, ITrimmedCurve[] bdyCurves)
    {
        return default;
    }

    ISolidBody IModeler.CreateSheetBodyFromChoppedMesh(IFacetBody facetBody, Point3D[] cornerPts, int[] cornerPtsIndices, int nU, int nV, IEdge[] adjacentEdges, ITrimmedCurve[] bdyCurves)
    {
        return default;
    }

    bool IModeler.ClosestPointsOfTwoCurves(ITrimmedCurve frist, ITrimmedCurve second, out ICurveEvaluation eval1, out ICurveEvaluation eval2)
    {
        eval1 = default;
        eval2 = default;
        return false;
    }

    double IModeler.MaxEdgeEdgeGap(ITrimmedCurve first, ITrimmedCurve second)
    {
        return default;
    }

    ITrimmedCurve IModeler.curveEvalfromEB_create(IExpressionBundle equation, double min, double max)
    {
        return default;
    }

    ITrimmedSurface IModeler.surfaceEvalfromEB_create(IExpressionBundle equation, double minX, double maxX, double minY, double maxY)
    {
        return default;
    }

    ISolidBody IModeler.CreateCompositeSweep(ICollection<ITrimmedCurve> profiles, ITrimmedCurve path)
    {
        return default;
    }

    IList<Pair<IFace, IEdge>> IModeler.FindSliverAppendage(ISolidBody body, double maxArea, double distanceCheck)
    {
        return new List<Pair<IFace, IEdge>>();
    }

    /// <summary>
    /// The intersections of each pair of curves, one collection a pair in the pairs' order; the kernel computes them,
    /// and with the kernel a stand-in each pair's is empty.
    /// </summary>
    IList<ICollection<IIntersectionGeometry>> ISketchModeler.IntersectCurves(IList<ITrimmedCurve> curves, IList<Pair<int, int>> pairs)
    {
        var intersections = new List<ICollection<IIntersectionGeometry>>();
        foreach (Pair<int, int> pair in pairs)
            intersections.Add(new List<IIntersectionGeometry>());
        return intersections;
    }

    ISpline ISketchModeler.CombineSplines(ISpline firstSpline, ISpline secondSpline, bool simplifyKnot)
    {
        return default;
    }

    ITrimmedCurve ISketchModeler.CreateTrimmedBSplineCurve(int K, int N, IList<double> knotsList, IList<double> controlsList, IList<double> weightsList, double point_tol, double knot_tol)
    {
        return default;
    }

    ISpline ISketchModeler.ConvertToSpline(ITrimmedCurve trimmedCurve, bool cubicC2, double tol)
    {
        return default;
    }

    ISpline ISketchModeler.SnapCurveToPoints(ISpline inputCurve, IList<Point3D> pts)
    {
        return default;
    }

    IList<ITrimmedCurve> ISketchModeler.OffsetCurves(ICollection<ITrimmedCurve> trimmedCurves, double offset, OffsetCurveGapType offsetGapMode, IPlane section, out IMultiValueDictionary<ITrimmedCurve, ITrimmedCurve> trimCurveToOffsetCurves)
    {
        trimCurveToOffsetCurves = default;
        return new List<ITrimmedCurve>();
    }

    bool IFacetModeler.Warp(ISolidBody body, IFacetBody facetBodyOriginal, IFacetBody facetBodyDeformed, ITracker tracker, IProgressTrackerTask progressTrackerTask)
    {
        return false;
    }

    ICollection<ISolidBody> IFacetModeler.Warp(ISolidBody body, IFacetBody facetBodyOriginal, IFacetBody facetBodyDeformed, bool negateDeformation, double fitTol, out IDictionary<IFace, IFace> faceMap, ITracker tracker, IProgressTrackerTask progressTrackerTask, string[] progressMessages)
    {
        faceMap = default;
        return new List<ISolidBody>();
    }

    ICollection<ISolidBody> IFacetModeler.Warp(ISolidBody body, IFacetBody facetBodyOriginal, List<Vector> vertexDisplacement, bool negateDeformation, double fitTol, out IDictionary<IFace, IFace> faceMap, ITracker tracker, IProgressTrackerTask progressTrackerTask, string[] progressMessages)
    {
        faceMap = default;
        return new List<ISolidBody>();
    }
    #endregion
}
