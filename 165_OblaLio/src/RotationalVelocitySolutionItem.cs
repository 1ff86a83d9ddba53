using ApolloSolutionDefinitionManaged;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio
{
    /// <summary>
    /// IRotationalVelocitySolutionItem manages a Solution item definition of the list of 
    /// solution item definitions managed by a ApolloSolutionManager object.
    /// The name property of a RotationalVelocitySolutionItem must be unique within its corresponding 
    /// ApolloSolutionManager.
    /// </summary>
    public class RotationalVelocitySolutionItem : ApolloSolutionItem, IRotationalVelocitySolutionItem
    {
        /// <summary>
        /// Creates new IRotationalVelocitySolutionItem object.
        /// </summary>
        /// <returns>A new IRotationalVelocitySolutionItem instance.</returns>
        public static IRotationalVelocitySolutionItem Create()
        {
            // Each item gets its own wrapper, so the angular velocity and origin start at the
            // wrapper's defaults.
            return new RotationalVelocitySolutionItem(new RotationalVelocityWrapper());
        }

        internal RotationalVelocitySolutionItem(RotationalVelocityWrapper rotVelWrapper)
            : base(rotVelWrapper, false)
        { 
        }

        private RotationalVelocityWrapper SolutionItem
        {
            // Null if the base holds a different wrapper type; the properties below would then
            // throw NullReferenceException.
            get { return (solutionItemWrapper as RotationalVelocityWrapper); }
        }

        /// <summary>
        /// Automatic Angular velocity field
        /// </summary>
        public static double Automatic
        {
            // Sentinel value supplied by the data wrapper for an automatically set angular
            // velocity; compare against it rather than a literal.
            get { return RotationalVelocityDataWrapper.Automatic; }
        }

        /// <summary>
        /// AngularVelocity of RotationalVelocitySolutionItem.
        /// </summary>
        public RotationalSpeed[] AngularVelocity
        {
            get { return SolutionItem.AngularVelocity; }
            set { SolutionItem.AngularVelocity = value; }
        }

        /// <summary>
        /// Origin of RotationalVelocitySolutionItem.
        /// </summary>
        public double[] Origin
        {
            get { return SolutionItem.Origin; }
            set { SolutionItem.Origin = value; }
        }
        
        /// <summary>
        /// Override this method to create a copy of the solution item.
        /// </summary>
        /// <returns>Copy of the solution item.</returns>
        protected override IApolloSolutionItem CopySolutionItemInternal()
        {
            if (solutionItemWrapper == null)
            {
                return null;
            }
            // The copy keeps the name, angular velocity and origin.
            IRotationalVelocitySolutionItem solutionItem = RotationalVelocitySolutionItem.Create();
            solutionItem.Name = solutionItemWrapper.Name;
            solutionItem.AngularVelocity = AngularVelocity;
            solutionItem.Origin = Origin;
            return solutionItem;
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
