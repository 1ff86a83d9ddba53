/*
 * Supplies a MeshMiniToolbar for mesh points, passing the evaluation through without a type check.
 */
using OblaLio.Core;
using OblaLio.UserInterface;

namespace OblaLio
{
    [Extension(typeof(IMeshPoint))]
    class MeshMiniToolbarExtension : IMiniToolbarExtension
    {
        MiniToolbarBase IMiniToolbarExtension.Create(IEvaluation eval)
        {
            return new MeshMiniToolbar(eval);
        }
    }
}
