/*
 * Wraps a TimeObjectIntervalWrapper behind IApolloTimeInterval, forwarding start time, end time
 * and the all-times query to it and releasing it on disposal. The public Create builds a new
 * wrapper from two times. The internal Create and GetTimeObjectIntervalWrapper let code in this
 * assembly pass wrappers in and get them back out.
 */
using ApolloSolutionDefinitionManaged;
using OblaLio.Geometry;

namespace OblaLio.SpecialResultsFoundation
{
    public class ApolloTimeInterval : IApolloTimeInterval
    {
        private TimeObjectIntervalWrapper timeIntervalWrapper;
        private bool disposedValue;

        public static IApolloTimeInterval Create(double startTime, double endTime)
          => new ApolloTimeInterval(new TimeObjectIntervalWrapper(startTime, endTime));

        public static double Infinity => TimeObjectIntervalWrapper.Infinity;

        internal static IApolloTimeInterval Create(TimeObjectIntervalWrapper timeIntervalWrapper)
          => new ApolloTimeInterval(timeIntervalWrapper);

        internal ApolloTimeInterval(TimeObjectIntervalWrapper timeIntervalWrapper)
        {
            this.timeIntervalWrapper = timeIntervalWrapper;
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other IApolloTimeInterval implementation,
        /// so only instances of this class can be unwrapped.
        /// </summary>
        internal static TimeObjectIntervalWrapper GetTimeObjectIntervalWrapper(
          IApolloTimeInterval timeInterval)
        {
            return ((ApolloTimeInterval)timeInterval).timeIntervalWrapper;
        }

        public double EndTime { get => timeIntervalWrapper.EndTime; set => timeIntervalWrapper.EndTime = value; }

        public double StartTime { get => timeIntervalWrapper.StartTime; set => timeIntervalWrapper.StartTime = value; }

        public bool IsDefinedForAllTimes() => timeIntervalWrapper.IsDefinedForAllTimes();

        /// <summary>
        /// disposedValue makes repeated Dispose calls release the wrapper only once, and a null
        /// wrapper is skipped.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (timeIntervalWrapper != null)
                    {
                        timeIntervalWrapper.Dispose();
                    }
                }
                disposedValue = true;
            }
        }

        public void Dispose() => Dispose(true);
    }
}
