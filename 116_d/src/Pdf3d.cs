using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using OblaLio;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;

/// <summary>
/// The PDF 3D translator of one job: holds the job's options for the writer, reports progress to the
/// translation monitor and owns the modeler. Reading and writing the 3D stream of a PDF (PRC or U3D), which
/// starts the modeler, is the native PRC and U3D libraries' work, which is not here (stubs/U3D): Read and
/// Write answer FileNotFound for a missing input and Failed otherwise, and no modeler is started.
/// </summary>
internal class Pdf3d : IDisposable
{
    bool m_dataStorageIsFile;
    bool m_journaling;
    bool m_improveOnImport;
    bool m_importHidden;
    string m_destinationUnits;
    bool m_improveOnExport;
    bool m_useParasolid;
    bool m_paperPortrait;
    Color m_backgroundColor;
    ModelView[] m_views;
    bool m_importPmi;
    TranslationMonitor m_translationMonitor;
    ModelerAssembly m_modelerAssembly;
    IModeler m_modeler;

    public Pdf3d(bool dataStorageIsFile, bool journaling, bool improveOnImport, bool importHidden, int heartbeat, string cancelEvent,
                 string destinationUnits, bool improveOnExport, bool useParasolid, bool paperPortrait, Color backgroundColor,
                 ModelView[] saveViews, bool importPmi)
    {
        m_dataStorageIsFile = dataStorageIsFile;
        m_journaling = journaling;
        m_improveOnImport = improveOnImport;
        m_importHidden = importHidden;
        m_destinationUnits = destinationUnits;
        m_improveOnExport = improveOnExport;
        m_useParasolid = useParasolid;
        m_paperPortrait = paperPortrait;
        m_backgroundColor = backgroundColor;
        m_views = saveViews;
        m_importPmi = importPmi;
        m_translationMonitor = new TranslationMonitor(Process.GetCurrentProcess(), heartbeat, cancelEvent);
    }

    public TranslatorExitCode Read(string inputFile, string outputFile)
    {
        if (!File.Exists(inputFile))
            return TranslatorExitCode.FileNotFound;
        return TranslatorExitCode.Failed;
    }

    public TranslatorExitCode Write(string inputFile, string outputFile)
    {
        if (!File.Exists(inputFile))
            return TranslatorExitCode.FileNotFound;
        return TranslatorExitCode.Failed;
    }

    /// <summary>
    /// Stops the modeler if it was started; a second call does nothing.
    /// </summary>
    public void StopModeler()
    {
        if (m_modelerAssembly == null)
            return;
        ModelerUtilities.StopTranslationModeler(m_modelerAssembly, m_journaling);
        m_modelerAssembly = null;
        m_modeler = null;
    }

    public IModeler Modeler()
    {
        return m_modeler;
    }

    /// <summary>
    /// The 3D data is kept as PRC when the job's data storage is the file one.
    /// </summary>
    public bool IsPRCReadWrite()
    {
        return m_dataStorageIsFile;
    }

    public ITranslationProgressReporter ProgressReporter()
    {
        return m_translationMonitor;
    }

    /// <summary>
    /// The background colour's components, each from 0 to 1.
    /// </summary>
    public unsafe void GetBackGroundColor(float* a, float* r, float* g, float* b)
    {
        *a = m_backgroundColor.A / 255f;
        *r = m_backgroundColor.R / 255f;
        *g = m_backgroundColor.G / 255f;
        *b = m_backgroundColor.B / 255f;
    }

    public ModelView[] GetViews()
    {
        return m_views;
    }

    public bool IsPortrait()
    {
        return m_paperPortrait;
    }

    public void Dispose()
    {
        StopModeler();
        ((IDisposable)m_translationMonitor).Dispose();
    }
}
