using ApolloSolutionDefinitionManaged;
using UnitsNet;

namespace OblaLio
{
    /// <summary>
    /// FullConvectionSolutionItem manages a Solution item definition of the list of 
    /// solution item definitions managed by a ApolloSolutionManager object.
    /// The name property of a FullConvectionSolutionItem must be unique within its corresponding 
    /// ApolloSolutionManager.
    /// </summary>
    public class FullConvectionSolutionItem : ApolloSolutionItem, IFullConvectionSolutionItem
    {
        /// <summary>
        /// Creates new IFullConvectionSolutionItem object.
        /// </summary>
        /// <returns>A new IFullConvectionSolutionItem instance.</returns>
        public static IFullConvectionSolutionItem Create()
        {
            // The wrapper is created fresh here, so every item from Create starts with the
            // wrapper's own defaults for film coefficient and temperature.
            return new FullConvectionSolutionItem(new FullConvectionWrapper());
        }

        internal FullConvectionSolutionItem(FullConvectionWrapper fullConvectionWrapper)
            : base(fullConvectionWrapper, false)
        {
        }

        private FullConvectionWrapper SolutionItem
        {
            // The "as" cast yields null if the base holds another wrapper type, and every property
            // below would then throw NullReferenceException.
            get { return (solutionItemWrapper as FullConvectionWrapper); }
        }
        
        /// <summary>
        /// Film Coefficient of FullConvectionSolutionItem.
        /// </summary>
        public HeatTransferCoefficient FilmCoefficient
        {
            get { return SolutionItem.FilmCoefficient; }
            set { SolutionItem.FilmCoefficient = value; }
        }

        /// <summary>
        /// Temperature of FullConvectionSolutionItem.
        /// </summary>
        public Temperature Temperature
        {
            get { return SolutionItem.Temperature; }
            set { SolutionItem.Temperature = value; }
        }

        /// <summary>
        /// Override this method to create a copy of the solution item.
        /// </summary>
        /// <returns>Copy of the solution item.</returns>
        protected override IApolloSolutionItem CopySolutionItemInternal()
        {
            // A null wrapper makes the copy null rather than throwing, so callers of
            // CopySolutionItem must handle null.
            if (solutionItemWrapper == null)
            {
                return null;
            }
            IFullConvectionSolutionItem solutionItem = FullConvectionSolutionItem.Create();
            // The name, film coefficient and temperature are carried over to the copy.
            solutionItem.Name = solutionItemWrapper.Name;
            solutionItem.FilmCoefficient = FilmCoefficient;
            solutionItem.Temperature = Temperature;
            return solutionItem;
        }

        /// <summary>
        /// Retrieves copy of solution item.
        /// </summary>
        /// <returns>Copy of the solution item.</returns>
        public override IApolloSolutionItem CopySolutionItem()
        {
            // Public entry point that delegates to the protected override, so derived classes
            // change copy behaviour in one place.
            return CopySolutionItemInternal();
        }
    }
}
