/*
 * Carries one JT translation's conversion method, base folder and journal flag, and drives the JT
 * toolkit and the modeler that receives the geometry. StartJTOpenToolkit starts the toolkit with
 * Parasolid active and traces its version. StartModeler picks a modeler implementation from the
 * conversion method, starts it and creates a model, and StopModeler shuts it down. Only
 * StartModeler sets the public fields m_modelerAssembly, m_modeler and m_model. So it has to run
 * before those fields are used or StopModeler is called.
 */
using JTOpen;
using OblaLio;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

// The JT translator's modeler engine, in the JT translator's namespace: the global ModelerEngine is 122's.
namespace JTOpen;

internal class ModelerEngine : IDisposable
{
    public Boolean m_bRunningFromJournal;
    public ModelerAssembly m_modelerAssembly;
    public IModel m_model;
    public IModeler m_modeler;
    public JtBrepConversionMethod m_conversionMethod;
    public String m_baseFolder;

    public ModelerEngine(JtBrepConversionMethod conversionMethod, String baseFolder, Boolean bRunningFromJournal)
    {
        this.m_bRunningFromJournal = bRunningFromJournal;
        this.m_baseFolder = baseFolder;
        this.m_conversionMethod = conversionMethod;
    }

    private void ReleaseResources()
    {
    }

    /// <summary>
    /// Starts the toolkit first, then sets the entity factory options. After that it reads the
    /// version property, which only goes to the trace.
    /// </summary>
    public unsafe void StartJTOpenToolkit()
    {
        String toolkitVersion = null;

        // Start the JT toolkit
        JtkSystemHelper.Start(JtkSystemHelper.jtkLicenseSite.JTK_SITE_V11_3, (Int64)0);

        // Set the licensed Parasolid option
        JtkEntityFactory.SetParasolidOption(JtkEntityFactory.parasolidOption.JTK_PARASOLID_ACTIVE);
        JtkEntityFactory.SetEnvironmentProperty(JtkEntityFactory.environmentOption.JTK_ENVIRONMENT_DISABLE_RELATIVE_FRUSTRUM, ((Int64)0));

        //Get the version string for the writer
        JtkEnvironment.GetJtkProperty(JtkEnvironment.Options.JTK_CURRENT_TOOLKIT_VERSION, out toolkitVersion);
        
        System.Diagnostics.Trace.WriteLine("JT toolkit version: " + toolkitVersion);
    }

    public void StopJTOpenToolkit()
    {
    }

    public void StartModeler()
    {
        OblaLio.ModelerImplementation modelerImplementation = ModelerImplementation.Undefined;

        // Start up the modeler
        switch (ConversionMethod())
        {
            case JtBrepConversionMethod.CONVERT_USING_SAT_VIA_FILE:
            case JtBrepConversionMethod.CONVERT_USING_SAT_VIA_BYTE_STREAM:
                modelerImplementation = ModelerImplementation.Acis;
                break;
            case JtBrepConversionMethod.CONVERT_USING_PARASOLID_BINARY_VIA_BYTE_STREAM:
                modelerImplementation = ModelerImplementation.ParasolidOnly;
                break;
            default:
                modelerImplementation = ModelerImplementation.Undefined;
                break;
        }

        // Goes two folders above the executable's folder and normalizes the result with
        // GetFullPath. An executable in app\bin\Release gives app.
        var  pmiApiDirectory =  Path.GetFullPath(Path.GetDirectoryName(Application.ExecutablePath) + "\\..\\..") ;
        this.m_modelerAssembly = ModelerUtilities.StartTranslationModeler(modelerImplementation, "JT",this.m_bRunningFromJournal,pmiApiDirectory,this.m_baseFolder);

        this.m_modeler = this.m_modelerAssembly.Modeler;
        // These settings change before CreateModel runs, so the model is created with argument
        // checks, call journaling and continuity checks turned off.
        this.m_modeler.Settings.CheckArguments = false;
        this.m_modeler.Settings.JournalCalls = false;
        this.m_modeler.Settings.CheckContinuity = false;
        this.m_model = this.m_modeler.CreateModel();

        // Only the ParasolidOnly implementation gets this extra call, and it comes after the model
        // exists.
        if (modelerImplementation == ModelerImplementation.ParasolidOnly)
            ParasolidOnlyService.ExternalTranslationErrorFrustrum();
    }


    public void StopModeler()
    {
        // Needs the assembly that StartModeler saved. Once the modeler is stopped, it forces a
        // full garbage collection.
        ModelerUtilities.StopTranslationModeler(this.m_modelerAssembly, this.m_bRunningFromJournal);
        GC.Collect();
    }

    public JtBrepConversionMethod ConversionMethod()
    {
        return this.m_conversionMethod;
    }

    /// <summary>
    /// Writes a line of the translator's log (the trace, which the translator's log file listens to).
    /// </summary>
    public static void Log(string message)
    {
        Trace.WriteLine(message);
    }



    /// <summary>
    /// Returns meters per unit: millimeters give 0.001, feet give 0.0254 * 12 = 0.3048, and thou
    /// give 0.0000254. Meters and any unit without a case keep the starting value 1.0, which leaves
    /// the geometry unscaled.
    /// </summary>
    public double ComputeScaleFactor(JtkUnits units)
    {
        double scaleFactor = 1.0;
        switch (units)
        {
            case JtkUnits.JTK_MILLIMETER:
                scaleFactor = 0.001;
                break;
            case JtkUnits.JTK_METER:
                scaleFactor = 1.0;
                break;
            case JtkUnits.JTK_CENTIMETER:
                scaleFactor = 0.01;
                break;
            case JtkUnits.JTK_DECIMETER:
                scaleFactor = 0.1;
                break;
            case JtkUnits.JTK_INCH:
                scaleFactor = 0.0254;
                break;
            case JtkUnits.JTK_KILOMETER:
                scaleFactor = 1000;
                break;
            case JtkUnits.JTK_FOOT:
                scaleFactor = 0.0254 * 12;
                break;
            case JtkUnits.JTK_YARD:
                scaleFactor = 0.91440;
                break;
            case JtkUnits.JTK_MILE:
                scaleFactor = 1609.344;
                break;
            case JtkUnits.JTK_MICROMETER:
                scaleFactor = 0.000001;
                break;
            case JtkUnits.JTK_THOU:
                scaleFactor = 0.0000254;
                break;
        }

        return scaleFactor;
    }

    #region IDisposable

    /// <summary>
    /// The public Dispose calls this with true and then suppresses finalization for the object.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.ReleaseResources();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion IDisposable
}
