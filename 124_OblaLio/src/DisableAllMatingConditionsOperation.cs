/*
 * Provides an operation that switches off each mating condition on each part of the design
 * targets. It takes no parameters. MatchOperation reports a configuration's last operation wrapper
 * only when it is this operation and shares a target with the given ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Configurations;

namespace OblaLio
{
    [Serializable]
    public class DisableAllMatingConditionsOperation : IOperation
    {
        public static IOperationWrapper MatchOperation(IConfiguration configuration, ICollection<IEvaluation> targets)
        {
            // Only the last wrapper child is checked, so an earlier matching wrapper is ignored
            // once another operation follows it.
            var wrapper = configuration.GetChildren<IOperationWrapper>().LastOrDefault();
            if (wrapper == null)
                return null;

            if (!(wrapper.Operation is DisableAllMatingConditionsOperation))
                return null;

            // One shared moniker is enough; an empty targets collection intersects nothing and
            // yields null.
            if (!wrapper.Targets.Select(t => t.Moniker).Intersect(targets.Select(t => t.Moniker)).Any())
                return null;

            return wrapper;
        }

        public string Name
        {
            get { return "Disable Mating Condition"; }
        }

        public System.Collections.Generic.IList<IValueInfo> ParameterInfos
        {
            get { return new IValueInfo[0]; }
        }

        public void Apply(ICollection<IEvaluation> targets, object[] parameters)
        {
            if (parameters.Length != 0)
                throw new ArgumentException();

            // Targets that are not IDesign are skipped silently.
            foreach (IDesign design in targets.OfType<IDesign>())
                foreach (IPart part in design.Parts)
                    foreach (IMatingCondition matingCondition in part.MatingConditions)
                        matingCondition.IsEnabled = false;
        }
    }
}
