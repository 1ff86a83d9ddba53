/*
 * Sets up the modeler, an optional JT toolkit session and the PLM XML SDK for writing, and tears
 * them down in reverse order on disposal. The constructor records each step it has started, so a
 * failure undoes only those steps before the exception leaves. IsRootAssembly tests a list of
 * assembly entries by their depths.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using static OblaLio.TranslatorUtilities.TranUtil;

internal class Writer : ModelerEngine
{
    protected string m_directoryName;
    protected IDictionary<string, IntPtr> m_convertedParts;
    /// <summary>
    /// Exposed through ProgressReporter; disposed in ReleaseResources, or in the constructor when
    /// startup fails.
    /// </summary>
    protected TranslationMonitor m_translationMonitor;
    /// <summary>
    /// Read both when the toolkit starts and when it stops, so a stop is only called for a session
    /// this writer started.
    /// </summary>
    protected bool m_bLoadJtAdapter;

    public Writer(string baseFolder, [MarshalAs(UnmanagedType.U1)] bool bRunningFromJournal, int heartbeatSec, string cancelEventName, string outputDirectory, [MarshalAs(UnmanagedType.U1)] bool bLoadJtAdapter)
        : base(JtBrepConversionMethod.Parasolid, baseFolder, bRunningFromJournal)
    {
        // These record how far startup got, so the finally block undoes only the steps that
        // completed.
        bool success = false;
        bool modelerStarted = false;
        bool toolkitStarted = false;
        try
        {
            this.m_convertedParts = new Dictionary<string, IntPtr>();
            this.m_translationMonitor = new TranslationMonitor(
                Process.GetCurrentProcess(),
                heartbeatSec, cancelEventName);
            this.m_directoryName = outputDirectory;
            this.m_bLoadJtAdapter = bLoadJtAdapter;
            this.StartModeler();
            modelerStarted = true;
            if (this.m_bLoadJtAdapter)
            {
                this.StartJTOpenToolkit();
                toolkitStarted = true;
            }
            Module1.InitPlmXmlSDK(bLoadJtAdapter);
            ModelerEngine.Log(">> PLMXML Writer started");
            success = true;
        }
        finally
        {
            if (!success)
            {
                // Stops the toolkit before the modeler, the reverse of the start order.
                // base.Dispose(true) sits in a finally so it runs even if a stop throws, and the
                // original exception then leaves the constructor.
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
        ModelerEngine.Log(">> PLMXML Writer finished");
        // Terminates the SDK first, again the reverse of the constructor's start order.
        Module1.TerminatePlmXmlSDK();
        if (this.m_bLoadJtAdapter)
            this.StopJTOpenToolkit();
        this.StopModeler();
        this.m_translationMonitor?.Dispose();
    }

    public ITranslationProgressReporter ProgressReporter() => this.m_translationMonitor;

    /// <summary>
    /// Writes the document's assembly as PLM XML with its parts: the translator's native code over the PLM XML SDK,
    /// which is not here; nothing is written and Run answers Failed.
    /// </summary>
    public TranslatorExitCode Run(string inputFile, string outputFile)
    {
        ModelerEngine.Log("Cannot write " + outputFile + ": the PLM XML SDK is not here");
        return TranslatorExitCode.Failed;
    }

    /// <summary>
    /// Returns true when every entry after the first is deeper than the first. Depths 0,1,2,1 give
    /// true. Depths 0,1,0 give false at the third entry. A single entry gives false. An empty list
    /// gives true, because the loop does not run and data[0] is never read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsRootAssembly(List<DataArray> data)
    {
        if (data.Count == 1) return false;
        for (int index = 1; index < data.Count; ++index)
        {
            if (data[index].Depth <= data[0].Depth) return false;
        }
        return true;
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
    {
        // Resources are released only when disposing, and the base call in finally runs even if
        // the release throws; the finalizer path (false) goes straight to the base.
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
