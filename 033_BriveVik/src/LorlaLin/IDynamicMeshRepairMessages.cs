/*
 * Tracks mesh repair messages in an observable collection. The collection is refreshed from a
 * meshing state, or changed one message at a time. Subscribers register a handler paired with a
 * subscriber object. RepairedTopolgy takes the repaired references together with the state to work
 * against.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Melmedex.Common.Interop.AnsMeshingDriver;
using BriveVik.MeshModeler;
using OblaLio;
using OblaLio.ElroNia.ComponentReferences;

namespace LorlaLin
{
    public delegate void DynamicMessageHandler(object sender, DynamicMessageEventArgs e);

    public interface IDynamicMeshRepairMessages
    {
        bool HasErrors { get; }

        ObservableCollection<IMeshingMessage> Messages { get; }

        void UpdateMessages(IMeshingState meshState);

        void HandleMessageAdded(INotifyDisposed subscriber, DynamicMessageHandler handler);

        void RepairedTopolgy(ICollection<IMelmedexTopologyReference> repairedTopos, IMeshingState meshState);

        void RemoveMessage(IDynamicMeshMessage message);

        /// <summary>
        /// The level is BriveVik's MeshMessageType, whose values run from Unknown 0 to Internal 6.
        /// </summary>
        void AddMessage(IMelmedexTopologyReference objectId, string msg, MeshMessageType level);
    }
}
