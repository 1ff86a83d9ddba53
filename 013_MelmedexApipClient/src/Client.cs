namespace Melmedex.Apip.Client
{
    /// <summary>
    /// Logs one named event to the analytics server (Program.IssueAPIP sends the licence information with it, after
    /// the configuration's global, region and user checks): the event goes out through the native client.
    /// </summary>
    public class Client
    {
        readonly IApipClientInfo clientInfo;

        public Client(IConfigurationFilesProvider filesProvider, IApipClientInfo clientInfo)
        {
            this.clientInfo = clientInfo;
        }

        /// <summary>
        /// Sends the event's value under its name in one message; a native failure throws to the caller.
        /// </summary>
        public ApipResult LogEvent(ApipEvent apipEvent)
        {
            var client = new ApipClient(clientInfo);
            client.Start();
            client.AddData(apipEvent.name, apipEvent.value);
            client.SendAll();
            client.Stop();
            return new ApipResult { Success = true };
        }
    }

    /// <summary>
    /// A named analytics event with its value.
    /// </summary>
    public class ApipEvent
    {
        public string name;
        public string value;
    }

    /// <summary>
    /// What logging an event gave.
    /// </summary>
    public class ApipResult
    {
        public bool Success { get; set; }
    }
}
