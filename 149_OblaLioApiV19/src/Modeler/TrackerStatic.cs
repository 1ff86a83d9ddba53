/*
 * Remote-static factory whose Create returns a new Tracker.
 */
#region


#endregion

namespace OblaLio.Api.V19.Modeler
{
    internal class TrackerStatic : RemoteStatic
    {
        public Tracker Create()
        {
            return new Tracker();
        }
    }
}
