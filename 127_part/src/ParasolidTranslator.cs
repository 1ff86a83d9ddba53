/*
 * Runs a Parasolid translation modeler session alongside a TranslationMonitor created for the
 * current process. The constructor builds the monitor, StartParasolid starts the modeler, and
 * StopParasolid stops it and clears the reference. Dispose therefore stops the modeler only if it
 * is still running, then disposes the monitor.
 */
#pragma warning disable 1591

using System;
using System.Diagnostics;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;

internal class ParasolidTranslator : IDisposable
{
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            ReleaseResources();
    }

    void ReleaseResources()
    {
        // A null field means the modeler was never started or was already stopped, so there is
        // nothing to shut down.
        if (m_modelerAssembly != null)
            StopParasolid();
        IDisposable translationMonitor = m_translationMonitor;
        if (translationMonitor != null)
            translationMonitor.Dispose();
    }

    public ParasolidTranslator(
        bool runningFromJournal,
        int heartbeatSec,
        string cancelEventName)
    {
        m_modelerAssembly = null;
        m_bRunningFromJournal = runningFromJournal;
        m_translationMonitor = new TranslationMonitor(
            Process.GetCurrentProcess(),
            heartbeatSec,
            cancelEventName);
    }

    public void StartParasolid(string baseFolder)
    {
        // Resolves the folder two levels above the executable's folder; for
        // C:\App\bin\Release\x.exe this gives C:\App.
        string variable = System.IO.Path.GetFullPath(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\..\\..");

        // Start the Modeler
        m_modelerAssembly = ModelerUtilities.StartTranslationModeler(
            ModelerImplementation.Parasolid,
        "Parasolid-ParasolidTranslator",
            m_bRunningFromJournal,
            variable,
            baseFolder);
    }

    // Shut down the Modeler.
    public void StopParasolid()
    {
        ModelerUtilities.StopTranslationModeler(m_modelerAssembly, m_bRunningFromJournal);
        // Clearing the field keeps a later Dispose from stopping the same modeler again.
        m_modelerAssembly = null;
    }

    public ITranslationProgressReporter ProgressReporter()
    {
        // Hands out the monitor this object owns, so it stops being usable once this object is
        // disposed.
        return m_translationMonitor;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    bool m_bRunningFromJournal;
    ModelerAssembly m_modelerAssembly;
    TranslationMonitor m_translationMonitor;
}
#pragma warning restore 1591
