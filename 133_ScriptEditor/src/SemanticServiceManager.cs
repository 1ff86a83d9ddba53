/*
 * Exposes one shared instance that starts the global semantic parser service on first use, and
 * forwards queries and parse requests to that service.
 */
using ActiproSoftware.SyntaxEditor;

namespace ScriptEditor
{
    public class SemanticServiceManager
    {
        private static SemanticServiceManager _instance;

        public static SemanticServiceManager Instance()
        {
            // Created lazily. The first call to Instance() is what starts the parser service.
            return _instance ?? (_instance = new SemanticServiceManager());
        }

        private SemanticServiceManager()
        {
            SemanticParserService.Start();
        }

        public static bool IsInitialized()
        {
            // Reports whether Instance() has been called, without creating the instance.
            return _instance != null;
        }

        public bool IsRunning => SemanticParserService.IsRunning;

        public SemanticParserServiceRequest[] GetPendingRequests => SemanticParserService.GetPendingRequests;

        public bool IsBusy => SemanticParserService.IsBusy;

        public int PendingRequestCount => SemanticParserService.PendingRequestCount;

        public int RemovePendingRequest(string parseHashKey)
        {
            // Returns the count reported by the service for removing requests with this hash key.
            return SemanticParserService.RemovePendingRequests(parseHashKey);
        }

        public bool HasPendingRequest(string parseHashKey)
        {
            return SemanticParserService.HasPendingRequest(parseHashKey);
        }

        public void Parse(SemanticParserServiceRequest request )
        {
            SemanticParserService.Parse(request);
        }

        /// <summary>
        /// Static, so it can run whether or not Instance() was ever called. Any exception thrown
        /// while stopping the service is discarded.
        /// </summary>
        public static void Dispose()
        {
            try
            {
                SemanticParserService.Stop();
            }
            catch
            {
            }          
        }
    }
}
