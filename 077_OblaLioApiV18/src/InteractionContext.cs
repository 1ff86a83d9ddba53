using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// The active interaction context of a window (as V17's, with the members the V18 scripting
    /// uses): its root is the section's site, else the tail of the current part's instance path,
    /// else the window's object, read afresh each time.
    /// </summary>
    public class InteractionContext
    {
        private readonly IInteractionWindow window;

        internal InteractionContext(IInteractionWindow window)
        {
            this.window = window;
        }

        internal IEvaluation ContextRoot
        {
            get
            {
                // While a section is shown, its site's parent is the root, taking precedence over
                // the current part path.
                var sectionSite = window.GetSectionSite();
                if (sectionSite != null)
                    return sectionSite.Parent;

                var path = window.CurrentPartInstancePath;
                if (ListHelper.TryGetTail(path, out var i))
                    return Occurrence.GetEquivalentOccurrence(path, i.Source);

                return window.Object;
            }
        }

        /// <summary>
        /// Gets the object that is used when creating geometry inside the current context.
        /// </summary>
        public DocObject Root
        {
            get { return DocObject.Wrap(Occurrence.GetMaster(ContextRoot)); }
        }

        /// <summary>
        /// Gets the current part when making changes within this context.
        /// </summary>
        public IPart ActivePart
        {
            get
            {
                OblaLio.IPart scenePart = CurrentPartHelper.GetCurrentPart(window);
                return PartGeneral.Wrap(scenePart.ToContext(ContextRoot));
            }
        }
    }
}
