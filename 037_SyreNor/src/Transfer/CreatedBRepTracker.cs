using Melmedex.Common.Interop.MelmedexBRep;

using OblaLio.Api.V23;

using SyreNor.TransferComponents;

namespace SyreNor.Transfer
{
    /// <summary>
    /// The body cell created for each design body master.
    /// </summary>
    internal class CreatedBRepTracker : CreatedTracker<DesignBody, IABrTopoCell>
    {
        public CreatedBRepTracker(Preferences preferences)
            : base(preferences)
        {
        }

        public void ApplyPartActions(TransferPartComponent partComponent)
        {
            if (!SharesMaster(partComponent))
            {
                foreach (TransferStandardBodyComponent bodyComponent in partComponent.StandardBodyChildren)
                {
                    Forget(bodyComponent.DesignBodyMaster);
                }
            }
        }

        public void ApplyBodyActions(TransferStandardBodyComponent bodyComponent)
        {
            if (!SharesMaster(bodyComponent.ParentComponent as TransferPartComponent))
            {
                Forget(bodyComponent.DesignBodyMaster);
            }
        }
    }
}
