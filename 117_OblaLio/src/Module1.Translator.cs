using System;
using System.Diagnostics;
using OblaLio.TranslatorUtilities;

internal partial class Module1
{
    /// <summary>
    /// The Rhino translator's work on its command line: without an input (-i) and an output (-o) file
    /// it ends with InvalidInputFile; else the file cannot be read, as the openNURBS toolkit is not here
    /// (stubs/OpenNURBS), and it ends with Failed.
    /// </summary>
    internal static int ProcessRhinoTranslatorCommandLine()
    {
        TranslatorCommandLine translatorCommandLine = new TranslatorCommandLine(Environment.GetCommandLineArgs());
        string inputFile;
        string outputFile;
        if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.InputFile, out inputFile) ||
            !translatorCommandLine.TryGetStringOption(TranslatorCommandLine.OutputFile, out outputFile))
        {
            return (int)TranslatorExitCode.InvalidInputFile;
        }
        Trace.WriteLine(string.Format("Cannot read {0}: the openNURBS toolkit is not here", inputFile));
        return (int)TranslatorExitCode.Failed;
    }
}
