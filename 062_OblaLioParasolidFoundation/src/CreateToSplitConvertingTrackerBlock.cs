/*
 * Wraps a tracker in a CreateToSplitConvertingTracker; Commit flushes its buffered events, and a
 * null tracker leaves nothing to commit.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.ParasolidFoundation
{
  public class CreateToSplitConvertingTrackerBlock:
    TrackerBlock<CreateToSplitConvertingTracker>
  {
    public CreateToSplitConvertingTrackerBlock(ITracker tracker):
      base(tracker == null ? null: new CreateToSplitConvertingTracker(tracker)) {}
    public void Commit()
    {
      if (Tracker != null) {
        Tracker.Flush();
      }
    }
  }
}
