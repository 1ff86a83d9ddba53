/*
 * Loads dependency assemblies on demand from a folder two levels above the executable, then reads
 * translator settings from the command line and either a job options file or a freshly written
 * one. It picks a read or write pass from the input file's extension and runs a Reader or Writer
 * around one shared ParasolidTranslator, returning the translator exit code as the process result.
 * Defining TRACE keeps this file's Trace.WriteLine calls compiled in. wmain must attach the
 * resolver before calling the command-line method, because that method's references to OblaLio
 * types are resolved when it is compiled.
 */
#define TRACE

using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using OblaLio;
using OblaLio.TranslatorUtilities;

internal partial class Module1 {
    /// <summary>
    /// The runtime raises this for assemblies it cannot find. The simple name before the first
    /// comma is kept, so "Foo, Culture=neutral" loads "Foo.dll". A name without a comma makes
    /// Substring throw, and the catch returns null, as it does for any failure; the runtime then
    /// reports its own load error.
    /// </summary>
    internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
    {
        string path;
        string path2;
        string directoryName;
        Assembly result;
        try
        {
            string text = args.Name.Substring(0, args.Name.IndexOf(','));
            // BaseDirectory ends with a separator, so GetFullPath normalizes the appended "..\..\"
            // to two levels up; for example, C:\a\b\c\ becomes C:\a\.
            directoryName = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + "..\\..\\");
            path2 = Path.Combine(directoryName, "OblaLio.exe");
            // A missing OblaLio.exe is only traced; the load below is still attempted from the
            // same folder.
            if (!File.Exists(path2))
            {
                Trace.WriteLine(string.Format("Could not locate OblaLio at: {0}", path2));
            }

            path = Path.Combine(directoryName, text + ".dll");
            Trace.WriteLine("Loading: " + path);
            // A missing or unloadable DLL throws here and is handled by the catch below.
            result = Assembly.LoadFrom(path);
        }

        catch (Exception ex)
        {
            Trace.WriteLine(ex.Message);
            return null;
        }

