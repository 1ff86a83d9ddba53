/*
 * Base tree node whose subclasses select their group in a window, highlight it, and refresh on
 * demand.
 */
using DevComponents.AdvTree;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal abstract class GroupNode : Node
    {
        public abstract void Select(IInteractionWindow window, IInteractionContext context, bool add);
        public abstract void Highlight();
        public abstract void Update(bool updateChildren);
    }
}
