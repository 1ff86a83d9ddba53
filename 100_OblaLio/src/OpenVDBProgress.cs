/*
 * Adapts a progress tracker into a callback that advances it by positive step counts. The callback
 * returns false once the current session reports an interruption, so the caller can stop.
 */
using System;
using OblaLio;
using OblaLio.UserInterface;

internal class OpenVDBProgress : IDisposable
{
  private IProgressTrackerTask m_progressTrackerTask = null;

  public OpenVDBProgress(IProgressTrackerTask progressTrackerTask)
  {
    m_progressTrackerTask = progressTrackerTask;
  }

  ~OpenVDBProgress()
  {
    this.Dispose(false);
  }

  /// <summary>
  /// Zero or negative steps skip the tracker but still check for an interruption. The result is
  /// true unless Session.Current.Interrupted is set.
  /// </summary>
  public bool SetProgress(Int32 step)
  {
    var result = true;

    var progressTrackerTask = m_progressTrackerTask;
    if (progressTrackerTask != null && step > 0)
    {
      progressTrackerTask.Step(step);
    }

    result = OblaLio.UserInterface.Session.Current.Interrupted ? false : result;

    return result;
  }

  #region Disposer
  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }

  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool disposing)
  {
    m_progressTrackerTask = null;
  }
  #endregion
}
