using System.Linq;

using Melmedex.Common.Interop.MelmedexBRep;

using OblaLio.Api.V23;

using SyreNor.TransferComponents;

namespace SyreNor.Transfer
{
    /// <summary>
    /// The body cell created for each weld, tracked by the weld component's first weld body.
    /// </summary>
    internal class CreatedWeldTracker : CreatedTracker<IWeld, IABrTopoCell>
    {
        public CreatedWeldTracker(Preferences preferences)
            : base(preferences)
        {
        }

        public void ApplyWeldBodyActions(TransferWeldBodyComponent weldComponent)
        {
            if (!SharesMaster(weldComponent.ParentComponent as TransferPartComponent))
            {
                Forget(weldComponent.WeldBodies.First());
            }
        }
    }
}
