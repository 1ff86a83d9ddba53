/*
 * Holds the geometry modeler, its model and the JT toolkit session that the PLM XML reader and
 * writer subclasses share. The constructor only stores settings. A subclass then calls
 * StartModeler and StartJTOpenToolkit, and stops both again at release. Disposal goes through the
 * virtual Dispose(bool), which subclasses override to release their own resources first.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using static OblaLio.TranslatorUtilities.TranUtil;

internal partial class ModelerEngine : IDisposable
{
    public bool m_bRunningFromJournal;
    /// <summary>
    /// Set by StartModeler and handed back to StopModeler along with the journal flag, so
    /// StopModeler needs a StartModeler that succeeded.
    /// </summary>
    public ModelerAssembly m_modelerAssembly;
    public IModel m_model;
    public IModeler m_modeler;
    /// <summary>
    /// Decides the modeler implementation in StartModeler; both Reader and Writer pass Parasolid.
    /// </summary>
    public JtBrepConversionMethod m_conversionMethod;
    public string m_baseFolder;

    /// <summary>
    /// Starts nothing: subclass constructors call StartModeler and StartJTOpenToolkit afterwards,
    /// and undo them if a later step throws.
    /// </summary>
    public ModelerEngine(JtBrepConversionMethod conversionMethod, string baseFolder, [MarshalAs(UnmanagedType.U1)] bool bRunningFromJournal)
    {
        m_bRunningFromJournal = bRunningFromJournal;
        m_baseFolder = baseFolder;
        m_conversionMethod = conversionMethod;
    }

    public unsafe void StartJTOpenToolkit()
    {
        Module1.vh(1224085U);
        Module1.vg((JtkEntityFactory.parasolidOption)1, (JtkEntityFactory.environmentOption)0, null);
        Module1.vf((JtkEnvironment.Options)12, 63);
        // Builds the version text from the native pointer that ve returns; it is used only for the
        // trace.
        string str = new string(Module1.ve());
        Trace.WriteLine("JT toolkit version: " + str);
    }

    public void StopJTOpenToolkit() { }

    public void StartModeler()
    {
        ModelerImplementation modelerType;
        // Wire and Parasolid share implementation 0, Acis uses 1, and any other method falls to
        // -1; unchecked lets the constant -1 convert to the enum.
        switch (this.m_conversionMethod)
        {
            case JtBrepConversionMethod.Wire:
            case JtBrepConversionMethod.Parasolid:
                modelerType = (ModelerImplementation)0;
                break;
            case JtBrepConversionMethod.Acis:
                modelerType = (ModelerImplementation)1;
                break;
            default:
                modelerType = unchecked((ModelerImplementation)(-1));
                break;
        }
        // Two levels above the executable's folder: an executable in root\bin\x64 gives root,
        // because GetFullPath resolves both ".." parts.
        string rootFolder = Path.GetFullPath(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\..\\..");
        ModelerAssembly modelerAssembly = ModelerUtilities.StartTranslationModeler(modelerType, "JT", this.m_bRunningFromJournal, rootFolder, this.m_baseFolder);
        this.m_modelerAssembly = modelerAssembly;
        IModeler modeler = modelerAssembly.Modeler;
        this.m_modeler = modeler;
        // Argument checks, call journaling and continuity checks are switched off before the model
        // is created.
        modeler.Settings.CheckArguments = false;
        this.m_modeler.Settings.JournalCalls = false;
        this.m_modeler.Settings.CheckContinuity = false;
        this.m_model = this.m_modeler.CreateModel();
        // Only the Wire and Parasolid methods reach this Parasolid-only call.
        if (modelerType == (ModelerImplementation)0)
            ParasolidOnlyService.ExternalTranslationErrorFrustrum();
    }

    public void StopModeler()
    {
        ModelerUtilities.StopTranslationModeler(this.m_modelerAssembly, this.m_bRunningFromJournal);
        // Forces a full garbage collection right after the modeler stops.
        GC.Collect();
    }

    public JtBrepConversionMethod ConversionMethod() => this.m_conversionMethod;

    /// <summary>
    /// Writes a line of the translator's log (the trace, which the translator's log file listens to).
    /// </summary>
    public static void Log(string message)
    {
        Trace.WriteLine(message);
    }

    /// <summary>
    /// Multiplying by the result gives metres. For example, unit 7 returns 0.0254, so a length of
    /// 10 becomes 0.254. Any unlisted value falls to 1.0, which leaves values unscaled.
    /// </summary>
    public double ComputeScaleFactor(JtkUnits units)
    {
        switch (units)
        {
            case (JtkUnits)1: return 0.000001;
            case (JtkUnits)2: return 0.001;
            case (JtkUnits)3: return 0.01;
            case (JtkUnits)4: return 0.1;
            case (JtkUnits)5: return 1.0;
            // Unit 6 scales up, so a length of 2 becomes 2000.
            case (JtkUnits)6: return 1000.0;
            case (JtkUnits)7: return 0.0254;
            case (JtkUnits)8: return 0.30479999999999996;
            case (JtkUnits)9: return 0.9143999999999999;
            case (JtkUnits)10: return 1609.3439999999998;
            case (JtkUnits)11: return 2.5399999999999997e-05;
            default: return 1.0;
        }
    }

    /// <summary>
    /// Does nothing here; Reader and Writer override it to release their native resources and then
    /// call it with true.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
    {
    }

    public void Dispose()
    {
        // SuppressFinalize follows, so the runtime does not also finalize an object that is
        // already disposed.
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
