/*
 * A solver with time settings: a fixed increment or automatic stepping, an end time that may be
 * disabled, time result filtering and a read-only current time.
 */
namespace ApolloAdapter
{
    public interface IApolloTransientSolver : IApolloSolver
    {
        #region Properties

        bool TimeResultFiltering { get; set; }

        bool AutoTimeStepping { get; set; }

        float TimeIncrement { get; set; }

        float CurrentTime { get; }

        double EndTime { get; set; }

        bool EndTimeDisabled { get; }

        #endregion
    }
}
