/*
 * Builds output from an input file. Run sends names ending in ".xml" (case-sensitive) to the
 * assembly route and everything else to the part route. It reports success whenever neither route
 * throws. The helpers marshal a model name into native memory, parse a version name into the ACIS
 * version enum and resolve the temporary-file folder. Dispose logs the finish, stops ACIS and
 * releases the translation monitor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using OblaLio.Geometry;
using OblaLio.Pmi;

partial class Writer : ModelerEngine, IDisposable
{
    #region Public Methods

    public TranslatorExitCode Run(string inputFile, string outputFile)
    {
        if (inputFile.EndsWith(".xml"))
        {
            CreateAssembly(inputFile, outputFile);
        }
        else
        {
            CreatePart(inputFile, outputFile);
        }
        return OblaLio.TranslatorUtilities.TranslatorExitCode.Success;
    }

    public unsafe void SetModelName(asm_model_info* modelInfo, string value)
    {
        // The string is copied to unmanaged UTF-16 memory that is freed in the finally block, so
        // the pointer is valid only during the SetModelInfoName call.
        IntPtr unmanagedString = Marshal.StringToHGlobalUni(value);
        try
        {
            char* p = (char*)unmanagedString.ToPointer();
            Module1.SetModelInfoName(modelInfo, p);
        }
        finally
        {
            Marshal.FreeHGlobal(unmanagedString);
        }
    }

    public OblaLio.AcisVersionEnum ConvertVersion(String version)
    {
        // The assert works only in debug builds. In release builds, a null or unknown name makes
        // Enum.Parse throw.
        Debug.Assert(!string.IsNullOrEmpty(version));
        // Matching ignores case, and a numeric string is also accepted.
        return (OblaLio.AcisVersionEnum)Enum.Parse(typeof(OblaLio.AcisVersionEnum), version, true);
    }

    #endregion

    #region Temp Files

    public void SetTempPath(string iPath)
    {
        _tempFilesFolder = iPath;
        // A trailing backslash is added so file names can be appended directly. For example,
        // "C:\temp" becomes "C:\temp\".
        if (!iPath.EndsWith("\\"))
        {
            _tempFilesFolder = _tempFilesFolder + "\\";
        }
    }

    protected string GetTempFilesPath()
    {
        // If no folder was set, the system temp path is cached and used, and it already ends with
        // a separator.
        if (string.IsNullOrEmpty(_tempFilesFolder))
        {
            _tempFilesFolder = Path.GetTempPath();
        }
        return _tempFilesFolder;
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Get rid of your managed ressources here
            OnExit();
        }
    }

    private void OnExit()
    {
        ModelerEngine.Log(">> OblaLioAcisPmiTranslator Writer finished");

        StopAcis();

        if (m_translationMonitor != null)
            m_translationMonitor.Dispose();

    }
    #endregion

    // *******************************************************
    // Variables
    // *******************************************************

    protected string _tempFilesFolder;

    protected TranslationMonitor m_translationMonitor;

    protected string m_version;

    protected double m_unitScaleFactor;

    protected IDictionary<string, IntPtr> m_processedParts;
}
