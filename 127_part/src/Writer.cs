// The Parasolid translator's writer: native code of the program's own (it transmits the bodies through the
// Parasolid kernel's PK interface) whose body is not in the repository; only the managed glue around it is. With no
// kernel here, nothing is transmitted: Run answers Failed and writes no file.
using System;
using System.Diagnostics;
using OblaLio.TranslatorUtilities;

internal class Writer : IDisposable
{
    ParasolidTranslator m_translator;
    string m_translatorDirectory;
    string m_outputFileVersion;

    public Writer(ParasolidTranslator translator, string translatorDirectory, string outputFileVersion)
    {
        m_translator = translator;
        m_translatorDirectory = translatorDirectory;
        m_outputFileVersion = outputFileVersion;
    }

    public TranslatorExitCode Run(string inputFile, string outputFile)
    {
        Trace.WriteLine(string.Format("Cannot write {0}: the Parasolid kernel is not here", outputFile));
        return TranslatorExitCode.Failed;
    }

    void IDisposable.Dispose()
    {
    }
}
