using ApolloSolutionDefinitionManaged;
using UnitsNet;

namespace OblaLio
{
    /// <summary>
    /// RotatingWallSolutionItem Boundary Condition
    /// </summary>
    public class RotatingWallSolutionItem : ApolloSolutionItem, IRotatingWallSolutionItem
    {
        /// <summary>
        /// Creates new IRotatingWallSolutionItem object.
        /// </summary>
        /// <returns>A new IRotatingWallSolutionItem instance.</returns>
        public static IRotatingWallSolutionItem Create()
        {
            // The parameterless overload leaves the rotational speeds to the wrapper's defaults,
            // unlike the overload below.
            return new RotatingWallSolutionItem(new RotatingWallWrapper());
        }

        /// <summary>
        /// Creates new IRotatingWallSolutionItem object with the input rotational speeds.
        /// </summary>
        /// <returns>A new IRotatingWallSolutionItem instance.</returns>
        public static IRotatingWallSolutionItem Create(RotationalSpeed x, RotationalSpeed y, RotationalSpeed z)
        {
            // The speeds go straight to the wrapper constructor, with no check on this side.
            return new RotatingWallSolutionItem(new RotatingWallWrapper(x, y, z));
        }

        internal RotatingWallSolutionItem(RotatingWallWrapper rotWallWrapper)
            : base(rotWallWrapper, false)
        { 
        }

        private RotatingWallWrapper SolutionItem
        {
            // Null if the base holds a different wrapper type; X, Y and Z would then throw
            // NullReferenceException.
            get { return solutionItemWrapper as RotatingWallWrapper; }
        }
        
        /// <summary>
        /// X property of RotatingWallSolutionItem.
        /// </summary>
        public RotationalSpeed X
        {
            get { return SolutionItem.X; }
            set { SolutionItem.X = value; }
        }

        /// <summary>
        /// Y property of RotatingWallSolutionItem.
        /// </summary>
        public RotationalSpeed Y
        {
            get { return SolutionItem.Y; }
            set { SolutionItem.Y = value; }
        }

        /// <summary>
        /// Z property of RotatingWallSolutionItem.
        /// </summary>
        public RotationalSpeed Z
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
            // A missing wrapper gives a null copy, which callers must handle.
            if (solutionItemWrapper == null)
            {
                return null;
            }
            // This passes this item's X, Y and Z speeds to Create
            // and copies the name.
            IRotatingWallSolutionItem solutionItem = RotatingWallSolutionItem.Create(X, Y, Z);
            solutionItem.Name = solutionItemWrapper.Name;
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
