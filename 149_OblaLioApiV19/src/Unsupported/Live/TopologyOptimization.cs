namespace OblaLio.Api.V19.Unsupported.Live
{
  using System;
  using OblaLio.UserInterface;

  /// <summary>
  /// Functions in this class can be used to run a topology optimization. 
  /// It is used through the session. See
  /// <see href="/OblaLio/WorkingWithAPI/API_Basics/GettingStarted_Live/ClassHasUnsupportedAPIandNotSupportedShouldnt/">What does it mean if a class has "Unsupported API" in its description, but "Not supported" type declaration...</see>
  /// for details on session APIs and how to avoid this in the future.
  /// </summary>
  public static class TopologyOptimization
  {
    /// <summary>
    /// Created lazily on first use, without locking. Concurrent first calls may each create an
    /// instance, and the last assignment is the one kept.
    /// </summary>
    private static TopologyOptimizationStatic factory;
    private static TopologyOptimizationStatic Static => factory ?? (factory = SingleCall.Create<TopologyOptimizationStatic>());

    /// <summary>
    /// Enables topology optimization.
    /// </summary>
    public static void Enable()
    {
      Static.Enable();
    }

    /// <summary>
    /// Disables topology optimization.
    /// </summary>
    public static void Disable()
    {
      Static.Disable();
    }

    /// <summary>
    /// Sets the reduction percent. The mass of the result after optimization will be this much of the original mass.
    /// </summary>
    /// <param name="percentReduction">The percent of the original mass to aim for.</param>
    public static void SetPercentReduction(double percentReduction)
    {
      // A negative value throws ArgumentOutOfRangeException. No upper bound is checked, so values
      // above 100 are passed through.
      Static.SetTargetReduction(percentReduction);
    }

    /// <summary>
    /// Sets the inflation of the result. 0 is on the boundary of the body, while 1 would be enough to fit all other configurations inside of the resultant solution.
    /// </summary>
    /// <param name="inflation">The inflation of the result.</param>
    public static void SetInflation(double inflation)
    {
      // The value is passed through without any range check.
      Static.SetInflation(inflation);
    }

    /// <summary>
    /// Also known as simp iterations, maximum iterations is the maximum iterations.
    /// </summary>
    /// <param name="maxIterations">Maximum amount of iterations for the optimizer.</param>
    public static void SetMaxIterations(int maxIterations)
    {
      // The value is passed through unchecked, so zero or a negative count reaches the application
      // as given.
      Static.SetMaxIterations(maxIterations);
    }
  }

  /// <summary>
  /// The remoting-side object. Enable and Disable are marshalled to the main thread, while the
  /// setters call ApplicationHelper directly on the current thread.
  /// </summary>
  internal class TopologyOptimizationStatic : RemoteStatic
  {
    public void Enable()
    {
      ScriptHelper.ExecuteAllOnMainThread(() =>
                                            {
                                              ApplicationHelper.Instance.EnableTopologyOptimization(true);
                                            });
    }

    public void Disable()
    {
      ScriptHelper.ExecuteAllOnMainThread(() =>
                                            {
                                              ApplicationHelper.Instance.EnableTopologyOptimization(false);
                                            });
    }

    public void SetTargetReduction(double percentReduction)
    {
      // Zero is accepted, because only values below zero are rejected.
      if (percentReduction < 0)
      {
        throw new ArgumentOutOfRangeException("Percent reduction must be positive.");
      }
      ApplicationHelper.Instance.SetTopoOptTargetReduction(percentReduction);
    }

    public void SetInflation(double inflation)
    {
      ApplicationHelper.Instance.SetTopoOptInflation(inflation);
    }

    public void SetMaxIterations(int maxIterations)
    {
      ApplicationHelper.Instance.SetTopoOptMaxIterations(maxIterations);
    }
  }
}
