/*
 * Lets scripts export PMDB by passing a file path to PluginAddin.Instance.
 */
using SyreNor;

namespace Commands
{
    public static class Fluent
    {
        public static void ExportPMDB(string filePath)
        {
            PluginAddin.Instance.FluentExportPMDBForScripting(filePath);
        }
    }
}
