/*
 * Builds an IParameterData wrapper suited to the kind of object being edited, testing its type in
 * a fixed order: boundary condition, stored selection, topology optimization data, special results
 * solution, and otherwise a generic ParameterData. One overload tests the evaluation itself and
 * the other tests the Reference of a design parameter. Both stop at the first matching type, so an
 * object matching several interfaces goes to the earliest one. Both return null for an object that
 * NominalHelper.IsAlive rejects.
 */
using OblaLio.UserInterface;
using OblaLio.SpecialResultsFoundation;

namespace OblaLio
{
    internal class ParameterDataFactory
    {
        /// <summary>
        /// Creates an IParameterData object for a given eval. If the valueId is null, then children
        ///  IParameterData objects will not be able to access editParameter or editValue
        /// </summary>
        public static IParameterData Create(IEvaluation eval, SrDesignParameterValueId? valueId = null)
        {
            // Callers must handle a null result; the helper methods do so with null checks or the
            // ?. operator.
            if(!NominalHelper.IsAlive(eval))
            {
                return null;
            }

            if(eval is INominalBoundaryCondition bc)
            {
                return BcParameterDataFactory.Create(bc, valueId);
            }
            if(eval is IStoredSelection storedSelection)
            {
                // A stored selection receives no valueId, unlike the three other specific
                // factories.
                return StoredSelectionParameterDataFactory.Create(storedSelection);
            }
            if(eval is ITopologyOptimizationData topoData)
            {
                return TopoOptSettingsParameterDataFactory.Create(topoData, valueId);
            }
            if(eval is ISpecialResultsSolution solSettings)
            {
                return SolutionSettingsParameterDataFactory.Create(solSettings, valueId);
            }

            return new ParameterData(eval);
        }

        public static IParameterData Create(ISrDesignParameter editParameter)
        {
            if(!NominalHelper.IsAlive(editParameter))
            {
                return null;
            }

            // The Reference is tested rather than the parameter, so the wrapper matches what the
            // parameter edits.
            if(editParameter.Reference is INominalBoundaryCondition)
            {
                return BcParameterDataFactory.Create(editParameter);
            }
            if(editParameter.Reference is IStoredSelection)
            {
                return StoredSelectionParameterDataFactory.Create(editParameter);
            }
            if(editParameter.Reference is ITopologyOptimizationData)
            {
                return TopoOptSettingsParameterDataFactory.Create(editParameter);
            }
            if(editParameter.Reference is ISpecialResultsSolution)
            {
                return SolutionSettingsParameterDataFactory.Create(editParameter);
            }
            return new ParameterData(editParameter);
        }
    }
}
