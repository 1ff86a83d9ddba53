using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using plmxml60;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using static OblaLio.TranslatorUtilities.TranUtil;

internal partial class Reader : ModelerEngine
{
    private bool m_bLoadJtAdapter;
    private List<DataArray> m_data;
    private string m_directoryName;
    private double m_start;
    private IDictionary<string, int> m_NamesList;
    private TranslationMonitor m_translationMonitor;
    private bool m_bEnablePMIImport;
    private bool m_bEnablePolylinePMIImport;

    public Reader(string baseFolder, [MarshalAs(UnmanagedType.U1)] bool bRunningFromJournal, int heartbeatSec, string cancelEventName, [MarshalAs(UnmanagedType.U1)] bool bEnablePMIImport, [MarshalAs(UnmanagedType.U1)] bool bEnablePolylinePMIImport, [MarshalAs(UnmanagedType.U1)] bool bLoadJtAdapter)
        : base(JtBrepConversionMethod.Parasolid, baseFolder, bRunningFromJournal)
    {
        // If any step throws, success stays false, so the finally block runs base disposal and the
        // exception still propagates.
        bool success = false;
        bool modelerStarted = false;
        bool toolkitStarted = false;
        try
        {
            this.m_translationMonitor = new TranslationMonitor(Process.GetCurrentProcess(), heartbeatSec, cancelEventName);
            this.m_bEnablePMIImport = bEnablePMIImport;
            this.m_bEnablePolylinePMIImport = bEnablePolylinePMIImport;
            this.m_bLoadJtAdapter = bLoadJtAdapter;
            DateTime now = DateTime.Now;
            ModelerEngine.Log(">> PLMXML Reader Started at " + now.ToString());
            // Start time is in seconds and is read back by ReleaseResources for the elapsed-time
            // log.
            this.m_start = SwissClock.SecondsTick;
            this.m_data = new List<DataArray>();
            this.m_NamesList = new Dictionary<string, int>();
            // The modeler starts before the toolkit and the PLM XML SDK. ReleaseResources stops
            // them in the reverse order.
            this.StartModeler();
            modelerStarted = true;
            this.StartJTOpenToolkit();
            toolkitStarted = true;
            Module1.InitPlmXmlSDK(this.m_bLoadJtAdapter);
            success = true;
        }
        finally
        {
            if (!success)
            {
                try
                {
                    if (toolkitStarted)
                        this.StopJTOpenToolkit();
                    if (modelerStarted)
                        this.StopModeler();
                    this.m_translationMonitor?.Dispose();
                }
                finally { base.Dispose(true); }
            }
        }
    }

    private void ReleaseResources()
    {
        Module1.TerminatePlmXmlSDK();
        this.StopJTOpenToolkit();
        this.StopModeler();
        // Truncated to whole seconds, so 12.9 s logs as 12.
        int seconds = (int)(SwissClock.SecondsTick - this.m_start);
        ModelerEngine.Log(">> PLMXML Reader Finished in " + seconds.ToString() + " sec");
        this.m_translationMonitor?.Dispose();
    }

    public ITranslationProgressReporter ProgressReporter() => this.m_translationMonitor;

    protected int CurrentCount() => this.m_data.Count;

    protected void Directory(string directory) => this.m_directoryName = directory;

    protected string Directory() => this.m_directoryName;

    protected unsafe void traverseRootNode(plmxml60.IdObject* rootNode)
    {
        // Nodes passing either of the first two type checks are walked as instances. A node
        // passing only the third is walked as a product revision view, starting from the identity
        // transform. Any other node is skipped without error.
        if (Module1.zf((plmxml_api.Object*)rootNode, Module1.oe) != 0 ||
            Module1.zf((plmxml_api.Object*)rootNode, Module1.od) != 0)
        {
            this.traverseGraph((plmxml60.Instance*)rootNode, 0, -1, 1.0);
        }
        else if (Module1.zf((plmxml_api.Object*)rootNode, Module1.oc) != 0)
        {
            this.traverseGraph((plmxml60.ProductRevisionView*)rootNode, 0, -1, 1.0, Matrix.Identity, (string)null);
        }
    }

    /// <summary>
    /// Reads the PLM XML file into the assembly data and writes it out. The document is opened and walked by the
    /// translator's native code over the PLM XML SDK, which is not here: nothing is read and Run answers Failed.
    /// </summary>
    public TranslatorExitCode Run(string inputFile, string outputFile)
    {
        this.Directory(Path.GetDirectoryName(outputFile));
        ModelerEngine.Log("Cannot read " + inputFile + ": the PLM XML SDK is not here");
        return TranslatorExitCode.Failed;
    }

    /// <summary>
    /// Walks an instance and the graph below it into the assembly data: the translator's native code over the PLM
    /// XML SDK, which is not here; it adds nothing.
    /// </summary>
    protected unsafe void traverseGraph(plmxml60.Instance* node, int depth, int parentIndex, double scale)
    {
    }

    /// <summary>
    /// Walks a product revision view and the graph below it into the assembly data, placed by transform: the
    /// translator's native code over the PLM XML SDK, which is not here; it adds nothing.
    /// </summary>
    protected unsafe void traverseGraph(plmxml60.ProductRevisionView* node, int depth, int parentIndex, double scale, Matrix transform, string name)
    {
    }

    /// <summary>
    /// The attribute lets this method's finally block run base disposal even when native release
    /// raises a corrupted-state exception.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
    {
        if (bDisposing)
        {
            try { this.ReleaseResources(); }
            finally { base.Dispose(true); }
        }
        else
        {
            base.Dispose(false);
        }
    }
}
