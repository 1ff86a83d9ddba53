/*
 * Top-level interaction context that combines presentation, body creation, visual overrides,
 * selection and units, and exposes the active evaluation space and active context.
 */
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    public interface IRootContext : IInteractionContext
        , IHasPresentation, INominalBodyCreationContext, IHasVisualOverrideProvider, IHasSelection
        , OblaLio.Numeric.IHasUnits
    {
        IEvalSpace ActiveEvalSpace { get; }
        /// <summary>
        /// The constraint limits TInteractionContext to classes implementing IInteractionContext.
        /// </summary>
        TInteractionContext GetActiveContext<TInteractionContext>() where TInteractionContext : class, IInteractionContext;
        IInteractionContext ActiveContext { get; }
        void UpdateBlend(bool forceUpdate);
    }
}