        return result;
    }

    [HandleProcessCorruptedStateExceptions]
    internal static int wmain()
    {
        AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
        return ProcessParasolidTranslatorCommandLine();
    }

    /// <summary>
    /// On .NET Framework this attribute lets the catch below also receive corrupted-state
    /// exceptions such as access violations from native code, so they still become a Failed exit
    /// code.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    internal static int ProcessParasolidTranslatorCommandLine()
    {
        string inputFile = null;
        // Input and output files are required and return 2 when absent; job id, temp folder,
        // output version and cancel event fall back to defaults.
        TranslatorCommandLine translatorCommandLine = new TranslatorCommandLine(Environment.GetCommandLineArgs());
        inputFile = null;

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

        string outputFileVersion = null;
        if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.OutputFileVersion, out outputFileVersion))
        {
            outputFileVersion = null;
        }

        bool readPass = false;

        // The comparison is case-insensitive, so "Part.X_T" also selects the read pass; any other
        // extension goes to the Writer.
        if (inputFile.EndsWith(".x_t", StringComparison.OrdinalIgnoreCase) ||
            inputFile.EndsWith(".x_b", StringComparison.OrdinalIgnoreCase) ||
            inputFile.EndsWith(".xmt_txt", StringComparison.OrdinalIgnoreCase) ||
            inputFile.EndsWith(".xmt_bin", StringComparison.OrdinalIgnoreCase))
        {
            readPass = true;
        }

        int heartbeat;
        if (!translatorCommandLine.TryGetIntOption(TranslatorCommandLine.Heartbeat, out heartbeat))
        {
            // Sixty is used whenever the heartbeat option is not obtained.
            heartbeat = 60;
        }

        string cancelEvent = null;
        if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.CancelEvent, out cancelEvent))
        {
            cancelEvent = null;
        }

        string arch = null;

        string readWriteMode = "assembly";
        bool oblaLioJournaling;

        // With a job id, settings come from an options file whose name is built from the temp
        // folder and job id. An unreadable file or a missing translator directory returns 2.
        // Journaling defaults to off and the read/write mode to "assembly".
        if (!string.IsNullOrEmpty(jobId))
        {
            TranslatorCommandLine.CreateLogFileName(tempFilesFolder, jobId);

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

            if (!translatorOptions.TryGetStringOption(OblaLioTranslatorOptionsFile.TranslatorDirectory, out arch))
            {
                return 2; // InvalidCommandLine
            }

            if (!translatorOptions.TryGetStringOption(OblaLioTranslatorOptionsFile.ReadWriteMode, out readWriteMode))
            {
                readWriteMode = "assembly";
            }
        }
        else
        {
            // Without a job id, files named after the input's base name are placed in the output's
            // folder. For example, input C:\in\part.x_t with output D:\out\part.x makes
            // D:\out\part.log and D:\out\part_opt.txt. A bare output name yields an empty folder,
            // so they land in the current directory.
            arch = ModelerUtilities.LocateTranslatorDirectory();

            oblaLioJournaling = false;

            // Default behavior: if a log file already exists, delete it.
            string foldee = Path.GetDirectoryName(outputFile);
            string path = Path.Combine(foldee, Path.GetFileNameWithoutExtension(inputFile) + ".log");
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            // Default behavior: if an options file already exists, replace it.
            string text = Path.Combine(foldee, Path.GetFileNameWithoutExtension(inputFile) + "_opt.txt");
            if (File.Exists(text))
            {
                File.Delete(text);
            }

            // Write options to a file.
            OblaLioTranslatorOptionsFile oblaLioTranslatorOptionsFile = new OblaLioTranslatorOptionsFile();
            oblaLioTranslatorOptionsFile.AddOption(OblaLioTranslatorOptionsFile.TranslatorDirectory, arch);
            oblaLioTranslatorOptionsFile.AddOption(OblaLioTranslatorOptionsFile.OblaLioJournaling, oblaLioJournaling);
            // Only the translator directory and journaling flag are recorded; the read/write mode
            // stays "assembly".
            oblaLioTranslatorOptionsFile.Write(text);
        }

        // This one translator instance serves whichever pass runs and is disposed in the outer
        // finally, even when the pass throws.
        ParasolidTranslator parasolidTranslator = new ParasolidTranslator(oblaLioJournaling, heartbeat, cancelEvent);

        TranslatorExitCode exitCode = TranslatorExitCode.Success;
        try
        {
            if (readPass)
            {
                // Only the Reader receives the read/write mode; each pass is disposed by its own
                // finally before the outer one disposes the translator.
                Reader reader = new Reader(parasolidTranslator, arch, outputFileVersion, readWriteMode);
                try
                {
                    exitCode = reader.Run(inputFile, outputFile);
                }
                finally
                {
                    ((IDisposable)reader).Dispose();
                }
            }
            else if (!readPass)
            {
                Writer writer = new Writer(parasolidTranslator, arch, outputFileVersion);
                try
                {
                    exitCode = writer.Run(inputFile, outputFile);
                }
                finally
                {
                    ((IDisposable)writer).Dispose();
                }
            }
        }
        catch (Exception ex)
        {
            // The exception and the current stack are logged and flushed so the output survives
            // the Failed return.
            DebugOrTrace.WriteLine(ex.ToString());
            DebugOrTrace.WriteLine(new StackTrace(fNeedFileInfo: true).ToString());
            Trace.Flush();
            exitCode = TranslatorExitCode.Failed;
        }
        finally
        {
            if (parasolidTranslator != null)
            {
                ((IDisposable)parasolidTranslator).Dispose();
            }
        }

        return (int)exitCode;
    }

    internal static unsafe void ReleaseParasolidLock(LockParasolid *lockParasolid)
    {
        PK.Exit();
    }

    /// <summary>
    /// The four extensions are tried in a fixed order, and the first found is cut at its last
    /// occurrence, wherever it sits. Everything after it is dropped as well, so "a.x_t.bak" becomes
    /// "a". A name with none of them is returned unchanged.
    /// </summary>
    internal static string RemoveXT_XB(string fullName)
    {
        int extensionIndex = fullName.LastIndexOf(".x_t", StringComparison.OrdinalIgnoreCase);
        if (extensionIndex != -1)
        {
            return fullName.Substring(0, extensionIndex);
        }

        extensionIndex = fullName.LastIndexOf(".x_b", StringComparison.OrdinalIgnoreCase);
        if (extensionIndex != -1)
        {
            return fullName.Substring(0, extensionIndex);
        }

        extensionIndex = fullName.LastIndexOf(".xmt_txt", StringComparison.OrdinalIgnoreCase);
        if (extensionIndex != -1)
        {
            return fullName.Substring(0, extensionIndex);
        }

        extensionIndex = fullName.LastIndexOf(".xmt_bin", StringComparison.OrdinalIgnoreCase);
        if (extensionIndex != -1)
        {
            return fullName.Substring(0, extensionIndex);
        }

        return fullName;
    }
}
