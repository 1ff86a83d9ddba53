using System;
using System.Linq;
using ApolloSolutionDefinitionManaged;

namespace OblaLio.SpecialResultsFoundation
{
    /// <summary>
    /// Global location is the location with no transformation from the global space. Points in a global location are specified in global units and coordinates.
    /// </summary>
    public class ApolloGlobalLocation : ApolloLocation, IApolloGlobalLocation
    {
        /// <summary>
        /// Gets the result location representing the global location information.
        /// </summary>
        private static ApolloGlobalLocation instance;

        /// <summary>
        /// The global location which all other results would be relative to by default
        /// </summary>
        public static ApolloGlobalLocation Instance
        {
            get
            {
                // Created on first access; later calls return the same frame.
                if (instance == null)
                {
                    instance = new ApolloGlobalLocation();
                }
                return instance;
            }
        }

        /// <summary>
        /// This is null if locationWrapper holds any other wrapper type.
        /// </summary>
        internal GlobalLocationWrapper GlobalLocationWrapper { get => this.locationWrapper as GlobalLocationWrapper; }

        private ApolloGlobalLocation() : base()
        {
            // Every frame shares the single GlobalLocationWrapper instance, so no transformation
            // is ever applied.
            this.locationWrapper = GlobalLocationWrapper.Instance;
        }


        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        ///   <c>true</c> if the specified object  is equal to the current object; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            ApolloGlobalLocation other = obj as ApolloGlobalLocation;
            // A null argument or any other location type is never equal.
            if (other == null)
                return false;

            // Equality goes by the wrapped native location, not by reference, so two frames
            // holding equal wrappers compare equal.
            return GlobalLocationWrapper.Equals(other.GlobalLocationWrapper);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash comes from the same wrapper that Equals compares, so equal frames hash
            // alike.
            return this.GlobalLocationWrapper.GetHashCode();
        }
    }
}
