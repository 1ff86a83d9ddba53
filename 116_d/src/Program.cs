/*
 * Runs one 3D PDF translation from the process command line and returns its result as an exit
 * code. wmain registers an assembly resolver and then calls ProcessPdf3DTranslatorCommandLine.
 * That method reads the input, output and job arguments, chooses import or export from the input
 * extension, and gathers runtime options. With a job ID the options come from an options file in
 * the temp folder; without one, defaults are used and also written to an options file beside the
 * output. The options configure a Pdf3d instance whose Read or Write does the translation, and any
 * exception becomes UnexpectedError.
 */
using Pdf3dTranslator;
using OblaLio.TranslatorUtilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

partial class Programs
{
    /// <summary>
    /// The attribute lets the catch block below also receive corrupted-state exceptions such as
    /// access violations, which .NET Framework otherwise does not deliver to managed handlers, so
    /// these too are logged and mapped to UnexpectedError.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    public static int ProcessPdf3DTranslatorCommandLine()
    {
        TranslatorCommandLine cmdLine = new TranslatorCommandLine(Environment.GetCommandLineArgs());

        string inputFile = null;
        // Input and output options are required; a missing option or an empty input path ends the
        // run with UnexpectedError before any file is touched.
        if (!cmdLine.TryGetStringOption(TranslatorCommandLine.InputFile, out inputFile))
            return (int)TranslatorExitCode.UnexpectedError;
        if (string.IsNullOrEmpty(inputFile))
            return (int)TranslatorExitCode.UnexpectedError;

        string outputFile = null;
        if (!cmdLine.TryGetStringOption(TranslatorCommandLine.OutputFile, out outputFile))
            return (int)TranslatorExitCode.UnexpectedError;

        string jobId = null;
        // The job ID and cancel event are optional and stay null when absent; a null or empty job
        // ID selects the command-line defaults branch below.
        if (!cmdLine.TryGetStringOption(TranslatorCommandLine.JobId, out jobId))
            jobId = null;

        string folder = null;
        // Temporary files go to the system temp folder unless a folder is passed.
        if (!cmdLine.TryGetStringOption(TranslatorCommandLine.TempFilesFolder, out folder))
            folder = Path.GetTempPath();

        // determine if the translator is importing (since it supports both import and export)
        // import is when the extension is PDF or PRC
        bool bImport = false;
        // Both tests ignore case, so "model.pdf" and "part.PRC" import, while any other extension
        // exports with the input file as the source model.
        if (inputFile.EndsWith("PDF", StringComparison.OrdinalIgnoreCase) || inputFile.EndsWith("prc", StringComparison.OrdinalIgnoreCase))
        {
            bImport = true;
        }

        int heartbeat;
        // Heartbeat defaults to 60 when it is not supplied and is passed unchanged to Pdf3d.
        if (!cmdLine.TryGetIntOption(TranslatorCommandLine.Heartbeat, out heartbeat))
            heartbeat = 60;
        string cancelEvent = null;
        if (!cmdLine.TryGetStringOption(TranslatorCommandLine.CancelEvent, out cancelEvent))
            cancelEvent = null;

        string u3dDataStorage = null;
        bool journaling = false;
        string destinationUnits = null;
        bool paperPortrait = false;
        Color backgroundColor = Color.Empty;
        ModelView[] saveViews = null;
        OblaLioTranslatorOptionsFile commonOptions = null;

        bool improveOnImport = false;
        bool improveOnExport = false;
        bool importHidden = false;
        bool useParasolid = false;
        bool bImportPmi = false;

        // when jobId is non-zero, we are in a live Translator Service environment
        // so there is an .info file from which to read runtime options
        if (!String.IsNullOrEmpty(jobId))
        {
            TranslatorCommandLine.CreateLogFileName(folder, jobId);
            string optionsFileName = TranslatorCommandLine.CreateOptionsFileName(folder, jobId);
            commonOptions = new OblaLioTranslatorOptionsFile();
            // The options file path is built from the temp folder and the job ID; if it cannot be
            // read, the job stops.
            if (!commonOptions.Read(optionsFileName))
            {
                Trace.WriteLine(String.Format("Cannot read options file: {0}", optionsFileName));
                return (int)TranslatorExitCode.UnexpectedError;
            }

            // Each optional boolean falls back to false when its option is absent.
            if (commonOptions.TryGetBooleanOption(OblaLioTranslatorOptionsFile.OblaLioJournaling, out journaling))
            {
            }
            else
            {
                journaling = false;
            }

            // The data storage option is mandatory in job mode; without it the job fails.
            if (!commonOptions.TryGetStringOption(OblaLioTranslatorOptionsFile.PdfDataStorage, out u3dDataStorage))
            {
                return (int)TranslatorExitCode.UnexpectedError;
            }

            if (commonOptions.TryGetBooleanOption(OblaLioTranslatorOptionsFile.ImproveOnImport, out improveOnImport))
            {
            }
            else
            {
                improveOnImport = false;
            }

            if(commonOptions.TryGetBooleanOption(OblaLioTranslatorOptionsFile.ImproveDataOnExport, out improveOnExport))
            {
            } else
            {
                improveOnExport = false;
            }

            if(commonOptions.TryGetBooleanOption(OblaLioTranslatorOptionsFile.EnablePmiImport, out bImportPmi))
            {
            } else
            {
                bImportPmi = false;
            }

            if (commonOptions.TryGetBooleanOption(OblaLioTranslatorOptionsFile.ImportHiddenComponents, out importHidden))
            {
            }
            else
            {
                importHidden = false;
            }

            if (commonOptions.TryGetBooleanOption(OblaLioTranslatorOptionsFile.UseParasolidModeler, out useParasolid))
            {
            }
            else
            {
                useParasolid = false;
            }

            // Page orientation, background color and saved views apply only when exporting.
            if (!bImport)
            {
                bool bportrait;
                if (commonOptions.TryGetBooleanOption(OblaLioTranslatorOptionsFile.PaperPortrait, out bportrait))
                {
                    paperPortrait = bportrait;
                }
                else
                {
                    paperPortrait = false;
                }

                if (!commonOptions.TryGetColorOption(OblaLioTranslatorOptionsFile.BackgroundColor, out backgroundColor))
                {
                    // In job mode a missing background defaults to black, while the command-line
                    // branch uses white.
                    backgroundColor = Color.Black;
                }

                int viewCount;
                if (!commonOptions.TryGetIntOption(OblaLioTranslatorOptionsFile.ViewCount, out viewCount))
                {
                    OblaLio.Debug.UnexpectedCase("No views");
                }
                else
                {
                    List<ModelView> views = new List<ModelView>();
                    // Option names are the View key followed by an index from 0 to viewCount - 1.
                    // An entry that cannot be read is reported and skipped, so saveViews may be
                    // shorter than the count, and saveViews stays null when no count is given.
                    for (int n = 0; n < viewCount; n++)
                    {
                        ModelView view = new ModelView();
                        string optionName = String.Format("{0}{1}", OblaLioTranslatorOptionsFile.View, n);
                        if (commonOptions.TryGetModelViewOption(optionName, out view))
                        {
                            views.Add(view);
                        }
                        else
                        {
                            OblaLio.Debug.UnexpectedCase("No " + optionName);
                        }
                    }
                    saveViews = new ModelView[views.Count];
                    views.CopyTo(saveViews);

                }
            }

            if (!commonOptions.TryGetStringOption(OblaLioTranslatorOptionsFile.DestUnits, out destinationUnits))
            {
                destinationUnits = null;
            }
        }
        // running from the command line - set runtime options to defaults
        else
        {
            // Command-line runs use fixed defaults: file data storage, improvement on both import
            // and export, hidden components imported, PMI import off, and no saved views or
            // destination units.
            string translatorDirectory = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            // runtime options
            journaling = false;
            u3dDataStorage = PdfDataStorage.File.ToString();

            // export options
            improveOnExport = true;
            paperPortrait = false;
            backgroundColor = Color.White;
            saveViews = null;
            destinationUnits = null;

            // import options
            improveOnImport  = true;
            importHidden     = true;
            bImportPmi       = false;

            useParasolid     = false;

            String outputFolder = Path.GetDirectoryName(outputFile);

            string logFileName = Path.Combine(outputFolder, Path.GetFileNameWithoutExtension(inputFile) + ".log");
            // Old log and options files named after the input are deleted from the output folder
            // first, so nothing from an earlier run is kept.
            if (File.Exists(logFileName))
                File.Delete(logFileName);

            string optionsFile = Path.Combine(outputFolder, Path.GetFileNameWithoutExtension(inputFile) + "_opt.txt");
            if(File.Exists(optionsFile))
                File.Delete(optionsFile);

            // Only the options for the chosen direction are written, and DestUnits only when it is
            // set, which never happens on this path.
            OblaLioTranslatorOptionsFile opts = new OblaLioTranslatorOptionsFile();
            opts.AddOption(OblaLioTranslatorOptionsFile.TranslatorDirectory, translatorDirectory);
            opts.AddOption(OblaLioTranslatorOptionsFile.OblaLioJournaling, journaling);    
            opts.AddOption(OblaLioTranslatorOptionsFile.PdfDataStorage, u3dDataStorage);
            if (bImport)
            {
                opts.AddOption(OblaLioTranslatorOptionsFile.ImproveOnImport, improveOnImport);
                opts.AddOption(OblaLioTranslatorOptionsFile.ImportHiddenComponents, importHidden);
                opts.AddOption(OblaLioTranslatorOptionsFile.EnablePmiImport, bImportPmi);
            }
            else
            {
                opts.AddOption(OblaLioTranslatorOptionsFile.ImproveDataOnExport, improveOnExport);
                opts.AddOption(OblaLioTranslatorOptionsFile.PaperPortrait, paperPortrait);
                opts.AddOption(OblaLioTranslatorOptionsFile.BackgroundColor, backgroundColor);
                if (!String.IsNullOrEmpty(destinationUnits))
                    opts.AddOption(OblaLioTranslatorOptionsFile.DestUnits, destinationUnits);
            }

            opts.Write(optionsFile);
        }

        // The comparison is case-sensitive, so only the exact File name enables file storage; any
        // other value passes false to Pdf3d.
        bool bDataStorageIsFile = (String.Compare(u3dDataStorage, PdfDataStorage.File.ToString(), false) == 0);
        TranslatorExitCode retValTest = TranslatorExitCode.Success;
        try
        {
            // The using block disposes the translator even when Read or Write throws.
            using (Pdf3d pdf3D = new Pdf3d(bDataStorageIsFile, journaling, improveOnImport, importHidden, heartbeat, cancelEvent, destinationUnits, improveOnExport, useParasolid, paperPortrait, backgroundColor, saveViews, bImportPmi))
            {

                if (bImport)
                {
                    retValTest = pdf3D.Read(inputFile, outputFile);
                }
                else
                {
                    retValTest = pdf3D.Write(inputFile, outputFile);
                }
            }
        }
        catch (Exception ex)
        {
            // The exception text is logged together with a stack trace taken at this catch site,
            // then the trace is flushed so the log is written before the process exits.
            string message = ex.ToString();

            OblaLio.DebugOrTrace.WriteLine(message);
            StackTrace s = new StackTrace(true);
            string stackTrace = s.ToString();
            OblaLio.DebugOrTrace.WriteLine(stackTrace);
            System.Diagnostics.Trace.Flush();
            retValTest = TranslatorExitCode.UnexpectedError;
        }

        int exitCode = (int)retValTest;
        return exitCode;
    }

