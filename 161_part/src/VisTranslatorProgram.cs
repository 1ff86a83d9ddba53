/// <summary>
/// The entry of VisTranslator.exe: the program's own entry point is Module1.main.
/// </summary>
internal static class VisTranslatorProgram
{
    internal static int Main(string[] args)
    {
        return Module1.main(args);
    }
}
