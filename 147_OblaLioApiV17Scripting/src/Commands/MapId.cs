/*
 * Wraps one string identifier; the constructor stores it unchecked, and Id stays settable
 * afterward.
 */
namespace OblaLio.Api.V17.Scripting.Commands
{
    public class MapId
    {
        public string Id { get; set; } 
        public MapId(string id)
        {
            Id = id;
        }
    }
}
