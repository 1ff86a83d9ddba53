namespace OblaLio
{
    /// <summary>
    /// The component of a redline part that holds the part being marked up. It has no placement of
    /// its own: its transform is always the identity.
    /// </summary>
    public class RedlineComponent : Component, IRedlineComponent
    {
        /// <summary>
        /// Places the part being marked up in the redline part.
        /// </summary>
        public static IRedlineComponent Create(IRedlinePart parent, IPart basePart)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("basePart", basePart);

            IEvalContext context = parent.Context;
            RedlineComponentDef def = new RedlineComponentDef(parent.Definition, ((IEvaluation)basePart).GetTargetMoniker(context));
            return def.GetEvaluation(context);
        }

        protected internal RedlineComponent(IEvalContext context, IRedlineComponentDef def)
            : base(context, def)
        {
        }

        public new IMoniker<IRedlineComponent> Moniker
        {
            get { return GetMoniker<IRedlineComponent>(Context); }
        }

        public new IMoniker<IRedlineComponent> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IRedlineComponent>(sourceContext);
        }
    }
}
