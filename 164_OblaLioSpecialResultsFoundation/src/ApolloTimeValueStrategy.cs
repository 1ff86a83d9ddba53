/*
 * Holds a TimeValueStrategyWrapper that computes a value at a requested time from two time/value
 * samples, using a settable interpolation type. Create and the parameterless constructor allocate
 * a new wrapper, while the internal constructor adopts an existing one. Dispose releases whichever
 * wrapper is held.
 */
using ApolloSolutionDefinitionManaged;

namespace OblaLio.SpecialResultsFoundation
{
    public class ApolloTimeValueStrategy : IApolloTimeValueStrategy
    {
        private TimeValueStrategyWrapper timeValueStrategyWrapper;
        private bool disposedValue;

        public static ApolloTimeValueStrategy Create() => new ApolloTimeValueStrategy();

        internal TimeValueStrategyWrapper GetTimeValueStrategyWrapper() => timeValueStrategyWrapper;

        internal ApolloTimeValueStrategy()
        {
            timeValueStrategyWrapper = new TimeValueStrategyWrapper();
        }

        internal ApolloTimeValueStrategy(TimeValueStrategyWrapper timeValueStrategyWrapper)
        {
            this.timeValueStrategyWrapper = timeValueStrategyWrapper;
        }

        /// <summary>
        /// The wrapper computes the result from the two samples and the interpolation type last set
        /// through SetInterpolationType.
        /// </summary>
        public double ApplyStrategy(
          double startTime,
          double startValue,
          double endTime,
          double endValue,
          double requestedTime)
        {
            return timeValueStrategyWrapper.ApplyStrategy(startTime, startValue, endTime, endValue, requestedTime);
        }

        public InterpolationType GetInterpolationType() => timeValueStrategyWrapper.InterpolationType;

        public void SetInterpolationType(InterpolationType interpolationType)
          => timeValueStrategyWrapper.InterpolationType = interpolationType;

        /// <summary>
        /// Guarded by disposedValue so that calling Dispose more than once releases the wrapper
        /// only once; a null wrapper is skipped.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (timeValueStrategyWrapper != null)
                    {
                        timeValueStrategyWrapper.Dispose();
                    }
                }
                disposedValue = true;
            }
        }

        public void Dispose() => Dispose(true);
    }
}
