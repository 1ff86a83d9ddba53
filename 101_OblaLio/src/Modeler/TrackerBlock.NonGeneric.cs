using System;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Helper class that automatically starts/stops/commits an <see cref="ITracker"/>.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    public class TrackerBlock : TrackerBlock<ITracker>
    {
        // ********************
        // methods
        // ********************

        /// <summary>
        /// Creates a <see cref="TrackerBlock"/>.
        /// </summary>
        /// <param name="tracker">The Tracker</param>
        /// <exception cref="ArgumentNullException">tracker was null.</exception>
        public TrackerBlock(ITracker tracker)
            : base(tracker)
        {
        }
    }
}
