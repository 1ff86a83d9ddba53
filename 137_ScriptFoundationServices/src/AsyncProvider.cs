/*
 * Holds one shared, lazily created instance that carries an optional async service and reports
 * whether it is waiting.
 */
namespace ScriptFoundation.Services
{
    public class AsyncProvider
    {
        private static AsyncProvider _instance;

        private AsyncProvider()
        {
        }

        public static AsyncProvider Instance => _instance ?? (_instance = new AsyncProvider());

        public IAsyncService Service { get; set; } = null;

        /// <summary>
        /// False whenever no service is assigned.
        /// </summary>
        public bool IsWaitingForAsync => (Service != null) && Service.IsWaitingForAsync;
    }
}
