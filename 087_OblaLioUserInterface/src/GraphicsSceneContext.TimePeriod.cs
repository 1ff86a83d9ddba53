using System.Runtime.InteropServices;

namespace OblaLio.UserInterface
{
  public partial class GraphicsSceneContext
  {
    // The system timer resolution, in milliseconds, asked for through winmm; 0 leaves the
    // system's default.
    private static uint timerResolution;

    /// <summary>
    /// The timer resolution set with SetTimePeriod, in milliseconds; 0 when none is set.
    /// </summary>
    public static uint TimePeriod
    {
      get { return timerResolution; }
    }

    /// <summary>
    /// Asks the system for a timer resolution of period milliseconds, giving back the one asked
    /// for before; 0 gives it back without asking for another.
    /// </summary>
    public static void SetTimePeriod(uint period)
    {
      if (period == timerResolution)
        return;
      if (timerResolution != 0)
        timeEndPeriod(timerResolution);
      timerResolution = period;
      if (timerResolution != 0)
        timeBeginPeriod(timerResolution);
    }

    [DllImport("winmm.dll")]
    private static extern uint timeBeginPeriod(uint uPeriod);

    [DllImport("winmm.dll")]
    private static extern uint timeEndPeriod(uint uPeriod);
  }
}
