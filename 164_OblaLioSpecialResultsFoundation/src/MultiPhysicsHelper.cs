/*
 * Answers which solution types a boundary condition type can belong to, and which multiphysics
 * combination a new boundary condition would lead to. A static table maps each boundary condition
 * type to the set of solution types that can create it. The table is filled lazily from
 * ApolloSolutionHelper.GetCreatableTypes over every SolutionType value, and the lookups treat
 * FixedSupport as Force. The remaining methods wrap ApolloAdapter.MultiPhysics, turning its
 * collections into new lists and its missing results into null or Undefined.
 */
using ApolloSolutionDefinitionManaged;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class MultiPhysicsHelper
    {
        /// <summary>
        /// Static, so one table is shared by all callers for the process lifetime; it is filled
        /// only by BuildCreatableTypeTable.
        /// </summary>
        static IDictionary<BoundaryConditionType, ICollection<SolutionType>> BcTypeToSolutionType
            = new Dictionary<BoundaryConditionType, ICollection<SolutionType>>();

        public static bool TryGetCompatibleSolutionTypesFromBcType(BoundaryConditionType bcType, out ICollection<SolutionType> bcSolutionTypes)
        {
            // FixedSupport is looked up under Force.
            if (bcType == BoundaryConditionType.FixedSupport)
                bcType = BoundaryConditionType.Force;

            // A missing key triggers a full rebuild. A type that no solution can create stays
            // missing, so each lookup of it rebuilds the table again and then returns false.
            if (!BcTypeToSolutionType.ContainsKey(bcType))
                BuildCreatableTypeTable();

            return BcTypeToSolutionType.TryGetValue(bcType, out bcSolutionTypes);
        }
                private static void BuildCreatableTypeTable()
        {
            // Each SolutionType value is cast by number to SrSolutionType to query its creatable
            // boundary condition types.
            foreach (SolutionType solutionType in Enum.GetValues(typeof(SolutionType)))
            {
                foreach (var bcType in ApolloSolutionHelper.GetCreatableTypes((SrSolutionType)solutionType))
                {
                    ICollection<SolutionType> solutions;
                    if (!BcTypeToSolutionType.TryGetValue(bcType, out solutions))
                    {
                        // Each set is a HashSet, so a solution type appears at most once per
                        // boundary condition type, even when the table is rebuilt.
                        BcTypeToSolutionType.Add(bcType, new HashSet<SolutionType>() { solutionType });
                    }
                    else
                    {
                        BcTypeToSolutionType[bcType].AddUnique(solutionType);
                    }
                }
            }
        }
                public static ApolloAdapter.MultiPhysics GetMultiPhysicsFromBcType(SrSolutionType currentSolutionType, BoundaryConditionType newBcType)
        {
            if (newBcType == BoundaryConditionType.FixedSupport)
                newBcType = BoundaryConditionType.Force;

                        // With no allowable coupling for the current type, no multiphysics can
                        // result.
                        var allowableCoupling = ApolloAdapter.MultiPhysics.GetAllowableCoupling(currentSolutionType);
            if (allowableCoupling == null)
                return null;
                        ApolloAdapter.MultiPhysics currentMultiPhysics = ApolloAdapter.MultiPhysics.GetMultiPhysics(currentSolutionType);
            bool currMpIsValid = currentMultiPhysics != null;
                        ICollection<SolutionType> bcSolutionTypes;
            // Candidates already in the current multiphysics, equal to the current type, or not
            // allowed for coupling are skipped, and the first candidate that yields a multiphysics
            // wins. For example, with candidates Thermal and Structural and a current type of
            // Thermal, Thermal is skipped and Structural is tried if coupling allows it. HashSet
            // order is unspecified, so with several valid candidates the winner is not fixed.
            if (TryGetCompatibleSolutionTypesFromBcType(newBcType, out bcSolutionTypes))
            {
                foreach (var newToCoupleSolutionType in bcSolutionTypes)
                {
                    if (currMpIsValid &&
                        currentMultiPhysics.SolutionTypes.Contains((SrSolutionType)newToCoupleSolutionType))
                        continue;                     if ((currentSolutionType == (SrSolutionType)newToCoupleSolutionType) ||
                        !allowableCoupling.Contains((SrSolutionType)newToCoupleSolutionType))
                        continue;
                    var multiPhysics = ApolloAdapter.MultiPhysics.GetMultiPhysics(currentSolutionType, (SrSolutionType)newToCoupleSolutionType);
                    if (multiPhysics != null)
                        return multiPhysics;
                }
            }
            return null;
        }
                public static bool IsMultiPhysics(SrSolutionType solutionType)
        {
            return ApolloAdapter.MultiPhysics.IsMultiPhysics(solutionType);
        }
                public static ApolloAdapter.MultiPhysics GetMultiPhysics(SrSolutionType solutionType, out SrSolutionType primarySolutionType)
        {
            var multiPhysics = ApolloAdapter.MultiPhysics.GetMultiPhysics(solutionType);
            if (multiPhysics != null)
            {
                primarySolutionType = multiPhysics.PrimarySolutionType;
                return multiPhysics;
            }
            else
            {
                // A type that is not multiphysics gives null and a primary type of Undefined.
                primarySolutionType = SrSolutionType.Undefined;
                return null;
            }
        }
                public static ICollection<SrSolutionType> GetSolutionTypes(ApolloAdapter.MultiPhysics multiPhysics)
        {
            // Returns a new list, so callers can change it without touching the MultiPhysics
            // object.
            return multiPhysics.SolutionTypes.Select(t => t).ToList();
        }
                public static SrSolutionType GetSolutionType(ApolloAdapter.MultiPhysics multiPhysics)
        {
            return multiPhysics.Value;
        }
                public static ICollection<SrSolutionType> GetAllowableCoupling(SrSolutionType solutionType)
        {
            var allowableCoupling = ApolloAdapter.MultiPhysics.GetAllowableCoupling(solutionType);
            if (allowableCoupling == null)
                return null;
            // A null coupling is passed through as null; otherwise the values are copied into a
            // new list.
            return allowableCoupling.Select(t => t).ToList();
        }
    }
}
