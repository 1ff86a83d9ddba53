using System.Runtime.Serialization;

namespace OblaLio.Commands.ScriptObject.V1
{
    /// <summary>
    /// The key that names an edge in a recorded command's connections, as version 18 replay data
    /// stores it. The replay known-type lists name it so that such data still reads; no file reads
    /// what it held, so it keeps nothing.
    /// </summary>
    [DataContract]
    public class ReplayEdgeConnectionKey
    {
    }
}
