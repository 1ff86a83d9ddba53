/*
 * Supplies an EdgeMiniToolbar for the INominalEdge extension point, whatever evaluation is passed
 * in.
 */
using OblaLio.UserInterface;

namespace OblaLio
{
    [Extension(typeof(INominalEdge))]
    class EdgeMiniToolbarExtension : IMiniToolbarExtension
    {
        MiniToolbarBase IMiniToolbarExtension.Create(IEvaluation eval)
        {
            return new EdgeMiniToolbar();
        }
    }
}
