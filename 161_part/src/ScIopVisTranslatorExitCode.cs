/// <summary>
/// The translator's outcome, as ConvertInteropResult reads it from the library's result: success
/// first (0, the process convention), then the failure kinds in the order it tests them.
/// </summary>
internal enum ScIopVisTranslatorExitCode
{
    Success,
    ConversionWarning,
    InputFileError,
    EmptyInput,
    UnsupportedInput,
    LicenseError,
}
