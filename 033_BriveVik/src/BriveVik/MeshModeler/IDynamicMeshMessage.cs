/*
 * Declares a meshing message that compares messages, registers a repair handler for a subscriber,
 * and takes an Update call with a remove flag.
 */
namespace BriveVik.MeshModeler
{
	using System.Collections.Generic;
	using LorlaLin;
	using OblaLio;

	public interface IDynamicMeshMessage : IMeshingMessage, IEqualityComparer<IMeshingMessage>
	{
		void HandleItemRepaired(INotifyDisposed subscriber, DynamicMessageHandler handler);
		void Update(bool remove);
	}
}
