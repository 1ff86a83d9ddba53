/// <summary>
/// How much the translator traces (Module1.SetVerbosity keeps it in verbosityLevel). No caller names a level.
/// </summary>
internal enum verbosity_level
{
}
