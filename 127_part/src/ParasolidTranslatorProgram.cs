/// <summary>
/// The entry of ParasolidTranslator.exe: the program's own entry point is Module1.wmain, which reads the
/// process command line itself.
/// </summary>
internal static class ParasolidTranslatorProgram
{
    internal static int Main()
    {
        return Module1.wmain();
    }
}
