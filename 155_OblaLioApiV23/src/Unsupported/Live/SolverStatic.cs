using System;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Unsupported.Live
{
  /// <summary>
  /// A non-generated static object to forward each solver function to the remoting channel.
  /// </summary>
  internal class SolverStatic : RemoteStatic
  {
    public void StartSolver()
    {
      // Start, pause and reset are marshalled to the main thread. Fidelity and the other
      // properties run on the calling thread.
      ScriptHelper.ExecuteAllOnMainThread(ApplicationHelper.Instance.StartSolver);
    }

    public void PauseSolver()
    {
      ScriptHelper.ExecuteAllOnMainThread(ApplicationHelper.Instance.PauseSolver);
    }

    public void ResetSolver()
    {
      ScriptHelper.ExecuteAllOnMainThread(ApplicationHelper.Instance.ResetSolver);
    }

    public double Fidelity
    {
      get
      {
        return ApplicationHelper.Instance.SolverFidelity;
      }
      set
      {
        // Accepts 0 to 1 inclusive. It is stored as a float, so precision is reduced, for example
        // 0.1 is stored as about 0.100000001.
        if (value < 0 || value > 1)
        {
          throw new InvalidOperationException("Fidelity should be between 0 and 1.");
        }

        ApplicationHelper.Instance.SolverFidelity = (float) value;
      }
    }

    public uint TestingResolution
    {
      set
      {
        // Both bounds are inclusive. Because the type is uint, a value below 1 can only be 0.
        if (value < 1 || value > 1000000)
        {
          throw new InvalidOperationException("Number of voxels should be between 1 and 1M.");
        }

        ApplicationHelper.Instance.SetSolverTestingResolution(value);
      }
    }

    public bool SolverConverged { get { return ApplicationHelper.Instance.SrSolverConverged; } }

    public double CurrentSimulationTime
    {
      get
      {
        // The transient check comes first, so a static simulation fails here before the time is
        // read.
        if (!ApplicationHelper.Instance.SrIsTransientSolver)
        {
          throw new InvalidOperationException("This is not a transient simulation.");
        }

        var currentTime = ApplicationHelper.Instance.SrCurrentTransientSolverTime;
        // The time is nullable. A null value means it cannot be read yet, and it is reported as an
        // exception rather than returned as zero.
        if (currentTime == null)
        {
          throw new InvalidOperationException("Current simulation time is invalid or cannot be requested at this time.");
        }

        return (double) currentTime;
      }
    }

    public double EndTime
    {
      set
      {
        if (!ApplicationHelper.Instance.SrIsTransientSolver)
        {
          throw new InvalidOperationException("Solver end time cannot be set for a static simulation.");
        }

        // The end time is narrowed to float before it is passed on, so large or very precise
        // values lose accuracy.
        ApplicationHelper.Instance.SetTransientSolverEndTime((float) value);
      }
    }
  }
}
