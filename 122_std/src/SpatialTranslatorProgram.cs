/// <summary>
/// The entry of SpatialTranslator.exe: the program's own entry point is Module1.wmain, which reads the
/// process command line itself.
/// </summary>
internal static class SpatialTranslatorProgram
{
    internal static int Main(string[] args)
    {
        return Module1.wmain(args);
    }
}
