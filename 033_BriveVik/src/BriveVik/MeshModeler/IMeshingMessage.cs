/*
 * Declares a meshing message: user text and debug text, a message type, and a settable collection
 * of the topology it concerns.
 */
namespace BriveVik.MeshModeler
{
	using OblaLio.ElroNia.ComponentReferences;
	using System.Collections.Generic;

	public interface IMeshingMessage
	{
		string Message
		{   
			get;
		}

		string DebugMessage
		{   
			get;
		}

		MeshMessageType MessageType
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> Objects
		{   
			get;
			set;
		}
	}
}
