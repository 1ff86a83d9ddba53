using System;
using System.Diagnostics;
using OblaLio.TranslatorUtilities;

/// <summary>
/// The visualization translator's command line and the native pieces its glue calls and no file of the part holds.
/// The conversion itself runs in the 3D InterOp library (stubs/SpaIop), which is not here.
/// </summary>
internal partial class Module1 {
    /// <summary>How much the translator traces (SetVerbosity).</summary>
    internal static verbosity_level verbosityLevel;

    /// <summary>
    /// Reads the translator command line (input and output required) and converts the input's visualization data
    /// through the 3D InterOp library. Without an input or an output the input cannot be read (InputFileError); the
    /// library that reads the formats is not here, so every input is unsupported (UnsupportedInput).
    /// </summary>
    internal static int ProcessCommandLine(string[] args) {
        TranslatorCommandLine translatorCommandLine = new TranslatorCommandLine(args);
        string inputFile;
        string outputFile;
        if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.InputFile, out inputFile) ||
            !translatorCommandLine.TryGetStringOption(TranslatorCommandLine.OutputFile, out outputFile)) {
            return (int)ScIopVisTranslatorExitCode.InputFileError;
        }
        Trace.WriteLine(string.Format("Cannot convert {0}: the 3D InterOp library is not here", inputFile));
        return (int)ScIopVisTranslatorExitCode.UnsupportedInput;
    }

    /// <summary>
    /// A large block (4096 bytes or more) of the C runtime's allocator, which aligns it; here from the process heap,
    /// as @new.
    /// </summary>
    internal static unsafe void* AllocateLarge(ulong bytes) {
        return @new(bytes);
    }

    /// <summary>
    /// Takes a node's colour from its attributes: native code of the translator over the library, not here; it
    /// takes nothing.
    /// </summary>
    internal static unsafe void ProcessAttributesRGBColor(SPAIopVisuNode.SPAIopVisuNodeType iNodeType, SPAIopVisuAttributes* iAttributes) {
    }

    /// <summary>
    /// Takes a node's transparency from its attributes: native code of the translator over the library, not here; it
    /// takes nothing.
    /// </summary>
    internal static unsafe void ProcessAttributesAlphaColor(SPAIopVisuNode.SPAIopVisuNodeType iNodeType, SPAIopVisuAttributes* iAttributes) {
    }

    /// <summary>
    /// Takes a text node's font from its attributes: native code of the translator over the library, not here; it
    /// takes nothing.
    /// </summary>
    internal static unsafe void ProcessAttributesFont(SPAIopVisuNode.SPAIopVisuNodeType iNodeType, SPAIopVisuAttributes* iAttributes) {
    }
}
