using ApolloSolutionDefinitionManaged;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio
{
    /// <summary>
    /// IMassSolutionItem manages a Solution item definition of the list of 
    /// solution item definitions managed by a ApolloSolutionManager object.
    /// The name property of a MassSolutionItem must be unique within its corresponding 
    /// ApolloSolutionManager.
    /// </summary>
    public class MassSolutionItem : ApolloSolutionItem, IMassSolutionItem
    {
        /// <summary>
        /// Creates new IMassSolutionItem object.
        /// </summary>
        /// <returns>A new IMassSolutionItem instance.</returns>
        public static IMassSolutionItem Create()
        {
            // A new wrapper per item, so the mass value starts at the wrapper's default.
            return new MassSolutionItem(new MassWrapper());
        }

        internal MassSolutionItem(MassWrapper massWrapper)
            : base(massWrapper, false)
        { 
        }

        private MassWrapper SolutionItem
        {
            // Null if the base holds another wrapper type, and Value then throws
            // NullReferenceException.
            get { return (solutionItemWrapper as MassWrapper); }
        }

        /// <summary>
        /// Value of MassSolutionItem.
        /// </summary>
        public Mass Value
        {
            get { return SolutionItem.Value; }
            set { SolutionItem.Value = value; }
        }

        /// <summary>
        /// Override this method to create a copy of the solution item.
        /// </summary>
        /// <returns>Copy of the solution item.</returns>
        protected override IApolloSolutionItem CopySolutionItemInternal()
        {
            // With no wrapper the copy is null, not an exception.
            if (solutionItemWrapper == null)
            {
                return null;
            }
            IMassSolutionItem solutionItem = MassSolutionItem.Create();
            // The name and the mass value are carried over to the copy.
            solutionItem.Name = solutionItemWrapper.Name;
            solutionItem.Value = Value;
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
