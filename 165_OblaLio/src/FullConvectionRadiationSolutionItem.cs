using ApolloSolutionDefinitionManaged;
using UnitsNet;

namespace OblaLio
{
    /// <summary>
    /// FullConvectionRadiationSolutionItem manages a Solution item definition of the list of 
    /// solution item definitions managed by a ApolloSolutionManager object.
    /// The name property of a FullConvectionRadiationSolutionItem must be unique within its corresponding 
    /// ApolloSolutionManager.
    /// </summary>
    public class FullConvectionRadiationSolutionItem : ApolloSolutionItem, IFullConvectionRadiationSolutionItem
    {
        /// <summary>
        /// Creates new IFullConvectionRadiationSolutionItem object.
        /// </summary>
        /// <returns>A new IFullConvectionRadiationSolutionItem instance.</returns>
        public static IFullConvectionRadiationSolutionItem Create()
        {
            // A new wrapper per item means no two items share film, temperature, emissivity or
            // far-field values.
            return new FullConvectionRadiationSolutionItem(new FullConvectionRadiationWrapper());
        }
        
        internal FullConvectionRadiationSolutionItem(FullConvectionRadiationWrapper fullConvRadiation)
            : base(fullConvRadiation, false) 
        { 
        }

        private FullConvectionRadiationWrapper SolutionItem
        {
            // Null if the base holds another wrapper type; every property accessor then throws
            // NullReferenceException.
            get { return solutionItemWrapper as FullConvectionRadiationWrapper; }
        }
        
        /// <summary>
        /// Film Coefficient of FullConvectionRadiationSolutionItem.
        /// </summary>
        public HeatTransferCoefficient FilmCoefficient
        {
            get { return SolutionItem.FilmCoefficient; }
            set { SolutionItem.FilmCoefficient = value; }
        }

        /// <summary>
        /// Temperature of FullConvectionRadiationSolutionItem.
        /// </summary>
        public Temperature Temperature
        {
            get { return SolutionItem.Temperature; }
            set { SolutionItem.Temperature = value; }
        }
        
        /// <summary>
        /// Emissivity of FullConvectionRadiationSolutionItem.
        /// </summary>
        public double Emissivity
        {
            // Emissivity is a plain double with no unit, and no range check happens on this side
            // of the wrapper.
            get { return SolutionItem.Emissivity; }
            set { SolutionItem.Emissivity = value; }
        }

        /// <summary>
        /// FarfieldTemperature of FullConvectionRadiationSolutionItem.
        /// </summary>
        public Temperature FarfieldTemperature
        {
            get { return SolutionItem.FarfieldTemperature; }
            set { SolutionItem.FarfieldTemperature = value; }
        }

        /// <summary>
        /// Override this method to create a copy of the solution item.
        /// </summary>
        /// <returns>Copy of the solution item.</returns>
        protected override IApolloSolutionItem CopySolutionItemInternal()
        {
            // A null wrapper yields a null copy, so callers must check the result before use.
            if (solutionItemWrapper == null)
            {
                return null;
            }

            IFullConvectionRadiationSolutionItem solutionItem = FullConvectionRadiationSolutionItem.Create();
            // The copy keeps the name, film coefficient, temperature, emissivity and
            // far-field temperature.
            solutionItem.Name = solutionItemWrapper.Name;
            FullConvectionRadiationSolutionItem copy = (FullConvectionRadiationSolutionItem)solutionItem;
            copy.FilmCoefficient = FilmCoefficient;
            copy.Temperature = Temperature;
            copy.Emissivity = Emissivity;
            copy.FarfieldTemperature = FarfieldTemperature;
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
