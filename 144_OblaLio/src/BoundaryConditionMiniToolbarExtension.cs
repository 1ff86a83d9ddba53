/*
 * Builds a boundary-condition mini toolbar bound to the evaluated condition, and returns null for
 * a non-condition, the default condition or gravity.
 */
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio
{
    [Extension(typeof(INominalBoundaryCondition))]
    class BoundaryConditionMiniToolbarExtension : IMiniToolbarExtension
    {
        MiniToolbarBase IMiniToolbarExtension.Create(IEvaluation eval)
        {
            var bc = eval as INominalBoundaryCondition;
            if (bc == null || bc.IsDefaultBc || bc.IsGravity)
                return null;

            return new BoundaryConditionMiniToolbar(bc);
        }
    }
}
