/*
 * Provides one shared, lazily created instance carrying a FastLoad flag, which stays false until a
 * caller sets it.
 */
namespace ScriptFoundation.Services
{
    public class LoadManager
    {
        private static LoadManager _instance;

        private LoadManager()
        {
        }

        public static LoadManager Instance => _instance ?? (_instance = new LoadManager());

        public bool FastLoad { get; set; } = false;
    }
}
