using System.Runtime.Serialization;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// The progenitor key of a recorded object as version 18 replay data stores it. The replay
    /// known-type lists name it so that such data still reads; no file reads what it held, so it
    /// keeps nothing.
    /// </summary>
    [DataContract]
    public class ProgenitorReplayKey
    {
    }
}
