namespace OblaLio.UserInterface
{
    /// <summary>
    /// The selection priority of each object type. Application registers a fixed priority per type
    /// (AddPriorityForType) and priority methods for the types that choose one per object
    /// (AddExtension); a hit's target is ranked by the registration of its nearest type.
    /// </summary>
    public class SelectionHitTypePriorityMethods : ExtensionManager<IEvaluation, ISelectionHitTypePriorityMethod>
    {
        /// <summary>
        /// Single shared instance that Application fills in. Lookups go through this object.
        /// </summary>
        public static readonly SelectionHitTypePriorityMethods Manager = new SelectionHitTypePriorityMethods();

        /// <summary>
        /// Registers one priority for every object of type T.
        /// </summary>
        public void AddPriorityForType<T>(SelectionHitTypePriority priority)
        {
            AddExtension(typeof(T), new FixedPriorityMethod(priority));
        }

        /// <summary>
        /// The priority of the object's nearest registered type; Default when none is registered.
        /// </summary>
        public SelectionHitTypePriority GetPriority(IEvaluation obj)
        {
            ISelectionHitTypePriorityMethod method = obj == null ? null : GetExtension(obj);
            if (method == null)
                return SelectionHitTypePriority.Default;
            return method.GetTypePriority(obj);
        }

        private sealed class FixedPriorityMethod : ISelectionHitTypePriorityMethod
        {
            private readonly SelectionHitTypePriority priority;

            public FixedPriorityMethod(SelectionHitTypePriority priority)
            {
                this.priority = priority;
            }

            public SelectionHitTypePriority GetTypePriority(IEvaluation obj)
            {
                return priority;
            }
        }
    }
}
