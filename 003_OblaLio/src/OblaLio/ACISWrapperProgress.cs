using System;
using System.Linq;

namespace OblaLio
{
  /// <summary>
  /// Bridges kernel progress callbacks to one progress tracker. The tracker and interrupt flag are
  /// static, so a new instance replaces the tracker for every caller.
  /// </summary>
  internal class ACISWrapperProgress
  {
    public static void SetInterrupted(bool interrupted)
    {
      m_interrupted = interrupted;
    }

    public static bool IsInterrupted()
    {
      return m_interrupted;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public ACISWrapperProgress(IProgressTrackerTask progressTracker)
    {
      ACISWrapperProgress.progressTracker = progressTracker;
      // Constructing a new instance clears any interruption left from an earlier operation.
      m_interrupted = false;
    }

    /// <summary>
    /// Called from Acis to report progress or to ask if an interruption has been requested
    /// </summary>
    /// <param name="step">-1: nothing to report, 0: set the message, otherwise: advance one step</param>
    /// <param name="message">The message to report, may be null</param>
    /// <returns>
    /// 1: continue
    /// -1: interruption has been requested
    /// </returns>
    public unsafe int Progress(int step, sbyte* message)
    {
      // Starts at -1 (interrupt) and flips to 1 only when no interruption is pending, so the
      // result is always either 1 or -1.
      int returnValue = -1;
      if (!m_interrupted)
      {
        returnValue = -returnValue;
      }

      // A step of -1 only polls for interruption; the tracker is not touched.
      if (step != -1 && progressTracker != null)
      {
        if (message != null)
        {
          // The message is read as a null-terminated signed-byte string.
          string str = new string(message);
          if (step == 0)
          {
            progressTracker.SetMessage(str);
          }
          else
          {
            progressTracker.Step(str);
          }
        }
        else
        {
          // With no message, a nonzero step still advances the tracker, and a zero step does
          // nothing visible beyond a plain Step call.
          progressTracker.Step();
        }
      }

      return returnValue;
    }

    private static IProgressTrackerTask progressTracker;

    private static bool m_interrupted;

    public static ACISWrapperProgress Instance;
  }

  internal class ACISVBWrapper
  {
    public static ACISVBWrapper Instance;

    /// <summary>
    /// The kernel's call to show its two buffers (a pointer and a length each) in view number vbNumber. No view is
    /// attached to the kernel here, so nothing is shown and the call reports false.
    /// </summary>
    public unsafe bool VBShow(void* firstArg, int firstArgLength, void* secondArg, int secondArgLength, int vbNumber)
    {
      return false;
    }
  }

}
