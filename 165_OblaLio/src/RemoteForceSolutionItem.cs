using ApolloSolutionDefinitionManaged;
using UnitsNet;

namespace OblaLio
{
    /// <summary>
    /// RemoteForceSolutionItem manages a Solution item definition of the list of 
    /// solution item definitions managed by a ApolloSolutionManager object.
    /// The name property of a RemoteForceSolutionItem must be unique within its corresponding 
    /// ApolloSolutionManager.
    /// </summary>
    public class RemoteForceSolutionItem : ApolloSolutionItem, IRemoteForceSolutionItem
    {
        /// <summary>
        /// Creates new IRemoteForceSolutionItem object.
        /// </summary>
        /// <returns>A new IRemoteForceSolutionItem instance.</returns>
        public static IRemoteForceSolutionItem Create()
        {
            // Each item gets its own wrapper, so force components and origin start at the
            // wrapper's defaults.
            return new RemoteForceSolutionItem(new RemoteForceWrapper());
        }

        internal RemoteForceSolutionItem(RemoteForceWrapper remoteForceWrapper) 
            : base(remoteForceWrapper, false) 
        { 
        }

        private RemoteForceWrapper SolutionItem
        {
            // Null if the base holds another wrapper type, and every property below then throws
            // NullReferenceException.
            get { return (solutionItemWrapper as RemoteForceWrapper); }
        }
        
        /// <summary>
        /// X property of RemoteForceSolutionItem.
        /// </summary>
        public Force X
        {
            get { return SolutionItem.X; }
            set { SolutionItem.X = value; }
        }

        /// <summary>
        /// Y property of RemoteForceSolutionItem.
        /// </summary>
        public Force Y
        {
            get { return SolutionItem.Y; }
            set { SolutionItem.Y = value; }
        }

        /// <summary>
        /// Z property of RemoteForceSolutionItem.
        /// </summary>
        public Force Z
        {
            get { return SolutionItem.Z; }
            set { SolutionItem.Z = value; }
        }
        
        /// <summary>
        /// Origin property of RemoteForceSolutionItem.
        /// </summary>
        public double[] Origin
        {

            // Origin is a bare double array with no unit and no length check on this side; the
            // array goes to and from the wrapper as is.
            get { return SolutionItem.Origin; }
            set { SolutionItem.Origin = value; }
        }

        /// <summary>
        /// Override this method to create a copy of the solution item.
        /// </summary>
        /// <returns>Copy of the solution item.</returns>
        protected override IApolloSolutionItem CopySolutionItemInternal()
        {
                // A null wrapper gives a null copy rather than an exception.
                if (solutionItemWrapper == null)
                {
                    return null;
                }
                IRemoteForceSolutionItem solutionItem = RemoteForceSolutionItem.Create();
                // The copy keeps the name, the force components and the origin.
                solutionItem.Name = solutionItemWrapper.Name;
                solutionItem.X = X;
                solutionItem.Y = Y;
                solutionItem.Z = Z;
                solutionItem.Origin = Origin == null ? null : (double[])Origin.Clone();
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
