using ApolloSolutionDefinitionManaged;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio
{
    /// <summary>
    /// IAccelerationSolutionItem manages a Solution item definition of the list of 
    /// solution item definitions managed by a ApolloSolutionManager object.
    /// The name property of a AccelerationSolutionItem must be unique within its corresponding 
    /// ApolloSolutionManager.
    /// </summary>
    public class AccelerationSolutionItem : ApolloSolutionItem, IAccelerationSolutionItem
    {
        /// <summary>
        /// Creates new IAccelerationSolutionItem object.
        /// </summary>
        /// <returns>A new IAccelerationSolutionItem instance.</returns>
        public static IAccelerationSolutionItem Create()
        {
            // A new wrapper per item, so the X, Y and Z accelerations start at the wrapper's
            // defaults.
            return new AccelerationSolutionItem(new AccelerationWrapper());
        }

        internal AccelerationSolutionItem(AccelerationWrapper accelerationWrapper)
            : base(accelerationWrapper, false)
        { 
        }

        private AccelerationWrapper SolutionItem
        {
            // Null if the base holds a different wrapper type; X, Y and Z would then throw
            // NullReferenceException.
            get { return (solutionItemWrapper as AccelerationWrapper); }
        }
        
        /// <summary>
        /// X property of AccelerationSolutionItem.
        /// </summary>
        public Acceleration X
        {
            get { return SolutionItem.X; }
            set { SolutionItem.X = value; }
        }

        /// <summary>
        /// Y property of AccelerationSolutionItem.
        /// </summary>
        public Acceleration Y
        {
            get { return SolutionItem.Y; }
            set { SolutionItem.Y = value; }
        }

        /// <summary>
        /// Z property of AccelerationSolutionItem.
        /// </summary>
        public Acceleration Z
        {
            get { return SolutionItem.Z; }
            set { SolutionItem.Z = value; }
        }

        /// <summary>
        /// Override this method to create a copy of the solution item.
        /// </summary>
        /// <returns>Copy of the solution item.</returns>
        protected override IApolloSolutionItem CopySolutionItemInternal()
        {
            // Acceleration items always copy to null, so copy callers must handle null.
            return null;
        }

        /// <summary>
        /// Retrieves copy of solution item.
        /// </summary>
        /// <returns>Copy of the solution item.</returns>
        public override IApolloSolutionItem CopySolutionItem()
        {
            return CopySolutionItemInternal();
        }
    }
}
