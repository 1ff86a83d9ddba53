/*
 * Wraps one settable string identifier; nullable warnings are off, so null passes unflagged.
 */
#nullable disable

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class MapId
    {
        public string Id { get; set; }
        public MapId(string id)
        {
            this.Id = id;
        }
    }
}
