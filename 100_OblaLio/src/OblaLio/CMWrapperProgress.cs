using System;

namespace OblaLio
{
  /// <summary>
  /// Relays a connected mesh's progress to the tracker that ConnectedMesh.SetProgressTracker was given.
  /// Disposing it lets go of the tracker, so no further step reaches it.
  /// </summary>
  internal class CMWrapperProgress : IDisposable
  {
    private IProgressTrackerTask progressTracker;

    public CMWrapperProgress(IProgressTrackerTask progressTracker)
    {
      this.progressTracker = progressTracker;
    }

    public void Dispose()
    {
      this.progressTracker = (IProgressTrackerTask) null;
    }
  }
}
