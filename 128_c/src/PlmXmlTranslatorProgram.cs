/// <summary>
/// The entry of PlmXmlTranslator.exe: the program's own entry point is Module1.wmain, which reads the process
/// command line itself.
/// </summary>
internal static class PlmXmlTranslatorProgram
{
    internal static int Main()
    {
        return Module1.wmain();
    }
}
