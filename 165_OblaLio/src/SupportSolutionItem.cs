using ApolloSolutionDefinitionManaged;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio
{
    /// <summary>
    /// SupportSolutionItem manages a Solution item definition of the list of 
    /// solution item definitions managed by a ApolloSolutionManager object.
    /// The name property of a SupportSolutionItem must be unique within its corresponding 
    /// ApolloSolutionManager.
    /// </summary>
    public class SupportSolutionItem : ApolloSolutionItem, ISupportSolutionItem
    {
        /// <summary>
        /// Creates new ISupportSolutionItem object.
        /// </summary>
        /// <returns>A new ISupportSolutionItem instance.</returns>
        public static ISupportSolutionItem Create(double[] origin, double[] quat, Length[] translation, Angle[] rotation)
        {
            // Unlike the other items this one has no parameterless factory; origin, quaternion,
            // translation and rotation all go to the wrapper at construction.
            return new SupportSolutionItem(new JointWrapper(origin, quat, translation, rotation));
        }

        internal SupportSolutionItem(JointWrapper remoteForceWrapper) 
            : base(remoteForceWrapper, false) 
        { 
        }

        private JointWrapper SolutionItem
        {
            // Null if the base holds another wrapper type, and the accessors below then throw
            // NullReferenceException.
            get { return (solutionItemWrapper as JointWrapper); }
        }
        
        /// <summary>
        /// Translation property of SupportSolutionItem.
        /// </summary>
        public Length[] Translation
        {
            get { return SolutionItem.Translation; }
            set { SolutionItem.Translation = value; }
        }

        /// <summary>
        /// Rotation property of SupportSolutionItem.
        /// </summary>
        public Angle[] Rotation
        {
            get { return SolutionItem.Rotation; }
            set { SolutionItem.Rotation = value; }
        }

        /// <summary>
        /// Quaternion property of SupportSolutionItem.
        /// </summary>
        public double[] Quat
        {
            // The quaternion is a bare double array; neither its length nor its normalisation is
            // checked here.
            get { return SolutionItem.Quat; }
            set { SolutionItem.Quat = value; }
        }
        
        /// <summary>
        /// Origin property of SupportSolutionItem.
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
            // This item always copies to null, whatever its state, so copy callers must accept
            // null.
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