    /// <summary>
    /// Loads a missing assembly by its simple name from two folders above the base directory, where
    /// OblaLio.exe is expected.
    /// </summary>
    static Assembly ResolveAssemblyFromBaseDirectory(object sender, ResolveEventArgs args)
    {
        try
        {
            // The simple name is the text before the first comma of the display name, so "Foo,
            // Culture=neutral" looks for "Foo.dll". A name without a comma makes Substring throw,
            // which is caught and yields null.
            string name = args.Name.Substring(0, args.Name.IndexOf(','));
            var executableFile = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + @"..\..\");
            var oblaLioExe = Path.Combine(executableFile, "OblaLio.exe");
            // A missing executable is only traced; the load is still attempted.
            if (!File.Exists(oblaLioExe))
            {
                Trace.WriteLine(string.Format("Could not locate OblaLio at: {0}", oblaLioExe));
            }
            var file = Path.Combine(executableFile, name + ".dll");
            Trace.WriteLine("Loading: " + file);
            return Assembly.LoadFrom(file);
        }
        catch (Exception e)
        {
            Trace.WriteLine(e.Message);
        }

        // Returning null lets the runtime report its original load failure.
        return null;
    }

    [HandleProcessCorruptedStateExceptions]
    static int wmain()
    {

        // The resolver is registered before ProcessPdf3DTranslatorCommandLine is called, so the
        // dependencies that method needs can be resolved when it is first compiled and run; wmain
        // itself references none of those types.
        AppDomain.CurrentDomain.AssemblyResolve += ResolveAssemblyFromBaseDirectory;
        return ProcessPdf3DTranslatorCommandLine();
    }
}
