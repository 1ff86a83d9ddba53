using System;
using ApolloSolutionDefinitionManaged;

namespace Apollo.Engine
{
    /// <summary>
    /// Defines an <see cref="EventArgs"/> class passed to an event when a point is selected
    /// </summary>
    public class PickEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PickEventArgs"/> class
        /// </summary>
        /// <param name="location">A <see cref="SurfaceLocationWrapper"/> representing the selected point.
        /// Cannot be <see langword="null"/>.</param>
        /// <exception cref="ArgumentNullException">If the value provided for <paramref name="location"/>
        /// is <see langword="null"/></exception>
        public PickEventArgs(SurfaceLocationWrapper location)
        {
            // The null check runs before assignment, so Location is never null on any constructed
            // instance and handlers can read it without checking.
            if (location == null)
            {
                // nameof keeps the reported parameter name correct if the parameter is renamed.
                throw new ArgumentNullException(nameof(location));
            }

            Location = location;
        }

        /// <summary>
        /// Gets the geometric surface location that was selected
        /// </summary>
        public SurfaceLocationWrapper Location { get; private set; }
    }
}
