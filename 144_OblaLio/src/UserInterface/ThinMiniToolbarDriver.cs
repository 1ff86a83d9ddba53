/*
 * Owns the thin-offset and baseline combo box drivers for one window id, creating both together
 * and disposing both when disposed with disposing true.
 */
namespace OblaLio.UserInterface
{
  class ThinMiniToolbarDriver : Disposable
  {
    readonly ThinOffsetComboBoxDriver thinOffsetDriver;
    readonly BaselineComboBoxDriver baselineDriver;

    public ThinMiniToolbarDriver(int windowId)
    {
      thinOffsetDriver = new ThinOffsetComboBoxDriver(windowId);
      baselineDriver = new BaselineComboBoxDriver(windowId);
    }

    #region Disposable

    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
          thinOffsetDriver.Dispose();
          baselineDriver.Dispose();
        }
      }
      finally
      {
        // Runs in finally so base disposal happens even if a driver's Dispose throws.
        base.Dispose(disposing);
      }
    }

    #endregion
  }
}
