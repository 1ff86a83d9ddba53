using System;
using System.Diagnostics;
using System.IO;
using OblaLio;
using OblaLio.TranslatorUtilities;

/// <summary>
/// The PLM XML translator's command line and the PLM XML SDK's start, which Module1.wmain, the Reader and the Writer
/// call and no file of the part holds; written as 127's ParasolidTranslator reads its command line.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// The PLM XML SDK's class types that the reader tests a root node against (zf): an Instance, a
    /// ProductInstance, a ProductRevisionView. They are the SDK's native data; the SDK is not here, so they are null.
    /// </summary>
    internal static unsafe short* oe;
    internal static unsafe short* od;
    internal static unsafe short* oc;

    /// <summary>
    /// Starts the PLM XML SDK (vp) with no arguments and its own allocators; true when it answers 0, as
    /// TerminatePlmXmlSDK reads vo. The JT adapter is the SDK's reader of the JT parts, which the JT Open toolkit
    /// (started before it) serves; the SDK takes no argument for it.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool InitPlmXmlSDK([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bLoadJtAdapter)
    {
        return vp(0, null, 0, null, null, null) == 0;
    }

    /// <summary>
    /// Reads the translator command line (input and output required: exit code 2 without them), the job's options
    /// file when a job id is given, and reads a .plmxml input or writes a PLM XML output. Any exception becomes
    /// Failed, after the trace is flushed.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    internal static int ProcessPlmXmlTranslatorCommandLine()
    {
        TranslatorCommandLine translatorCommandLine = new TranslatorCommandLine(Environment.GetCommandLineArgs());
        string inputFile = null;
        if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.InputFile, out inputFile))
        {
            return 2; // InvalidCommandLine
        }
        string outputFile = null;
        if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.OutputFile, out outputFile))
        {
            return 2; // InvalidCommandLine
        }
        string jobId = null;
        if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.JobId, out jobId))
        {
            jobId = null;
        }
        string tempFilesFolder = null;
        if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.TempFilesFolder, out tempFilesFolder))
        {
            tempFilesFolder = Path.GetTempPath();
        }
        int heartbeat;
        if (!translatorCommandLine.TryGetIntOption(TranslatorCommandLine.Heartbeat, out heartbeat))
        {
            heartbeat = 60;
        }
        string cancelEvent = null;
        if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.CancelEvent, out cancelEvent))
        {
            cancelEvent = null;
        }

        // A PLM XML input is read; any other input is written out as PLM XML.
        bool readPass = inputFile.EndsWith(".plmxml", StringComparison.OrdinalIgnoreCase);

        string baseFolder = null;
        bool oblaLioJournaling = false;
        bool enablePmiImport = false;
        bool enablePolylinePmiImport = false;
        if (!string.IsNullOrEmpty(jobId))
        {
            string options = TranslatorCommandLine.CreateOptionsFileName(tempFilesFolder, jobId);
            OblaLioTranslatorOptionsFile translatorOptions = new OblaLioTranslatorOptionsFile();
            if (!translatorOptions.Read(options))
            {
                Trace.WriteLine(string.Format("Cannot read options file: {0}", options));
                return 2; // InvalidCommandLine
            }
            if (!translatorOptions.TryGetBooleanOption(OblaLioTranslatorOptionsFile.OblaLioJournaling, out oblaLioJournaling))
            {
                oblaLioJournaling = false;
            }
            if (!translatorOptions.TryGetStringOption(OblaLioTranslatorOptionsFile.TranslatorDirectory, out baseFolder))
            {
                return 2; // InvalidCommandLine
            }
            if (!translatorOptions.TryGetBooleanOption(OblaLioTranslatorOptionsFile.EnablePmiImport, out enablePmiImport))
            {
                enablePmiImport = false;
            }
            if (!translatorOptions.TryGetBooleanOption(OblaLioTranslatorOptionsFile.EnablePolylinePmiImport, out enablePolylinePmiImport))
            {
                enablePolylinePmiImport = false;
            }
        }
        else
        {
            baseFolder = ModelerUtilities.LocateTranslatorDirectory();
        }

        // The parts of a PLM XML assembly are JT files: the JT adapter is always loaded.
        const bool loadJtAdapter = true;
        TranslatorExitCode exitCode = TranslatorExitCode.Success;
        try
        {
            if (readPass)
            {
                using (Reader reader = new Reader(baseFolder, oblaLioJournaling, heartbeat, cancelEvent, enablePmiImport, enablePolylinePmiImport, loadJtAdapter))
                {
                    exitCode = reader.Run(inputFile, outputFile);
                }
            }
            else
            {
                using (Writer writer = new Writer(baseFolder, oblaLioJournaling, heartbeat, cancelEvent, Path.GetDirectoryName(outputFile), loadJtAdapter))
                {
                    exitCode = writer.Run(inputFile, outputFile);
                }
            }
        }
        catch (Exception ex)
        {
            DebugOrTrace.WriteLine(ex.ToString());
            DebugOrTrace.WriteLine(new StackTrace(fNeedFileInfo: true).ToString());
            Trace.Flush();
            exitCode = TranslatorExitCode.Failed;
        }
        return (int)exitCode;
    }
}
