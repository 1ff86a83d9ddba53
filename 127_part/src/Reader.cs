// The Parasolid translator's reader: native code of the program's own (it receives the part through the Parasolid
// kernel's PK interface) whose body is not in the repository; only the managed glue around it is. With no kernel
// here, no part is received: Run answers Failed and writes nothing.
using System;
using System.Diagnostics;
using OblaLio.TranslatorUtilities;

internal class Reader : IDisposable
{
    ParasolidTranslator m_translator;
    string m_translatorDirectory;
    string m_outputFileVersion;
    string m_readWriteMode;

    public Reader(ParasolidTranslator translator, string translatorDirectory, string outputFileVersion, string readWriteMode)
    {
        m_translator = translator;
        m_translatorDirectory = translatorDirectory;
        m_outputFileVersion = outputFileVersion;
        m_readWriteMode = readWriteMode;
    }

    public TranslatorExitCode Run(string inputFile, string outputFile)
    {
        Trace.WriteLine(string.Format("Cannot read {0}: the Parasolid kernel is not here", inputFile));
        return TranslatorExitCode.Failed;
    }

    void IDisposable.Dispose()
    {
    }
}
