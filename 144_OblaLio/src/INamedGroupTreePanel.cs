/*
 * Named group tree panel with an update counter, a tree refresh call and a flag for ignoring
 * selection events.
 */
namespace OblaLio
{
    public interface INamedGroupTreePanel : INotifyDisposed
    {
        int UpdateCount { get; }

        void UpdateTree();

        Flag IgnoreSelectionEvent { get; }
    }
}
