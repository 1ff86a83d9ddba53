/*
 * Supplies a BodyMiniToolbar for the INominalBody extension point, whatever evaluation is passed
 * in.
 */
using OblaLio.UserInterface;

namespace OblaLio
{
    [Extension(typeof(INominalBody))]
    class BodyMiniToolbarExtension : IMiniToolbarExtension
    {
        MiniToolbarBase IMiniToolbarExtension.Create(IEvaluation eval)
        {
            return new BodyMiniToolbar();
        }
    }
}
