using Melmedex.Common.Interop.MelmedexBRep;

using OblaLio.Api.V23;

using SyreNor.TransferComponents;

namespace SyreNor.Transfer
{
    /// <summary>
    /// The body cell created for each beam master.
    /// </summary>
    internal class CreatedBeamTracker : CreatedTracker<IBeam, IABrTopoCell>
    {
        public CreatedBeamTracker(Preferences preferences)
            : base(preferences)
        {
        }

        public void ApplyPartActions(TransferPartComponent partComponent)
        {
            if (!SharesMaster(partComponent))
            {
                foreach (TransferBeamBodyComponent beamComponent in partComponent.BeamBodyChildren)
                {
                    Forget(beamComponent.BeamBodyMaster);
                }
            }
        }

        public void ApplyBeamActions(TransferBeamBodyComponent beamComponent)
        {
            if (!SharesMaster(beamComponent.ParentComponent as TransferPartComponent))
            {
                Forget(beamComponent.BeamBodyMaster);
            }
        }
    }
}
