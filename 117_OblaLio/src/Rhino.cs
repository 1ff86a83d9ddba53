/*
 * Sets up a translation run. The constructor builds a progress monitor for the current process,
 * StartModeler launches the modeler and stores it in a static field, and StopModeler shuts it
 * down. The static Modeler and ModelerService accessors read that field, and Dispose releases the
 * monitor.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using OblaLio;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using Application = System.Windows.Forms.Application;

class Rhino : IDisposable
{
    private String m_baseFolder = null;
    private Boolean m_bRunningFromJournal = false;
    /// <summary>
    /// Static, so every instance shares it and the static accessors can read it; each new instance
    /// resets it to null, so StartModeler must run after construction.
    /// </summary>
    private static ModelerAssembly m_modelerAssembly = null;
    private TranslationMonitor m_translationMonitor = null;

    public Rhino(String baseFolder, Boolean runningFromJournal, int heartbeatSec, string cancelEventName)
    {
        m_baseFolder = baseFolder;
        m_modelerAssembly = null;
        m_bRunningFromJournal = runningFromJournal;
        m_translationMonitor = new TranslationMonitor(Process.GetCurrentProcess(), heartbeatSec, cancelEventName);
    }

    private void onDispose()
    {
        if (null != m_translationMonitor)
        {
            m_translationMonitor.Dispose();
        }
    }

    public void StartModeler(ModelerImplementation modelerImplementation)
    {
        // Goes two levels above the executable's folder, so an executable in folder A\B\C yields
        // A.
        String modelerPath = Path.GetFullPath(Path.GetDirectoryName(Application.ExecutablePath) + "\\..\\..");
        m_modelerAssembly = ModelerUtilities.StartTranslationModeler(modelerImplementation, "Rhino", m_bRunningFromJournal, modelerPath, m_baseFolder);
    }

    public void StopModeler()
    {
        ModelerUtilities.StopTranslationModeler(m_modelerAssembly, m_bRunningFromJournal);
    }

    public static IModeler Modeler()
    {
        // Null until StartModeler has stored an assembly.
        return (m_modelerAssembly != null) ? m_modelerAssembly.Modeler : null;
    }

    public static IModelerService ModelerService()
    {
        return (m_modelerAssembly != null) ? m_modelerAssembly.Modeler.ModelerService : null;
    }

    public ITranslationProgressReporter ProgressReporter()
    {
        return m_translationMonitor;
    }

    protected virtual void Dispose(Boolean disposing)
    {
        if (disposing)
        {
            onDispose();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
};
