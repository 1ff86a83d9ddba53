using OblaLio.Api.V23;

using SyreNor.TransferComponents;

namespace SyreNor.Transfer
{
    /// <summary>
    /// The part manager part created for each part master, with its creator; later valid
    /// instances of the master become instances of that part.
    /// </summary>
    internal class CreatedPartTracker : CreatedTracker<Part, PartInfo>
    {
        public CreatedPartTracker(Preferences preferences)
            : base(preferences)
        {
        }

        public void ApplyPartActions(TransferPartComponent partComponent)
        {
            if (!SharesMaster(partComponent))
            {
                Forget(partComponent.PartMaster);
            }
        }
    }
}
