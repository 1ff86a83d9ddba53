/*
 * Builds a session's core model manager by wrapping the given native model manager in CyroTraCore.
 */
using OblaLio.ElroNia;

namespace OblaLio.CyroTra
{
    public static class CyroTraFactory
    {
        public static IMelmedexCoreModelManager CreateSessionModelManager(IMelmedexNativeModelManager nativeModelManager)
        {
            // Each call returns a new instance; nothing is cached or shared between sessions.
            return new CyroTraCore(nativeModelManager);
        }
    }
}
