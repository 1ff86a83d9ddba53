namespace OblaLio.Api.V20.Modeler
{
    /// <summary>
    /// Tracks how faces and edges are divided or merged by a modeling operation (as V19's is
    /// written), with the members the V20 callers use: the program tracker an operation reports
    /// to, made on first use.
    /// </summary>
    public class Tracker : RemoteObject
    {
        private OblaLio.Modeler.ITracker tracker;

        internal OblaLio.Modeler.ITracker InternalTracker
        {
            get { return tracker ?? (tracker = new ModelerTracker()); }
        }

        /// <summary>
        /// The program tracker handed to the modeler; no V20 caller reads the events back.
        /// </summary>
        private class ModelerTracker : OblaLio.Modeler.Tracker
        {
        }
    }
}
