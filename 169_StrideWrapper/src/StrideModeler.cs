/*
 * Wraps a modeling kernel behind IStrideModeler as one process-wide instance: StartStride builds
 * it, opens a journal file and may start a heartbeat thread, and StopStride interrupts the
 * threads, writes a closing line, closes the journal and clears the instance. Undo state is kept
 * per target in two dictionaries, one undo stream and one current mark for each target, and most
 * undo calls index both by the active target. Bodies queued for heavyweight work sit in a weak
 * list, and CheckHWBodyQueue hands up to eight live ones at a time to a background thread. The
 * other types supply simple renderings, a one-triangle facet strip, a quality-based tessellation
 * comparer, and a tracker that asks an outer tracker which events it wants and records change
 * events.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using OblaLio.Geometry;
using System.Threading;
using OblaLio.Collections;
using OblaLio;
using OblaLio.Modeler;
using StrideWrapper;

public partial class StrideModeler: IStrideModeler
{
    /// <summary>
    /// The single instance returned by Instance; assigned at the end of StartStride, once its
    /// fields are filled, and cleared by StopStride.
    /// </summary>
    private static StrideModeler m_modeler;
    /// <summary>
    /// Key into m_currentMarks and m_undoStreams for most undo calls; set it through ActiveTarget
    /// before recording, since indexing a target with no entries throws KeyNotFoundException.
    /// </summary>
    private int m_activeTarget;
    /// <summary>
    /// Abort flag: SignalAbort sets it, IsAborted reads it, ClearInterupts resets it.
    /// </summary>
    private bool isInterupted;
    private string iopPath;
    private string convertPath;
    private string hoopsPath;
    private string parasolidPath;

    /// <summary>
    /// C runtime FILE handle from fopen in StartStride; null when the open failed, and set to null
    /// by StopStride after fclose.
    /// </summary>
    private unsafe _iobuf* journalFile;
    /// <summary>
    /// Current undo mark per target, replaced by CreateUndoMark and SetCurrentMark and read by
    /// Recover and CreateTransaction.
    /// </summary>
    private Dictionary<int, StrideUndoMark> m_currentMarks;
    /// <summary>
    /// Undo stream per target; ActiveTarget's setter adds one for a new target and DeleteAllMarks
    /// swaps in an empty one.
    /// </summary>
    private Dictionary<int, StrideUndoStream> m_undoStreams;
    /// <summary>
    /// Bodies waiting for background heavyweight work; weak, so bodies collected elsewhere drop out
    /// of LiveItems. The list object is also the lock for the queue and for starting hwThread.
    /// </summary>
    private WeakList<IStrideBody> bodiesToHw;
    /// <summary>
    /// Thread running the current heavyweight batch; replaced by CheckHWBodyQueue only after the
    /// previous one has finished.
    /// </summary>
    private Thread hwThread;
    /// <summary>
    /// Started by StartStride only when the heartbeat option is on; otherwise it stays null and
    /// StopStride skips it.
    /// </summary>
    private Thread heartbeatThread;
    /// <summary>
    /// Handed out as is by LastErrorFallbackBodies and emptied by ClearLastError.
    /// </summary>
    internal List<OblaLio.Modeler.ISolidBody> lastFallbackBodies;

    /// <summary>
    /// Private so instances come only from StartStride, which fills the remaining fields after
    /// construction.
    /// </summary>
    private StrideModeler()
    {
        isInterupted = false;
    }

    /// <summary>
    /// Picks a batch and starts it on a new background thread, but only when no batch thread is
    /// running. Example: with ten undeleted bodies queued, the first eight go to doNow, the ninth
    /// raises areas to nine and ends the scan, and the last two stay queued for a later call.
    /// </summary>
    internal void CheckHWBodyQueue()
    {
        lock (bodiesToHw)
        {
            // Reading the field once into a local makes the null test and the IsAlive test look at
            // the same thread.
            Thread t = hwThread;
            if (t == null || !t.IsAlive)
            {
                if (bodiesToHw.LiveItems.Count > 0)
                {
                    List<IStrideBody> doNow = new List<IStrideBody>();
                    List<IStrideBody> doDead = new List<IStrideBody>();
                    int areas = 0;
                    int areaLimit = 8; // this is the number of areas to do at a time
                    foreach (IStrideBody body in bodiesToHw.LiveItems)
                    {
                        // Deleted bodies are taken off the queue without being handed to the
                        // helper, and they do not count toward the limit.
                        if (body.IsDeleted)
                        {
                            doDead.Add(body);
                        }
                        else
                        {
                            ++areas;
                            if (areas > areaLimit)
                                break;
                            doNow.Add(body);
                        }
                    }
                    // Removal waits until the scan is done, so the collection does not change
                    // while LiveItems is being enumerated.
                    foreach (IStrideBody body in doNow)
                    {
                        bodiesToHw.Remove(body);
                    }
                    foreach (IStrideBody body in doDead)
                    {
                        bodiesToHw.Remove(body);
                    }

                    // This runs under the lock and only after the previous thread has ended, so
                    // batches run one after another; a background thread does not keep the process
                    // alive at exit.
                    hwThread = new Thread(new BackgroundHeavyweightHelper(doNow).Execute);
                    hwThread.IsBackground = true;
                    hwThread.Start();
                }
            }
        }
    }

    static object _modelerKeyLock = new object();
    static uint _modelerKeyCounter;
    /// <summary>
    /// Returns the counter's value before incrementing, so keys run 0, 1, 2 and so on; the lock
    /// makes read and increment one step across threads.
    /// </summary>
    internal static uint GetNextKey()
    {
        lock (_modelerKeyLock)
        {
            return _modelerKeyCounter++;
        }
    }

    /// <summary>
    /// Throws KeyNotFoundException for a target that has never been made active.
    /// </summary>
    internal StrideUndoStream GetUndoStream(int target)
    {
        return m_undoStreams[target];
    }

    /// <summary>
    /// Appends a transform delta to the active target's stream. This happens only in the OblaLio
    /// partition; in any other partition the call is flagged and nothing is recorded.
    /// </summary>
    internal void RecordTransform(ValueType item, Matrix transform)
    {
        if (DefaultModeler.Modeler.Partition == Partition.OblaLio)
        {
            // The delta is built with the stream it is added to, the one for the active target.
            StrideUndoStream stream = m_undoStreams[m_activeTarget];
            StrideDelta delta = new TransformDelta(stream, item, transform);
            stream.AddAction(delta);
        }
        else
        {
            OblaLio.Debug.UnexpectedCase();
        }
    }

    /// <summary>
    /// Same rule as RecordTransform: deletes are recorded only in the OblaLio partition.
    /// </summary>
    internal void RecordDelete(ValueType item)
    {
        if (DefaultModeler.Modeler.Partition == Partition.OblaLio)
        {
            StrideUndoStream stream = m_undoStreams[m_activeTarget];
            StrideDelta delta = new DeleteDelta(stream, item);
            stream.AddAction(delta);
        }
        else
        {
            OblaLio.Debug.UnexpectedCase();
        }
    }

    /// <summary>
    /// Same rule as RecordTransform: creations are recorded only in the OblaLio partition.
    /// </summary>
    internal void RecordCreate(ValueType item)
    {
        if (DefaultModeler.Modeler.Partition == Partition.OblaLio)
        {
            StrideUndoStream stream = m_undoStreams[m_activeTarget];
            StrideDelta delta = new CreateDelta(stream, item);
            stream.AddAction(delta);
        }
        else
        {
            OblaLio.Debug.UnexpectedCase();
        }
    }

    /// <summary>
    /// A reversed mark, or one whose target is not the active one, is flagged but still stored
    /// under the active target.
    /// </summary>
    internal void SetCurrentMark(StrideUndoMark newMark)
    {
        if (newMark.IsReversed)
        {
            OblaLio.Debug.UnexpectedCase();
        }
        if (newMark.Target != m_activeTarget)
        {
            OblaLio.Debug.UnexpectedCase();
        }
        m_currentMarks[m_activeTarget] = newMark;
    }

    /// <summary>
    /// Queues only when the heartbeat option is on, and skips deleted bodies and ISubDivBody
    /// bodies; it takes the same lock as CheckHWBodyQueue so adding never overlaps picking a batch.
    /// </summary>
    internal void AddBodyToHW(IStrideBody body)
    {
        if (IncubatorOptions.EnableStrideHWHeartbeat)
        {
            lock (bodiesToHw) {
                if (!body.IsDeleted && !(body is ISubDivBody))
                {
                    bodiesToHw.Add(body);
                }
            }
        }
    }

    /// <summary>
    /// This and the next three paths are set once by StartStride and only read afterwards.
    /// </summary>
    public string IopPath
    {
        get
        {
            return iopPath;
        }
    }

    public string ConvertPath
    {
        get
        {
            return convertPath;
        }
    }

    public string HoopsPath
    {
        get
        {
            return hoopsPath;
        }
    }

    public string ParasolidPath
    {
        get
        {
            return parasolidPath;
        }
    }

    public virtual void
        ClearLastError()
    {
        // Empties the shared list, so a list obtained earlier from LastErrorFallbackBodies is
        // emptied too.
        lastFallbackBodies.Clear();
    }

    public virtual IList<OblaLio.Modeler.ISolidBody>
        LastErrorFallbackBodies
    {
        get
        {
            // Returns the field itself, not a copy, so callers see later additions and clears.
            return lastFallbackBodies;
        }
    }

    internal unsafe _iobuf* JournalFile
    { 
        get 
        {
            return journalFile;
        }
    }

    public static StrideModeler Instance
    {
        get 
        {
            // A call before StartStride or after StopStride is flagged but still returns null.
            if (m_modeler == null)
            {
                OblaLio.Debug.UnexpectedCase("failed to initialize modeler");
            }
            return m_modeler;
        }
    }

    public static unsafe void StopStride()
    {
        // Expects StartStride to have run, since it reads m_modeler directly. Thread.Interrupt
        // does not stop a running thread: it raises ThreadInterruptedException when the thread is,
        // or next enters, a wait, sleep or join.
        Thread existingHeartbeat = m_modeler.hwThread;
        if (existingHeartbeat != null)
            existingHeartbeat.Interrupt();
        existingHeartbeat = m_modeler.heartbeatThread;
        if (existingHeartbeat != null)
            existingHeartbeat.Interrupt();
        // The closing line is marshalled to ANSI in unmanaged memory because fputs takes a char
        // pointer.
        IntPtr endBuffer = Marshal.StringToHGlobalAnsi("Ending Stride at " + DateTime.Now.ToShortTimeString() + "\n");
        sbyte* endSbyte = (sbyte*)endBuffer.ToPointer();
        Module1.fputs(endSbyte, Instance.journalFile);
        // The file is closed after the last write, the handle is nulled before the instance is
        // cleared, and the buffer is freed only after fputs has used it.
        Module1.fclose(Instance.journalFile);
        Instance.journalFile = null;
        m_modeler = null;
        Marshal.FreeHGlobal((IntPtr)endSbyte);
    }

    public void ClearInterupts() {
        isInterupted = false;
    }

    public virtual IUndoMark CurrentUndoMark {
        get
        {
            // Throws KeyNotFoundException if the active target has no mark yet.
            return m_currentMarks[m_activeTarget];
        }
    }
    public virtual IList<IUndoMark> UndoMarks {
        get {
            throw new NotImplementedException("StrideModeler::UndoMarks::get" + " Not implemented for SubDivUndoable.");
        }
    }

    public virtual IUndoMark RootMark {
        get {
            throw new NotImplementedException("StrideModeler::RootMark::get" + " Not implemented for SubDivUndoable.");
        }
    }

    public virtual bool AnyChangesAfterRootMark {
        get {
            // Always false, whatever has been recorded.
            return false;
        }
    }

    public virtual IUndoMark CreateUndoMark() {
        // The new mark replaces the active target's current one; the previous mark is not kept in
        // this dictionary.
        StrideUndoMark mark = new StrideUndoMark(m_activeTarget);
        m_currentMarks[m_activeTarget] = mark; 
        return mark;
    }

    public virtual void GotoMark(IUndoMark mark) {
        // Moves the active stream to the mark's stored state; a mark that is not a StrideUndoMark
        // throws InvalidCastException at the cast.
        m_undoStreams[m_activeTarget].Goto(((StrideUndoMark)mark).State);
    }

    public virtual bool Recover() {
        // Returns the active stream to the state stored in the current mark and always returns
        // true; a reversed mark is flagged but still used.
        StrideUndoMark currentMark = m_currentMarks[m_activeTarget];
        StrideUndoStream stream = m_undoStreams[m_activeTarget];
        if (currentMark.IsReversed)
        {
            OblaLio.Debug.UnexpectedCase();
        }
        stream.Goto(currentMark.State);
        return true;
    }

    public virtual void DeleteMarkAndOlder(IUndoMark mark) {
        ((StrideUndoMark)mark).DeleteMarkAndOlder();
    }

    public virtual void DeleteAllMarks(int target, bool force) {
        StrideUndoStream stream = null;
        // Acts on the given target, not the active one, and leaves unknown targets alone. The
        // empty stream is stored before the old one is disposed, so the dictionary never holds a
        // disposed stream.
        if (m_undoStreams.TryGetValue(target, out stream))
        {
            m_undoStreams[target] = new StrideUndoStream(target);
            if (stream != null)
            {
                stream.Dispose();
            }
        }
    }

    public virtual int? CompareOrderOfMark(IUndoMark mark1, IUndoMark mark2) {
        // Marks of different targets compare as 0.
        if (mark1.Target != mark2.Target)
        {
            return 0;
        }
        else
        {
            // Result is mark2's state minus mark1's: for states 3 and 7 the answer is 4, positive
            // when mark2 has the higher state and 0 when they match.
            return (int) (((StrideUndoMark)mark2).State - ((StrideUndoMark)mark1).State);
        }
    }

    public virtual bool DoesContainUndoMark(IUndoMark mark) {
        return false;
    }

    public virtual ITransaction CreateTransaction() {
        // A fresh mark is opened only when the current one is not empty, so back-to-back calls
        // with nothing recorded reuse the same mark.
        if (!m_currentMarks[m_activeTarget].IsEmpty)
        {
            CreateUndoMark();
        }        
        return new StrideTransaction(m_activeTarget);
    }

    public virtual IDisposable Lock() {
        // Each call returns a new ModelerLock for the caller to dispose.
        return new ModelerLock();
    }

    public virtual int ActiveTarget {
        get {
            return m_activeTarget;
            
        }
        // A target seen for the first time gets a new stream and an initial mark; a known target
        // keeps its stream and current mark.
        set {
            m_activeTarget = value;
            if (!m_undoStreams.ContainsKey(value))
            {
                m_undoStreams[m_activeTarget] = new StrideUndoStream(m_activeTarget);
                var mark = new StrideUndoMark(m_activeTarget);
                m_currentMarks[m_activeTarget] =  mark;
            }
        }
    }

    public virtual void SignalAbort() {
        // Only sets the flag; work that polls IsAborted decides when to stop.
        isInterupted = true;
    }

    public virtual bool IsAborted() {
        return isInterupted;
    }

    public virtual IUndoMark RedoMark(IUndoMark fromMark) {
        return ((StrideUndoMark)fromMark).GetRedoMark();
    }

    /// <summary>
    /// Dispatches on the exact type argument, which must be IBody, IFace, IEdge or IVertex; any
    /// other type, even one deriving from these, returns null.
    /// </summary>
    public virtual TTopology GetTopology<TTopology>(int key, ModelerImplementation modeler)
    where TTopology : class, ITopology {
        if (modeler != ModelerImplementation.Stride)
        {
            OblaLio.Debug.UnexpectedCase();
        }
        Type type1 = typeof(TTopology);
        if (type1 == typeof(IBody))
        {
            // The double cast through object lets the compiler accept the conversion to the
            // generic type; it throws at run time if the result is not a TTopology.
            return (TTopology)(object) InternalBody.GetWrapper(key);
        }
        if (type1 == typeof(IFace))
        {
            return (TTopology)(object) StrideFace.Resolve(key);
        }
        if (type1 == typeof(IEdge))
        {
            return (TTopology)(object) StrideEdge.Resolve(key);
        }
        if (type1 == typeof(IVertex))
        {
            return (TTopology)(object) StrideVertex.Resolve(key);
        }
        return default(TTopology);
    }

    public virtual TTopology GetByKey<TTopology>(int key, ModelerImplementation modeler)
    where TTopology : class, ITopology {
        if (modeler != ModelerImplementation.Stride)
        {
            OblaLio.Debug.UnexpectedCase();
        }
        // Forwards to GetTopology, which repeats the modeler check, so a non-Stride value is
        // flagged twice.
        return GetTopology<TTopology>(key, modeler);
    }

    /// <summary>
    /// Creates the single modeler with the translator and kernel folders, opens the journal at
    /// logFile with its opening line, and starts the heartbeat thread when that option is on.
    /// </summary>
    public static unsafe void StartStride(string logFile, string iopPath, string convertPath, string hoopsPath, string parasolidPath)
    {
        // All fields are filled before the instance is published in m_modeler.
        StrideModeler modeler = new StrideModeler();
        modeler.iopPath = iopPath;
        modeler.convertPath = convertPath;
        modeler.hoopsPath = hoopsPath;
        modeler.parasolidPath = parasolidPath;
        modeler.m_currentMarks = new Dictionary<int, StrideUndoMark>();
        modeler.m_undoStreams = new Dictionary<int, StrideUndoStream>();
        modeler.bodiesToHw = new WeakList<IStrideBody>();
        modeler.lastFallbackBodies = new List<OblaLio.Modeler.ISolidBody>();
        // The file name, mode and opening line are marshalled to ANSI for fopen and fputs and
        // freed right after; mode "w" truncates an existing journal.
        IntPtr fileBuffer = Marshal.StringToHGlobalAnsi(logFile);
        IntPtr modeBuffer = Marshal.StringToHGlobalAnsi("w");
        IntPtr startBuffer = Marshal.StringToHGlobalAnsi("Starting Stride at " + DateTime.Now.ToShortTimeString() + "\n");
        modeler.journalFile = Module1.fopen((sbyte*)fileBuffer.ToPointer(), (sbyte*)modeBuffer.ToPointer());
        // When fopen fails the opening line is skipped and journalFile stays null.
        if (modeler.journalFile != null)
        {
            Module1.fputs((sbyte*)startBuffer.ToPointer(), modeler.journalFile);
        }
        Marshal.FreeHGlobal(startBuffer);
        Marshal.FreeHGlobal(modeBuffer);
        Marshal.FreeHGlobal(fileBuffer);
        // Published before the heartbeat thread starts, so that thread can reach the instance.
        m_modeler = modeler;
        if (IncubatorOptions.EnableStrideHWHeartbeat)
        {
            modeler.heartbeatThread = new Thread(new BackgroundHeavyweightHeartbeat().Start);
            modeler.heartbeatThread.IsBackground = true;
            modeler.heartbeatThread.Start();
        }
    }

    /// <summary>
    /// The partition of the Stride body that holds the object: undoable when the body records its
    /// changes, otherwise not undoable.
    /// </summary>
    public virtual Partition GetPartition(ITopology modelerObject)
    {
        // Takes either a body wrapper itself or a topology whose Body is one; modelerObject must
        // not be null, because the fallback reads its Body.
        StrideBodyWrapper body = (modelerObject as StrideBodyWrapper) ?? (modelerObject.Body as StrideBodyWrapper);
        if (body != null && body.Undoable())
            return Partition.Undoable;
        return Partition.NotUndoable;
    }

    /// <summary>
    /// Builds a heavyweight body from a triangle mesh in the Stride kernel.
    /// </summary>
    public virtual OblaLio.Modeler.ISolidBody ConvertMeshBodyToHeavy(Point3D[] vertices, int[] faceData, double scaleFactor)
    {
        throw new NotSupportedException("The Stride kernel is not available to convert a mesh body.");
    }

    /// <summary>
    /// Stores the hybrid body's inner bodies as one lightweight Stride body.
    /// </summary>
    public virtual IStrideBody ConvertHybridBodyToLightweight(IHybridBody hybridBody)
    {
        throw new NotSupportedException("The Stride kernel is not available to convert a hybrid body.");
    }

    /// <summary>
    /// Explicit interface member that forwards to the public method and returns its IStrideBody
    /// result as an ISolidBody.
    /// </summary>
    OblaLio.Modeler.ISolidBody IStrideModeler.ConvertHybridBodyToLightweight(IHybridBody hybridBody)
    {
        return ConvertHybridBodyToLightweight(hybridBody);
    }

    /// <summary>
    /// Stand-in for the kernel's heavyweight (HW) store, which holds the bodies by blob key. The
    /// kernel is not here: a lookup raises NotSupportedException.
    /// </summary>
    internal static class StrideHW
    {
        internal static class Bodies
        {
            internal static object Item(int key)
            {
                throw new NotSupportedException("The Stride kernel is not available to look up a body.");
            }
        }
    }
}

/// <summary>
/// Reports no wires: each getter builds a new empty list, so callers may change what they get
/// without affecting later calls, and the count is 0.
/// </summary>
internal class EmptyWireRendering : IWireRendering
{
    public EmptyWireRendering()
    {
    }

    public virtual ICollection<KeyValuePair<KeyValuePair<Point3D[], OblaLio.Geometry.ITrimmedCurve>, OblaLio.Modeler.Visibility>> WireRenderingAndVisibility
    {
        get
        {
            return new List<KeyValuePair<KeyValuePair<Point3D[], OblaLio.Geometry.ITrimmedCurve>, OblaLio.Modeler.Visibility>>();
        }
    }

    public virtual ICollection<KeyValuePair<Point3D[], OblaLio.Geometry.ITrimmedCurve>> WireRendering
    {
        get
        {
            return new List<KeyValuePair<Point3D[], OblaLio.Geometry.ITrimmedCurve>>();
        }
    }

    public virtual int WireRenderingCount
    {
        get
        {
            return 0;
        }
    }

    public virtual ICollection<OblaLio.Modeler.ExtendedWireRendering> ExtendedWireRenderings
    {
        get
        {
            return new List<ExtendedWireRendering>();
        }
    }
}

/// <summary>
/// Holds tessellation data passed to the constructor; the counts are stored as given, not computed
/// from vertices or facetStrips.
/// </summary>
internal class StrideFaceRendering : IFaceRendering
{
    private int facetCount;
    private int vertexCount;
    private ParamUV uvFactor;
    private IDictionary<IEdge, IEdgeRendering> edgeRenderings;
    private IList<FacetVertex> vertices;
    private ICollection<IFacetStrip> facetStrips;


    public StrideFaceRendering(int facetCount, int vertexCount, OblaLio.Geometry.ParamUV uvFactor, IList<FacetVertex> vertices, ICollection<IFacetStrip> facetStrips)
    {
        this.facetCount = facetCount;
        this.vertexCount = vertexCount;
        this.uvFactor = uvFactor;
        this.vertices = vertices;
        this.facetStrips = facetStrips;
    }

    public virtual IDictionary<IEdge, IEdgeRendering> EdgeRendering
    {
        get
        {
            // Returns null, not an empty dictionary, so callers must check before use.
            return null;
        }
    }

    public virtual int FacetCount
    {
        get
        {
            return facetCount;
        }
    }

    public virtual int VertexCount
    {
        get
        {
            return vertexCount;
        }
    }

    public virtual OblaLio.Geometry.ParamUV UVFactor
    {
        get
        {
            return uvFactor;
        }
    }

    public virtual IList<FacetVertex> Vertices
    {
        get
        {
            return vertices;
        }
    }

    public virtual ICollection<IFacetStrip> FacetStrips
    {
        get
        {
            return facetStrips;
        }
    }
}

/// <summary>
/// Maps each face to its rendering, filled one face at a time by AddFaceRendering.
/// </summary>
internal class StrideBodyRendering : IBodyRendering
{
    private IDictionary<IFace, IFaceRendering> faceRenderings;

    public StrideBodyRendering()
    {
        faceRenderings = new Dictionary<IFace, IFaceRendering>();
    }

    public virtual IDictionary<IFace, IFaceRendering> FaceRendering
    {
        get
        {
            return faceRenderings;
        }
    }

    public void AddFaceRendering(StrideFace face, StrideFaceRendering faceRendering)
    {
        // Each face may be added once; a second rendering for the same face is flagged and
        // dropped, keeping the first.
        if (faceRenderings.ContainsKey(face))
        {
            OblaLio.Debug.UnexpectedCase("duplicate stride face found, 1-to-1 refacet not achieved");
        }
        else
        {
            faceRenderings.Add(face, faceRendering);
        }
    }
}

// header renderBody resource
public partial class PRCTessellationComparer : IEqualityComparer<TessellationInfo>
{
    public virtual int GetHashCode(TessellationInfo x)
    {
        // The hash uses quality alone, as Equals does, so equal settings share a hash: two
        // settings with quality 5 both hash to 5, whatever their other fields.
        return x.TessellationQuality;
    }

    /// <summary>
    /// Two settings give the same PRC facets when their quality is the same.
    /// </summary>
    public virtual bool Equals(TessellationInfo x, TessellationInfo y)
    {
        return x.TessellationQuality == y.TessellationQuality;
    }
}

internal class SingleTriangleFacetStrip : IFacetStrip
{
    private int first;
    private int second;
    private int third;

    public SingleTriangleFacetStrip(int first, int second, int third)
    {
        this.first = first;
        this.second = second;
        this.third = third;
    }

    /// <summary>
    /// Front keeps the given order and any other type reverses it, which flips the winding: indices
    /// 4, 7, 9 give 4, 7, 9 for Front and 9, 7, 4 otherwise.
    /// </summary>
    public virtual ICollection<int> GetStrip(FacetStripType type)
    {
        List<int> result = new List<int>();
        if (type == FacetStripType.Front)
        {
            result.Add(first);
            result.Add(second);
            result.Add(third);
        }
        else
        {
            result.Add(third);
            result.Add(second);
            result.Add(first);
        }
        return result;
    }

    public virtual ICollection<Facet> GetFacets(FacetStripType type)
    {
        // Same ordering rule as GetStrip, returned as a single Facet.
        List<Facet> result = new List<Facet>();
        if (type == FacetStripType.Front)
        {
            Facet facet = new Facet(first, second, third);
            result.Add(facet);
        }
        else
        {
            Facet facet = new Facet(third, second, first);
            result.Add(facet);
        }
        return result;
    }
}

//header port
internal class PortUtils
{
}

//header tracker
internal class ForeignGeometryTracker : IFullTracker
{
    /// <summary>
    /// The outer tracker decides which events are wanted: each Track property asks it through the
    /// matching interface and answers false when it lacks that interface.
    /// </summary>
    StrideBodyWrapper _outerBody;
    OblaLio.Modeler.ITracker _outerTracker;
    /// <summary>
    /// Created by Start, so Start must run before OnChangeFace, OnChangeEdge or Cancel.
    /// </summary>
    List<TrackerEvent> _events;

    /// <summary>
    /// One recorded event: its kind plus two topology lists whose meaning depends on the kind.
    /// </summary>
    private class TrackerEvent
    {
        public TrackerEventType type;
        public IList<ITopology> firstArg;
        public IList<ITopology> secondArg;
    }

    /// <summary>
    /// Appends in call order, so events keep the order in which they arrived.
    /// </summary>
    private void AddEvent(TrackerEventType type, List<ITopology> firstArg, List<ITopology> secondArg)
    {
        TrackerEvent evt = new TrackerEvent();
        evt.type = type;
        evt.firstArg = firstArg;
        evt.secondArg = secondArg;
        _events.Add(evt);
    }

    /// <summary>
    /// Values are explicit, so each kind keeps its number if the list is reordered.
    /// </summary>
    enum TrackerEventType
    {
        ChangeEdge = 0,
        ChangeFace = 1,
        CreateEdge = 2,
        CreateFace = 3,
        DeleteEdge = 4,
        DeleteFace = 5,
        MergeEdge = 6,
        MergeFace = 7,
        SplitEdge = 8,
        SplitFace = 9,
    }

    /// <summary>
    /// Stores both references; the event list is left for Start to create.
    /// </summary>
    public ForeignGeometryTracker(StrideBodyWrapper outerBody, OblaLio.Modeler.ITracker outerTracker)
    {
        _outerBody = outerBody;
        _outerTracker = outerTracker;
    }

    public virtual bool WantRawEvents
    {
        get
        {
            // Passes the outer tracker's answer through unchanged.
            return _outerTracker.WantRawEvents;
        }
    }

    public virtual void Start(IModeler modeler)
    {
        // A new list each run discards events kept from any earlier run.
        _events = new List<TrackerEvent>();
    }

    /// <summary>
    /// Does nothing, so recorded events survive Stop.
    /// </summary>
    public virtual void Stop(IModeler modeler)
    {
    }

    public virtual void Cancel()
    {
        // Drops all recorded events; the list stays usable for new ones.
        _events.Clear();
    }

    #region IChangeFaceTracker Members

    public virtual bool TrackChangeFace
    {
        get
        {
            // Same pattern as every Track property here: ask the outer tracker if it implements
            // the interface, else false.
            IChangeFaceTracker changeFaceTracker = _outerTracker as IChangeFaceTracker;
            if (changeFaceTracker != null)
                return changeFaceTracker.TrackChangeFace;
            return (false);
        }
    }

    public virtual void OnChangeFace(IFace face)
    {
        IChangeFaceTracker changeFaceTracker = _outerTracker as IChangeFaceTracker;
        // Records an event only when the outer tracker wants change-face events; the face is the
        // first argument and the second list stays empty.
        if (changeFaceTracker != null &&  changeFaceTracker.TrackChangeFace)
        {
            List<ITopology> firstArg = new List<ITopology>();
            List<ITopology> secondArg = new List<ITopology>();
            firstArg.Add(face);
            AddEvent(TrackerEventType.ChangeFace, firstArg, secondArg);
        }
    }

    #endregion IChangeFaceTracker Members

    #region ICreateFaceTracker Members

    public virtual bool TrackCreateFace
    {
        get
        {
            // False when the outer tracker does not implement ICreateFaceTracker.
            ICreateFaceTracker createFaceTracker = _outerTracker as ICreateFaceTracker;
            if (createFaceTracker != null)
                return createFaceTracker.TrackCreateFace;
            return (false);
        }
    }

    public virtual void OnCreateFace(IFace face)
    {
        throw new NotImplementedException();
    }

    #endregion ICreateFaceTracker Members

    #region IDeleteFaceTracker Members

    public virtual bool TrackDeleteFace
    {
        get
        {
            // False when the outer tracker does not implement IDeleteFaceTracker.
            IDeleteFaceTracker deleteFaceTracker = _outerTracker as IDeleteFaceTracker;
            if (deleteFaceTracker != null)
                return deleteFaceTracker.TrackDeleteFace;
            return (false);
        }
    }

    public virtual void OnDeleteFace(IFace face)
    {
        throw new NotImplementedException();
    }

    #endregion IDeleteFaceTracker Members

    #region ISplitFaceTracker Members

    public virtual bool TrackSplitFace
    {
        get
        {
            // False when the outer tracker does not implement ISplitFaceTracker.
            ISplitFaceTracker splitFaceTracker = _outerTracker as ISplitFaceTracker;
            if (splitFaceTracker != null)
                return splitFaceTracker.TrackSplitFace;
            return (false);
        }
    }

    public virtual void OnSplitFace(IFace original, ICollection<IFace> fragments)
    {
        throw new NotImplementedException();
    }

    #endregion ISplitFaceTracker Members

    #region IMergeFaceTracker Members

    public virtual bool TrackMergeFace
    {
        get
        {
            // False when the outer tracker does not implement IMergeFaceTracker.
            IMergeFaceTracker mergeFaceTracker = _outerTracker as IMergeFaceTracker;
            if (mergeFaceTracker != null)
                return mergeFaceTracker.TrackMergeFace;
            return (false);
        }
    }

    public virtual void OnMergeFace(ICollection<IFace> consumed, IFace result)
    {
        throw new NotImplementedException();
    }

    #endregion IMergeFaceTracker Members

    #region ICopyFaceTracker Members

    public virtual bool TrackCopyFace
    {
        get
        {
            // False when the outer tracker does not implement ICopyFaceTracker.
            ICopyFaceTracker copyFaceTracker = _outerTracker as ICopyFaceTracker;
            if (copyFaceTracker != null)
                return copyFaceTracker.TrackCopyFace;
            return (false);
        }
    }

    public virtual void OnCopyFace(IFace oldFace, IFace newFace)
    {
        throw new NotImplementedException();
    }

    #endregion ICopyFaceTracker Members

    #region IChangeEdgeTracker Members

    public virtual bool TrackChangeEdge
    {
        get
        {
            IChangeEdgeTracker changeEdgeTracker = _outerTracker as IChangeEdgeTracker;
            if (changeEdgeTracker != null)
                return changeEdgeTracker.TrackChangeEdge;
            return (false);
        }
    }

    public virtual void OnChangeEdge(IEdge edge)
    {
        IChangeEdgeTracker changeEdgeTracker = _outerTracker as IChangeEdgeTracker;
        // Same rule as OnChangeFace: recorded only when the outer tracker wants it, with the edge
        // as the sole first argument and an empty second list.
        if (changeEdgeTracker != null && changeEdgeTracker.TrackChangeEdge)
        {
            List<ITopology> firstArg = new List<ITopology>();
            List<ITopology> secondArg = new List<ITopology>();
            firstArg.Add(edge);
            AddEvent(TrackerEventType.ChangeEdge, firstArg, secondArg);
        }
    }

    #endregion IChangeEdgeTracker Members

    #region ICreateEdgeTracker Members

    public virtual bool TrackCreateEdge
    {
        get
        {
            // False when the outer tracker does not implement ICreateEdgeTracker.
            ICreateEdgeTracker createEdgeTracker = _outerTracker as ICreateEdgeTracker;
            if (createEdgeTracker != null)
                return createEdgeTracker.TrackCreateEdge;
            return (false);
        }
    }

    public virtual void OnCreateEdge(IEdge edge)
    {
        throw new NotImplementedException();
    }

    #endregion ICreateEdgeTracker Members

    #region IDeleteEdgeTracker Members

    public virtual bool TrackDeleteEdge
    {
        get
        {
            // False when the outer tracker does not implement IDeleteEdgeTracker.
            IDeleteEdgeTracker deleteEdgeTracker = _outerTracker as IDeleteEdgeTracker;
            if (deleteEdgeTracker != null)
                return deleteEdgeTracker.TrackDeleteEdge;
            return (false);
        }
    }

    public virtual void OnDeleteEdge(IEdge edge)
    {
        throw new NotImplementedException();
    }

    #endregion IDeleteEdgeTracker Members

    #region ISplitEdgeTracker Members

    public virtual bool TrackSplitEdge
    {
        get
        {
            // False when the outer tracker does not implement ISplitEdgeTracker.
            ISplitEdgeTracker splitEdgeTracker = _outerTracker as ISplitEdgeTracker;
            if (splitEdgeTracker != null)
                return splitEdgeTracker.TrackSplitEdge;
            return (false);
        }
    }

    public virtual void OnSplitEdge(IEdge original, ICollection<IEdge> fragments)
    {
        throw new NotImplementedException();
    }

    #endregion ISplitEdgeTracker Members

    #region IMergeEdgeTracker Members

    public virtual bool TrackMergeEdge
    {
        get
        {
            // False when the outer tracker does not implement IMergeEdgeTracker.
            IMergeEdgeTracker mergeEdgeTracker = _outerTracker as IMergeEdgeTracker;
            if (mergeEdgeTracker != null)
                return mergeEdgeTracker.TrackMergeEdge;
            return (false);
        }
    }

    public virtual void OnMergeEdge(ICollection<IEdge> consumed, IEdge result)
    {
        throw new NotImplementedException();
    }

    #endregion IMergeEdgeTracker Members

    #region ICopyEdgeTracker Members

    public virtual bool TrackCopyEdge
    {
        get
        {
            // False when the outer tracker does not implement ICopyEdgeTracker.
            ICopyEdgeTracker copyEdgeTracker = _outerTracker as ICopyEdgeTracker;
            if (copyEdgeTracker != null)
                return copyEdgeTracker.TrackCopyEdge;
            return (false);
        }
    }

    public virtual void OnCopyEdge(IEdge oldEdge, IEdge newEdge)
    {
        throw new NotImplementedException();
    }

    #endregion ICopyEdgeTracker Members

    #region ICreateBodyTracker Members

    public virtual bool TrackCreateBody
    {
        get
        {
            // False when the outer tracker does not implement ICreateBodyTracker.
            ICreateBodyTracker createBodyTracker = _outerTracker as ICreateBodyTracker;
            if (createBodyTracker != null)
                return createBodyTracker.TrackCreateBody;
            return (false);
        }
    }

    public virtual void OnCreateBody(IBody body)
    {
        throw new NotImplementedException();
    }

    #endregion ICreateBodyTracker Members
}
