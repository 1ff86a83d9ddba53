/*
 * Supports a native Stride modelling layer with several separate helpers. A process-wide reentrant
 * lock counts entries per thread, so callers pair each Enter with an Exit on the same thread. Two
 * classes act as background thread bodies: one polls the StrideModeler singleton's heavyweight
 * body queue every 100 ms until cancelled, and the other runs one attribute population pass and
 * exposes its outcome as flags. TranslationReportBuilder collects counts and error text during a
 * translation, item by item through StartItem, the error calls and CompleteItem, then writes
 * everything to a text file in PublishReport. The file also holds a per-face rendering map and
 * exception types for module loading failures.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Security;
using System.IO;
using OblaLio;
using OblaLio.Modeler;
using Stride;
using Occurrence = Stride.Occurrence;
using String = System.String;

/// <summary>
/// One monitor object is shared by all threads, while a ThreadStatic count records how many times
/// the current thread has entered. Monitor is reentrant, so a thread may enter repeatedly and must
/// exit once per successful Enter; the per-thread count lets Exit and IsLocked answer for the
/// calling thread only.
/// </summary>
static class Lock
{
    /// <summary>
    /// Object used as the lock
    /// </summary>
    static object m_object = new object();

    /// <summary>
    /// Counts the number of times we have "locked" this specific thread
    /// </summary>
    [ThreadStatic]
    static int m_count = 0;

    /// <summary>
    /// Locks the thread
    /// </summary>
    /// <devdoc>
    /// Attempts to acquire the lock within the given time
    /// </devdoc>
    /// <exception cref="LockTimeoutException"></exception>
    public static void Enter(TimeSpan timeSpan)
    {
        // The Start and Done calls bracket only the attempt to acquire, and the finally makes Done
        // run even when the timeout exception is thrown.
        DisposableLock.StartTryingToAcquireLock();
        try
        {
            // The count rises only when TryEnter actually took the monitor; on timeout nothing is
            // held and the count is unchanged, so a later Exit on this thread will not release a
            // monitor it does not own.
            if (Monitor.TryEnter(m_object, timeSpan))
                m_count++;
            else
                throw new LockTimeoutException("LockStride", timeSpan);
        }
        finally
        {
            DisposableLock.DoneTryingToAcquireLock();
        }
    }

    /// <summary>
    /// Locks the thread
    /// </summary>
    /// <devdoc>
    /// Waits until the lock is acquired
    /// </devdoc>
    public static void Enter()
    {
        DisposableLock.StartTryingToAcquireLock();
        try
        {
            // Blocks without limit, so unlike the timed overload this path never throws a timeout.
            Monitor.Enter(m_object);
        }
        finally
        {
            DisposableLock.DoneTryingToAcquireLock();
        }

        // Incremented after the finally, so the count changes only once Monitor.Enter has
        // returned; if it throws, the count stays as it was.
        m_count++;
    }

    /// <summary>
    /// Unlocks the thread
    /// </summary>
    public static void Exit()
    {
        // Only unlock if we have been locked by the current thread
        if (m_count > 0)
        {
            // Because of the per-thread guard, Exit on a thread that never entered, or has already
            // exited as often as it entered, does nothing instead of letting Monitor.Exit throw
            // SynchronizationLockException. Example: Enter, Enter, Exit, Exit, Exit moves the
            // count 1, 2, 1, 0 and the third Exit is skipped.
            m_count--;
            Monitor.Exit(m_object);
        }
    }

    /// <summary>
    /// Checks to see if Modeler is locked
    /// </summary>
    /// <returns>True if Modeler is locked on current thread, otherwise false</returns>
    public static bool IsLocked
    {
        // Reflects only the calling thread: while another thread holds the monitor, this still
        // returns false here.
        get { return m_count > 0; }
    }
}

/// <summary>
/// Disposable scope for the modeler; currently holds no lock.
/// </summary>
class ModelerLock : IDisposable
{
    public ModelerLock()
    { }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
    }

    /// <summary>
    /// The public Dispose forwards to the virtual overload with true so subclasses can release
    /// their resources there, then SuppressFinalize tells the GC that this instance needs no
    /// finalizer run.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Provides a continuous thread for heavyweight creation in the background
/// </summary>

class BackgroundHeavyweightHeartbeat
{
    int delay;
    /// <summary>
    /// Loop flag: Cancle clears it and Start tests it before each sleep.
    /// </summary>
    bool persist;

    /// <summary>
    /// Constructor.  Sets up the polling delay
    /// </summary>
    public BackgroundHeavyweightHeartbeat()
    {
        delay = 100; //this value is in milliseconds - lower = more incremental
        persist = true;
    }

    /// <summary>
    /// Begins the thread
    /// </summary>
    public void Start()
    {
        // Blocks the calling thread until the flag is cleared, the thread is interrupted, or it is
        // aborted; control returns to the caller only then.
        try
        {
            while (persist)
            {
                // The sleep comes before the check, so the first CheckHWBodyQueue call happens one
                // delay (100 ms) after Start. After Cancle, the loop ends once the current sleep
                // and check finish.
                Thread.Sleep(delay);
                StrideModeler.Instance.CheckHWBodyQueue();
            }
        }
        catch (ThreadInterruptedException)
        {
            // Thread.Interrupt on this thread surfaces here, typically from the Sleep, and ends
            // the loop so Start returns normally.
            persist = false;
            Debug.WriteLine("BackgroundHeavyweightHeartbeat thread " + Thread.CurrentThread.ManagedThreadId + " interrupted.");
        }
        catch (ThreadAbortException)
        {
            persist = false;
            // ResetAbort cancels the pending abort, so the exception is not rethrown at the end of
            // this catch and the thread leaves Start normally.
            Thread.ResetAbort();
        }
    }

    /// <summary>
    /// Cancles a running heavyweight thread
    /// </summary>
    public void Cancle()
    {
        persist = false;
    }
}

/// <summary>
/// Wraps one PopulatePSAttributes call over a list of bodies so it can run as a thread body,
/// recording the outcome in two flags that the owner reads through Succeeded and Completed.
/// </summary>
class BackgroundHeavyweightHelper
{
    bool success;
    bool completed;
    List<IStrideBody> _strideBodies;

    public BackgroundHeavyweightHelper(List<IStrideBody> strideBodies)
    {
        success = false;
        completed = false;
        _strideBodies = strideBodies;
    }

    public void Execute()
    {
        try
        {
            success = StrideUtils.PopulatePSAttributes(_strideBodies);
            // Set only when the call returns, so after an interrupt or abort completed stays
            // false. Completed thus separates "ran and returned" from "stopped early", which
            // success alone cannot do. Other exception types are not caught; they escape Execute
            // and leave both flags false.
            completed = true;
        }
        catch (ThreadInterruptedException)
        {
            success = false;
            Debug.WriteLine("BackgroundHeavyweightHelper thread " + Thread.CurrentThread.ManagedThreadId + " interrupted.");
        }
        catch (ThreadAbortException)
        {
            success = false;
            Thread.ResetAbort();
        }
    }

    public bool Succeeded()
    {
        return success;
    }

    public bool Completed()
    {
        return completed;
    }
}

///<summary>
///  Helper class for translating data without the OblaLio translator
///</summary>
class TranslationReportBuilder
{
    /// <summary>
    /// One per error entry written into errorMessages; PublishReport uses it to choose between
    /// listing the entries and printing the no-errors text.
    /// </summary>
    int errorCount;
    int solidCount;
    int sheetCount;
    int planeCount;
    int pointSetCount;
    int axisCount;
    int coordCount;
    int curveCount;

    string errorMessages; //multi-line error message
    /// <summary>
    /// Source path printed in the report header; it is set only by the constructor.
    /// </summary>
    string transPath;

    //item error counters
    int faceFacetErrors;
    /// <summary>
    /// The three per-item counters are reset by StartItem, raised by AddFaceError and AddEdgeError,
    /// and turned into report entries by CompleteItem.
    /// </summary>
    int edgeFacetErrors;
    int shortEdgeErrors;

    public TranslationReportBuilder(string path)
    {
        errorCount = 0;
        solidCount = 0;
        sheetCount = 0;
        planeCount = 0;
        pointSetCount = 0;
        axisCount = 0;
        coordCount = 0;
        curveCount = 0;
        errorMessages = "";
        transPath = path;
    }

    /// <summary>
    /// The Add* counters are plain totals printed by PublishReport and do not affect errorCount.
    /// </summary>
    public void AddSolid()
    {
        solidCount++;
    }

    public void AddSheet()
    {
        sheetCount++;
    }

    public void AddPlane()
    {
        planeCount++;
    }

    public void AddPointSet()
    {
        pointSetCount++;
    }

    public void AddAxis()
    {
        axisCount++;
    }

    public void AddCoord()
    {
        coordCount++;
    }

    public void AddCurve()
    {
        curveCount++;
    }

    unsafe public void AddEmptyPartError(Occurrence * occ, IStructureNode parent)
    {
        errorCount++;

        errorMessages = errorMessages + "Entity: " + new string(StrideNative.GetOccurrenceName(occ)) + "\n";
        errorMessages = errorMessages + "Path: " + "\n";

        string path = "";
        // Walks up from parent, prepending each name so the outermost ancestor is listed first,
        // each indented five spaces. The first Exchange node stops the walk and is not listed; a
        // null parent gives an empty path. Example: parent C under B under an Exchange node gives
        // "     B\n     C\n".
        if (parent != null)
        {
            while (parent.Type != StructureNodeType.Exchange)
            {
                path = "     " + parent.Name + "\n" + path;
                parent = parent.Parent;
                if (parent == null)
                    break;
            }
        }

        errorMessages = errorMessages + path;
        errorMessages = errorMessages + "Error: " + "Empty or missing data" + "\n";
        errorMessages = errorMessages + "\n";
    }

    unsafe public void AddEmptyPartError(Occurrence * occ, IStrideNode parent)
    {
        errorCount++;

        errorMessages = errorMessages + "Entity: " + new string(StrideNative.GetOccurrenceName(occ)) + "\n";
        errorMessages = errorMessages + "Path: " + "\n";

        string path = "";
        if (parent != null)
        {
            // The entry format matches the overload above, but this walk follows the IStrideNode
            // tree and stops at a Solution node instead.
            while (parent.Type != StrideNodeType.Solution)
            {
                path = "     " + parent.Name + "\n" + path;
                parent = parent.Parent;
                if (parent == null)
                    break;
            }
        }

        errorMessages = errorMessages + path;
        errorMessages = errorMessages + "Error: " + "Empty or missing data" + "\n";
        errorMessages = errorMessages + "\n";
    }

    public void StartItem()
    {
        // Must be called before the face and edge errors of each item. CompleteItem does not clear
        // these counters, so without this call one item's counts carry into the next.
        faceFacetErrors = 0;
        edgeFacetErrors = 0;
        shortEdgeErrors = 0;
    }

    unsafe public void AddItemError(ItemOccurrence * occ, IStrideNode parent, ErrorAttribute * error)
    {
        errorCount++;

        string errorDescription;
        // The error code picks the text of the Error line. Code 3 and any unlisted code also raise
        // Debug.UnexpectedCase but still write an entry, so each call adds exactly one entry and
        // one to errorCount.
        switch (StrideNative.GetErrorType(error))
        {
            case 1u:
                errorDescription = "Item empty or degenerate";
                break;
            case 2u:
                errorDescription = "Item IsSolid flag changed on import";
                break;
            case 3u:
                Debug.UnexpectedCase("Severe faceting issue");
                errorDescription = "Item faceting failed";
                break;
            case 4u:
                errorDescription = "Item faceting error(s)";
                break;
            case 8u:
                errorDescription = "Empty or missing data";
                break;
            default:
                Debug.UnexpectedCase("unknown stride error");
                errorDescription = "Unknown error";
                break;
        }

        // The item occurrence pointer is cast to Occurrence* so the same name lookup as the
        // empty-part entries can be used.
        errorMessages = errorMessages + "Entity: " + new string(StrideNative.GetOccurrenceName((Occurrence*) occ)) + "\n";
        errorMessages = errorMessages + "Path: " + "\n";

        string path = "";
        if (parent != null)
        {
            while (parent.Type != StrideNodeType.Solution)
            {
                path = "     " + parent.Name + "\n" + path;
                parent = parent.Parent;
                if (parent == null)
                    break;
            }
        }

        errorMessages = errorMessages + path;
        errorMessages = errorMessages + "Error: " + errorDescription + "\n";
        errorMessages = errorMessages + "\n";
    }

    unsafe public void AddBlobError(ErrorAttribute * error)
    {
        // Only raises Debug.UnexpectedCase: no counter changes and nothing is written to the
        // report.
        Debug.UnexpectedCase("unknown stride error on blob");
    }

    unsafe public void AddFaceError(Stride.Face * face, ErrorAttribute * error)
    {
        switch (StrideNative.GetErrorType(error))
        {
            //facet error
            //there is only one corresponding faceting error attribute per face, and no
            //way to know how many actual facets have been affected
            //so all we do is add this to the footer list of item errors
            case 5u:
                // Counts faces, not facets: each call with this code adds one.
                faceFacetErrors++;
                break;
            //non-continuity error
            //count edges
            case 6u:
                //loop through edges and increment
                Loop* loop = StrideNative.GetLoop(face, 0u);
                // For this code, every coedge in every loop of the face, starting from loop index
                // 0, adds one edge error. Example: an outer loop of 4 coedges plus one inner loop
                // of 3 adds 7. A face with no loop at index 0 adds nothing.
                if (loop != null)
                {
                    do
                    {
                        Coedge* coedge = StrideNative.GetFirstCoedge(loop);
                        if (coedge != null)
                        {
                            do
                            {
                                edgeFacetErrors++;
                                coedge = StrideNative.GetNextCoedge(coedge);
                            }
                            while (coedge != null);
                        }
                        loop = StrideNative.GetNextLoop(loop);
                    }
                    while (loop != null);
                }
                break;
            default:
                Debug.UnexpectedCase("unknown stride error on face");
                break;
        }
    }

    unsafe public void AddEdgeError(ErrorAttribute * error)
    {
        switch (StrideNative.GetErrorType(error))
        {
            //facet error
            //there is only one corresponding faceting error attribute per edge, and no
            //way to know how many actual facets have been affected
            //so all we do is add this to the footer list of item errors
            case 6u:
                // Adds one per call to the same counter that AddFaceError fills per coedge, so
                // CompleteItem reports their sum. Neither method touches errorCount; only
                // CompleteItem does.
                edgeFacetErrors++;
                break;
            //empty and degenerate edge error
            //shortEdgeErrors counted at generation and handled here - otherwise may show in geometry checker
            case 7u:
                shortEdgeErrors++;
                break;
            default:
                Debug.UnexpectedCase("unknown stride error on edge");
                break;
        }
    }

    unsafe public void CompleteItem(ItemOccurrence * occ, IStrideNode parent)
    {
        // Each non-zero counter becomes one entry and one errorCount increment, with the count
        // shown in its Error line; zero counters write nothing. Example: 3 face errors, 0 edge
        // errors and 2 short edges add two entries, "Faceting error(s) on 3 faces" and "2
        // short/degenerate edge(s) detected", and errorCount rises by 2.
        if (faceFacetErrors > 0)
        {
            errorCount++;

            errorMessages = errorMessages + "Entity: " + new string(StrideNative.GetOccurrenceName((Occurrence*)occ)) + "\n";
            errorMessages = errorMessages + "Path: " + "\n";

            string path = "";
            // A local node is walked so that parent still points at the start for the next two
            // blocks, which build the same path again.
            IStrideNode node = parent;
            if (node != null)
            {
                while (node.Type != StrideNodeType.Solution)
                {
                    path = "     " + node.Name + "\n" + path;
                    node = node.Parent;
                    if (node == null)
                        break;
                }
            }

            errorMessages = errorMessages + path;
            errorMessages = errorMessages + "Error: " + String.Format("Faceting error(s) on {0} faces", faceFacetErrors) + "\n";
            errorMessages = errorMessages + "\n";
        }

        if (edgeFacetErrors > 0)
        {
            errorCount++;

            errorMessages = errorMessages + "Entity: " + new string(StrideNative.GetOccurrenceName((Occurrence*)occ)) + "\n";
            errorMessages = errorMessages + "Path: " + "\n";

            string path = "";
            IStrideNode node = parent;
            if (node != null)
            {
                while (node.Type != StrideNodeType.Solution)
                {
                    path = "     " + node.Name + "\n" + path;
                    node = node.Parent;
                    if (node == null)
                        break;
                }
            }

            errorMessages = errorMessages + path;
            errorMessages = errorMessages + "Error: " + String.Format("Faceting error(s) on {0} edges", edgeFacetErrors) + "\n";
            errorMessages = errorMessages + "\n";
        }

        if (shortEdgeErrors > 0)
        {
            errorCount++;

            errorMessages = errorMessages + "Entity: " + new string(StrideNative.GetOccurrenceName((Occurrence*)occ)) + "\n";
            errorMessages = errorMessages + "Path: " + "\n";

            string path = "";
            IStrideNode node = parent;
            if (node != null)
            {
                while (node.Type != StrideNodeType.Solution)
                {
                    path = "     " + node.Name + "\n" + path;
                    node = node.Parent;
                    if (node == null)
                        break;
                }
            }

            errorMessages = errorMessages + path;
            errorMessages = errorMessages + "Error: " + String.Format("{0} short/degenerate edge(s) detected", shortEdgeErrors) + "\n";
            errorMessages = errorMessages + "\n";
        }
    }

    public void PublishReport(string filePath)
    {
        // FileMode.Create replaces any existing file at filePath. The nested usings dispose the
        // writer first, which flushes its text into the stream before the stream is closed.
        using (var output = new FileStream(filePath, FileMode.Create))
        using (var writer = new StreamWriter(output))
        {
            writer.WriteLine("OblaLio Lightweight Translation Report");
            writer.WriteLine("-----------------------------------------");
            // Date and time are local, formatted with the current culture's short patterns, and
            // read through two separate Now calls.
            writer.WriteLine(String.Format("Date: {0} {1}", System.DateTime.Now.ToShortDateString(), System.DateTime.Now.ToShortTimeString()));
            writer.WriteLine(String.Format("Path: {0}", transPath));
            writer.WriteLine("To format: OblaLio lightweight data");

            writer.WriteLine("-----------------------------------------");
            writer.WriteLine(String.Format("Imported solids: {0}", solidCount));

            writer.WriteLine("-----------------------------------------");
            writer.WriteLine(String.Format("Imported sheets: {0}", sheetCount));

            writer.WriteLine("-----------------------------------------");
            writer.WriteLine(String.Format("Imported planes: {0}", planeCount));

            writer.WriteLine("-----------------------------------------");
            writer.WriteLine(String.Format("Imported point sets: {0}", pointSetCount));

            writer.WriteLine("-----------------------------------------");
            writer.WriteLine(String.Format("Imported axes: {0}", axisCount));

            writer.WriteLine("-----------------------------------------");
            writer.WriteLine(String.Format("Imported coordinate systems: {0}", coordCount));

            writer.WriteLine("-----------------------------------------");
            writer.WriteLine(String.Format("Imported curves: {0}", curveCount));

            writer.WriteLine("-----------------------------------------");

            // errorMessages already ends every line with "\n", so Write, not WriteLine, appends it
            // unchanged after the count.
            if (errorCount > 0)
            {
                writer.WriteLine(String.Format("Error Count: {0}", errorCount));
                writer.Write(errorMessages);
            }
            else
            {
                writer.WriteLine("No translation errors detected");
                writer.WriteLine("Problematic geometry, topology, or faceting still possible");
                writer.WriteLine("Run the OblaLio checker for more information");
            }
        }
    }
}

/// <summary>
/// Maps each face to at most one rendering. FaceRendering returns the live dictionary, so callers
/// see later additions and can change it.
/// </summary>
class PSStrideBodyRendering : IBodyRendering
{
    IDictionary<IFace, IFaceRendering> faceRenderings;

    public PSStrideBodyRendering()
    {
        faceRenderings = new Dictionary<IFace, IFaceRendering>();
    }

    public virtual IDictionary<IFace, IFaceRendering> FaceRendering
    {
        get { return faceRenderings; }
    }

    public void AddFaceRendering(IFace face, IFaceRendering faceRendering)
    {
        // A second rendering for a face already present is reported through Debug.UnexpectedCase
        // and dropped, and the first one is kept.
        if (faceRenderings.ContainsKey(face))
        {
            //one facepage trangle per face
            Debug.UnexpectedCase("duplicate stride face found, 1-to-1 refacet not achieved");
        }
        else
        {
            // The caller's faceRendering object has its edge renderings cleared before it is
            // stored, so only face data remains in it.
            faceRendering.EdgeRendering.Clear();
            faceRenderings.Add(face, faceRendering);
        } 
    }
}

namespace ModuleLoading
{
    /// <summary>
    /// Inside this namespace the name Exception refers to this class, which is why base types and
    /// parameters spell out System.Exception. The protected constructor is the one the runtime
    /// serializer uses to rebuild the object.
    /// </summary>
    [Serializable]
    class Exception : System.Exception
    {
        protected Exception(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public Exception(string message, System.Exception innerException)
            : base(message, innerException) { }

        public Exception(string message)
            : base(message) { }
    }

    [Serializable]
    class ModuleLoadException : System.Exception
    {
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public ModuleLoadException(string message, System.Exception innerException)
            : base(message, innerException) { }

        public ModuleLoadException(string message)
            : base(message) { }
    }

    /// <summary>
    /// Carries two failures: InnerException is the primary one and NestedException a second one.
    /// Both survive serialization and are printed by ToString.
    /// </summary>
    [Serializable]
    class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Reads the key that GetObjectData writes; the two names must stay identical, or
            // GetValue cannot find the value during deserialization.
            this.NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
            : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        public System.Exception NestedException { get; set; }

        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        public override string ToString()
        {
            // A missing inner or nested exception prints as an empty section instead of throwing.
            // The format places type, message, primary text and nested text in that order.
            string innerText = this.InnerException != null ? this.InnerException.ToString() : string.Empty;
            string nestedText = this.NestedException != null ? this.NestedException.ToString() : string.Empty;
            return string.Format(ModuleLoadExceptionHandlerException.formatString, new object[]
            {
                base.GetType(),
                (this.Message != null) ? this.Message : string.Empty,
                (innerText != null) ? innerText : string.Empty,
                (nestedText != null) ? nestedText : string.Empty
            });
        }

        [SecurityCritical]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base call stores the standard exception fields first, then NestedException is
            // added under its own key.
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(System.Exception));
        }
    }
}
