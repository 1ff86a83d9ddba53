using System.Runtime.Serialization;

namespace OblaLio.Commands.ScriptObject.V1
{
    /// <summary>
    /// The connection graph of a body that version 18 replay data stores with a recorded command.
    /// The replay known-type lists name it so that such data still reads; no file reads what it
    /// held, so it keeps nothing.
    /// </summary>
    [DataContract]
    public class ReplayBodyGraph
    {
    }
}
