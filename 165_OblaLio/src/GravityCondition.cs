/*
 * Gravity boundary condition whose type cannot be changed and whose copies go through the gravity
 * proxy, which allows a paste only into a solution that has no gravity condition yet.
 */
using ApolloSolutionDefinitionManaged;
using UnitsNet.Units;

namespace OblaLio
{
    public class GravityCondition : NominalBoundaryCondition, IGravityCondition
    {
        protected internal GravityCondition(IEvalContext context, IGravityConditionDef def) : base(context, def)
        {
        }

        public new IGravityConditionDef Definition => (IGravityConditionDef)base.Definition;

        public override bool CanChangeType => false;

        public override ICopyBcProxy GetCopyBcProxy()
        {
            return new CopyGravityBcProxy(this);
        }
    }
}
