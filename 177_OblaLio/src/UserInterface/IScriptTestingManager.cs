/*
 * Declares a test harness for scripts. It collects scenarios and named validations, tracks
 * completion and file names, and writes results to a file or a custom directory, or through Dump
 * and printXML.
 */
namespace OblaLio.UserInterface
{
    public interface IScriptTestingManager
    {
        void SetScriptFinished(bool value);
        void AddScenario(string description);
        void WriteToCustomDir(string dir);
        void AddValidation(IWritableValidation validation, string name);
        void WriteToFile(string filePath);
        void SetFileName(string fileName);
        void OnScriptFinished(string message);
        void Dump();
        void printXML();
    }
}
