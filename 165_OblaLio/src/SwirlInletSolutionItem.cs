using ApolloSolutionDefinitionManaged;
using UnitsNet;

namespace OblaLio
{
    /// <summary>
    /// SwirlInletSolutionItem manages a Solution item definition of the list of 
    /// solution item definitions managed by a ApolloSolutionManager object.
    /// The name property of a SwirlInletSolutionItem must be unique within its corresponding 
    /// ApolloSolutionManager.
    /// </summary>
    public class SwirlInletSolutionItem : ApolloSolutionItem, ISwirlInletSolutionItem
    {
        /// <summary>
        /// Creates new ISwirlInletSolutionItem object.
        /// </summary>
        /// <returns>A new ISwirlInletSolutionItem instance.</returns>
        public static ISwirlInletSolutionItem Create()
        {
            // Each item gets its own wrapper, so the X, Y, Z speeds and the velocity start at the
            // wrapper's defaults.
            return new SwirlInletSolutionItem(new SwirlInletWrapper());
        }

        internal SwirlInletSolutionItem(SwirlInletWrapper swirlInletWrapper) 
            : base(swirlInletWrapper, false) 
        { 
        }

        private SwirlInletWrapper SolutionItem
        {
            // A wrapper of another type gives null here, and every property access then throws
            // NullReferenceException.
            get { return solutionItemWrapper as SwirlInletWrapper; }
        }
        
        /// <summary>
        /// X property of SwirlInletSolutionItem.
        /// </summary>
        public RotationalSpeed X
        {
            // X, Y and Z are rotational speeds per axis, while Velocity below is a linear speed.
            get { return SolutionItem.X; }
            set { SolutionItem.X = value; }
        }

        /// <summary>
        /// Y property of SwirlInletSolutionItem.
        /// </summary>
        public RotationalSpeed Y
        {
            get { return SolutionItem.Y; }
            set { SolutionItem.Y = value; }
        }

        /// <summary>
        /// Z property of SwirlInletSolutionItem.
        /// </summary>
        public RotationalSpeed Z
        {
            get { return SolutionItem.Z; }
            set { SolutionItem.Z = value; }
        }        

        /// <summary>
        /// Velocity property of SwirlInletSolutionItem.
        /// </summary>
        public Speed Velocity
        {
            get { return SolutionItem.Velocity; }
            set { SolutionItem.Velocity = value; }
        }
        
        /// <summary>
        /// Override this method to create a copy of the solution item.
        /// </summary>
        /// <returns>Copy of the solution item.</returns>
        protected override IApolloSolutionItem CopySolutionItemInternal()
        {
            // No wrapper means no copy; null is returned, not an exception.
            if (solutionItemWrapper == null)
            {
                return null;
            }

            ISwirlInletSolutionItem solutionItem = SwirlInletSolutionItem.Create();
            // The name, the three rotational speeds and the velocity are carried over to the copy.
            solutionItem.Name = solutionItemWrapper.Name;
            SwirlInletSolutionItem swirlCopy = (SwirlInletSolutionItem)solutionItem;
            swirlCopy.X = X;
            swirlCopy.Y = Y;
            swirlCopy.Z = Z;
            swirlCopy.Velocity = Velocity;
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
