using System.Collections.Generic;
using BriveVik.MeshModeler;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.LorlaLin
{
    /// <summary>
    /// One message of a meshing run: its text, its level and the topology it names.
    /// </summary>
    public class MeshingMessage : IMeshingMessage
    {
        public MeshingMessage(string message, MeshMessageType messageType, ICollection<IMelmedexTopologyReference> objects)
        {
            Message = message;
            DebugMessage = message;
            MessageType = messageType;
            Objects = objects ?? new List<IMelmedexTopologyReference>();
        }

        public string Message { get; private set; }

        public string DebugMessage { get; private set; }

        public MeshMessageType MessageType { get; private set; }

        public ICollection<IMelmedexTopologyReference> Objects { get; set; }
    }
}
